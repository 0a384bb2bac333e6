/*
 * Maps rows of the ohseqwitness table to OhsEqWitness objects for Entity Framework Core, one
 * object per row. Column attributes name each column, and ConfigureModelBuilder repeats those
 * names and adds what the attributes do not express: the two-part key, string lengths, the numeric
 * and timestamp column types, and a UTC conversion for the creation date. The key and the
 * conversion take effect only after ConfigureModelBuilder has been called with the context's
 * ModelBuilder while the model is built.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    [Table("ohseqwitness")]
    public class OhsEqWitness
    {
        /// <summary>
        /// First half of the composite key; together with ItemNumber it identifies a row, so the
        /// same folio can appear under several item numbers.
        /// </summary>
        [Column("qfolio_ohseq")]
        public required string OhsEqFolio { get; set; }

        /// <summary>
        /// Second half of the key, stored as numeric(3,0), so only whole numbers of up to three
        /// digits fit, from -999 through 999.
        /// </summary>
        [Column("item_no")]
        public required decimal ItemNumber { get; set; }

        [Column("entity_type")]
        public string EntityType { get; set; } 

        [Column("x_identity_seq")]
        public string XIdentitySequence { get; set; } 

        [Column("rpc_witness")]
        public string RpcWitness { get; set; } 

        [Column("surname")]
        public string Surname { get; set; } 

        [Column("given_name")]
        public string GivenName { get; set; } 

        [Column("titlex")]
        public string Title { get; set; } 

        [Column("phone")]
        public string Phone { get; set; } 

        [Column("mobile")]
        public string Mobile { get; set; } 

        [Column("email")]
        public string Email { get; set; } 

        [Column("id_card")]
        public string IdCard { get; set; } 

        [Column("nature_480")]
        public string Nature480 { get; set; } 

        [Column("nfolio_note_279")]
        public string NoteFolio279 { get; set; } 

        [Column("note_279_t")]
        public string Note279Text { get; set; } 

        [Column("sent_group_660")]
        public string SentGroup660 { get; set; } 

        [Column("template_id")]
        public string TemplateId { get; set; } 

        [Column("wfolio_opendoc")]
        public string OpenDocFolio { get; set; } 

        [Column("rpc_creator")]
        public string RpcCreator { get; set; } 

        /// <summary>
        /// Nullable, so a row can have no creation date; the converter in ConfigureModelBuilder
        /// passes null through unchanged in both directions.
        /// </summary>
        [Column("auto_i_create_date")]
        public DateTime? AutoICreateDate { get; set; }


        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<OhsEqWitness>(entity =>
            {
                entity.ToTable("ohseqwitness");
                // The property attributes declare no key, so this composite key of folio and item
                // number is defined only here; a lookup by key needs both values in this order,
                // for example Find(folio, itemNumber).
                entity.HasKey(e => new { e.OhsEqFolio, e.ItemNumber });

                entity.Property(e => e.OhsEqFolio)
                    .HasColumnName("qfolio_ohseq")
                    .HasMaxLength(9);

                entity.Property(e => e.ItemNumber)
                    .HasColumnName("item_no")
                    .HasColumnType("numeric(3,0)");

                entity.Property(e => e.EntityType)
                    .HasColumnName("entity_type")
                    .HasMaxLength(1);

                entity.Property(e => e.XIdentitySequence)
                    .HasColumnName("x_identity_seq")
                    .HasMaxLength(5);

                entity.Property(e => e.RpcWitness)
                    .HasColumnName("rpc_witness")
                    .HasMaxLength(6);

                entity.Property(e => e.Surname)
                    .HasColumnName("surname")
                    .HasMaxLength(25);

                entity.Property(e => e.GivenName)
                    .HasColumnName("given_name")
                    .HasMaxLength(25);

                entity.Property(e => e.Title)
                    .HasColumnName("titlex")
                    .HasMaxLength(10);

                entity.Property(e => e.Phone)
                    .HasColumnName("phone")
                    .HasMaxLength(20);

                entity.Property(e => e.Mobile)
                    .HasColumnName("mobile")
                    .HasMaxLength(20);

                entity.Property(e => e.Email)
                    .HasColumnName("email")
                    .HasMaxLength(76);

                entity.Property(e => e.IdCard)
                    .HasColumnName("id_card")
                    .HasMaxLength(16);

                entity.Property(e => e.Nature480)
                    .HasColumnName("nature_480")
                    .HasMaxLength(1);

                entity.Property(e => e.NoteFolio279)
                    .HasColumnName("nfolio_note_279")
                    .HasMaxLength(9);

                entity.Property(e => e.Note279Text)
                    .HasColumnName("note_279_t")
                    .HasMaxLength(40);

                entity.Property(e => e.SentGroup660)
                    .HasColumnName("sent_group_660")
                    .HasMaxLength(5);

                entity.Property(e => e.TemplateId)
                    .HasColumnName("template_id")
                    .HasMaxLength(3);

                entity.Property(e => e.OpenDocFolio)
                    .HasColumnName("wfolio_opendoc")
                    .HasMaxLength(9);

                entity.Property(e => e.RpcCreator)
                    .HasColumnName("rpc_creator")
                    .HasMaxLength(6);

                // Before saving, a Utc value is kept and a Local or Unspecified value is converted
                // with ToUniversalTime, which treats Unspecified as local time; after reading, the
                // value is only labelled Utc and not shifted. For example, 10:00 Local on a
                // machine at UTC+10 is stored as 00:00 UTC and comes back as 00:00 with Kind Utc,
                // so callers get UTC rather than the time they set.
                entity.Property(e => e.AutoICreateDate)
                    .HasColumnName("auto_i_create_date")
                    .HasColumnType("timestamp with time zone")
                    .HasConversion(
                        v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : (DateTime?)null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null
                    );
            });
        }
    }
}

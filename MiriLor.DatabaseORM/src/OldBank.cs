/*
 * Maps rows of the banks_old table to OldBank objects for Entity Framework Core. Column attributes
 * give the column names, and ConfigureModelBuilder repeats them, adds the string lengths and
 * declares the primary key. That method has to be called on the context's ModelBuilder for the key
 * to exist in the model.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    [Table("banks_old")]
    public class OldBank
    {
        /// <summary>
        /// The required modifier makes every object initializer set this key, even though the
        /// property has a default.
        /// </summary>
        [Column("bank")]
        public required string BankId { get; set; } = string.Empty;
        
        [Column("name")]
        public string Name { get; set; }
        
        [Column("bsb")]
        public string Bsb { get; set; }
        
        [Column("number")]
        public string Number { get; set; }
        
        [Column("user_des")]
        public string UserDescription { get; set; }
        
        [Column("des")]
        public string Description { get; set; }
        
        [Column("reel_seq")]
        public string ReelSequence { get; set; }
        
        [Column("user_bank3")]
        public string UserBank3 { get; set; }
        
        [Column("user_name")]
        public string UserName { get; set; }
        
        [Column("user_id")]
        public string UserId { get; set; }
        
        /// <summary>
        /// Like the other flag columns in this class, this is a string limited to one character
        /// rather than a bool, so callers compare it as text.
        /// </summary>
        [Column("eft_allowed")]
        public string EftAllowed { get; set; }
        
        [Column("chq_format_383")]
        public string ChequeFormat383 { get; set; }
        
        [Column("company")]
        public string Company { get; set; }
        
        [Column("behalf")]
        public string Behalf { get; set; }
        
        [Column("fx_type_223")]
        public string FxType223 { get; set; }
        
        [Column("country_222")]
        public string Country222 { get; set; }
        
        [Column("template_id")]
        public string TemplateId { get; set; }
        
        [Column("credit_card_fl")]
        public string CreditCardFlag { get; set; }
        
        [Column("active_fl")]
        public string ActiveFlag { get; set; }

        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<OldBank>(entity =>
            {
                entity.ToTable("banks_old");
                // This call is needed because neither the name BankId nor any attribute matches EF
                // Core's key conventions of Id or OldBankId. Because the key is limited to one
                // character, the table can hold at most one row per distinct character.
                entity.HasKey(e => e.BankId);
                // HasMaxLength sets the column size when a schema is built from this model. EF
                // Core does not cut or reject longer values before saving, so an over-long value
                // fails only if the database column enforces the limit.
                entity.Property(e => e.BankId).HasColumnName("bank").HasMaxLength(1);
                entity.Property(e => e.Name).HasColumnName("name").HasMaxLength(26);
                entity.Property(e => e.Bsb).HasColumnName("bsb").HasMaxLength(7);
                entity.Property(e => e.Number).HasColumnName("number").HasMaxLength(9);
                entity.Property(e => e.UserDescription).HasColumnName("user_des").HasMaxLength(26);
                entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(10);
                entity.Property(e => e.ReelSequence).HasColumnName("reel_seq").HasMaxLength(2);
                entity.Property(e => e.UserBank3).HasColumnName("user_bank3").HasMaxLength(3);
                entity.Property(e => e.UserName).HasColumnName("user_name").HasMaxLength(26);
                entity.Property(e => e.UserId).HasColumnName("user_id").HasMaxLength(6);
                entity.Property(e => e.EftAllowed).HasColumnName("eft_allowed").HasMaxLength(1);
                entity.Property(e => e.ChequeFormat383).HasColumnName("chq_format_383").HasMaxLength(5);
                entity.Property(e => e.Company).HasColumnName("company").HasMaxLength(1);
                entity.Property(e => e.Behalf).HasColumnName("behalf").HasMaxLength(1);
                entity.Property(e => e.FxType223).HasColumnName("fx_type_223").HasMaxLength(3);
                entity.Property(e => e.Country222).HasColumnName("country_222").HasMaxLength(3);
                entity.Property(e => e.TemplateId).HasColumnName("template_id").HasMaxLength(3);
                entity.Property(e => e.CreditCardFlag).HasColumnName("credit_card_fl").HasMaxLength(1);
                entity.Property(e => e.ActiveFlag).HasColumnName("active_fl").HasMaxLength(1);
            });
        }
    }
}

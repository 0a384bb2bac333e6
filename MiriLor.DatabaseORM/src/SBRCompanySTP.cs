/*
 * Maps the sbrcoystp table to an Entity Framework Core entity, one row per company, holding
 * contact details, tax agent details, two flags and a creation timestamp. Column names appear
 * twice: once as attributes on the properties and again in ConfigureModelBuilder. That method also
 * sets the key, the length limits, the store defaults for the flags and a UTC conversion for the
 * timestamp. The table name comes only from the attribute, because the fluent setup has no ToTable
 * call.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    [Table("sbrcoystp")]
    public class SbrCompanyStp
    {
        /// <summary>
        /// Marked required, so code that builds this object with an initializer must set the
        /// company. It is also the whole primary key, so each company has at most one row.
        /// </summary>
        [Column("company")]
        public required string CompanyId { get; set; }

        [Column("contact_fl")]
        public string ContactFlag { get; set; }

        [Column("contact_name")]
        public string ContactName { get; set; }

        [Column("contact_phone")]
        public string ContactPhone { get; set; }

        [Column("email")]
        public string Email { get; set; }

        /// <summary>
        /// New objects start at "N", so EF normally sends "N" itself on insert rather than relying
        /// on the store default.
        /// </summary>
        [Column("online_fl")]
        public string OnlineFlag { get; set; } = "N";

        [Column("correct_fl")]
        public string CorrectFlag { get; set; } = "N";

        [Column("ta_number")]
        public string TaxAgentNumber { get; set; }

        [Column("ta_abn")]
        public string TaxAgentAbn { get; set; }

        [Column("ta_rpc")]
        public string TaxAgentRpc { get; set; }

        [Column("ta_contact_name")]
        public string TaxAgentContactName { get; set; }

        [Column("ta_phone")]
        public string TaxAgentPhone { get; set; }

        [Column("ta_email")]
        public string TaxAgentEmail { get; set; }

        [Column("rpc_creator")]
        public string RpcCreator { get; set; }

        /// <summary>
        /// Null passes through the conversion unchanged. A value of 10:00 +10:00 is written and
        /// read back as 00:00 +00:00, the same instant.
        /// </summary>
        [Column("auto_i_create_date")]
        public DateTimeOffset? AutoICreateDate { get; set; }

        /// <summary>
        /// The fluent settings here take precedence over the attributes wherever both apply. They
        /// take effect only when this method is run on the ModelBuilder while the model is built.
        /// </summary>
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder) =>
             modelBuilder.Entity<SbrCompanyStp>(entity =>
             {
                 entity.HasKey(e => e.CompanyId);
                 // A maximum length of 1 limits the key to a single character, such as "A". EF
                 // Core does not check the length before saving, so a longer value is sent to the
                 // database as is.
                 entity.Property(e => e.CompanyId)
                       .HasColumnName("company")
                       .HasMaxLength(1);
                 entity.Property(e => e.ContactFlag)
                       .HasColumnName("contact_fl")
                       .HasMaxLength(1);
                 entity.Property(e => e.ContactName)
                       .HasColumnName("contact_name")
                       .HasMaxLength(60);
                 entity.Property(e => e.ContactPhone)
                       .HasColumnName("contact_phone")
                       .HasMaxLength(16);
                 entity.Property(e => e.Email)
                       .HasColumnName("email")
                       .HasMaxLength(76);
                 entity.Property(e => e.TaxAgentNumber)
                       .HasColumnName("ta_number")
                       .HasMaxLength(8);
                 entity.Property(e => e.TaxAgentAbn)
                       .HasColumnName("ta_abn")
                       .HasMaxLength(11);
                 entity.Property(e => e.TaxAgentRpc)
                       .HasColumnName("ta_rpc")
                       .HasMaxLength(6);
                 entity.Property(e => e.TaxAgentContactName)
                       .HasColumnName("ta_contact_name")
                       .HasMaxLength(60);
                 entity.Property(e => e.TaxAgentPhone)
                       .HasColumnName("ta_phone")
                       .HasMaxLength(16);
                 entity.Property(e => e.TaxAgentEmail)
                       .HasColumnName("ta_email")
                       .HasMaxLength(76);
                 // The store default "N" fills the column only when EF leaves it out of an insert,
                 // which happens when the property holds null.
                 entity.Property(e => e.OnlineFlag)
                       .HasColumnName("online_fl")
                       .HasMaxLength(1)
                       .HasDefaultValue("N");
                 entity.Property(e => e.CorrectFlag)
                       .HasColumnName("correct_fl")
                       .HasMaxLength(1)
                       .HasDefaultValue("N");
                 entity.Property(e => e.RpcCreator)
                       .HasColumnName("rpc_creator")
                       .HasMaxLength(6);
                 // Written and read back as UTC, so a value keeps the same moment whichever
                 // zone the server that saves or reads it is running in.
                 entity.Property(e => e.AutoICreateDate)
                       .HasColumnName("auto_i_create_date")
                       .HasConversion(v => v.HasValue ? v.Value.ToUniversalTime() : (DateTimeOffset?)null,
                                      v => v.HasValue ? v.Value.ToUniversalTime() : (DateTimeOffset?)null)
                       .HasColumnType("timestamp with time zone");
             });
    }
}

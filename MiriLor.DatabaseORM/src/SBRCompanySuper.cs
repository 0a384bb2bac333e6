/*
 * Maps the sbrcoysuper table to an Entity Framework Core entity, one row per company, holding
 * contact, clearing house and agent details, two flags and a creation timestamp. Attributes name
 * the table and columns. ConfigureModelBuilder repeats those names and adds the key, length
 * limits, store defaults and a timestamp conversion, and the fluent settings win wherever both
 * apply. Unlike the sbrcoystp mapping, this one returns the timestamp in the server's local offset
 * rather than in UTC.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    [Table("sbrcoysuper")]
    public class SbrCompanySuper
    {
        /// <summary>
        /// Required on object initializers and the sole primary key, so each company has at most
        /// one row.
        /// </summary>
        [Column("company")]
        public required string CompanyId { get; set; }

        [Column("contact_surname")]
        public string ContactSurname { get; set; }

        [Column("contact_given_name")]
        public string ContactGivenName { get; set; }

        [Column("contact_phone_type")]
        public string ContactPhoneType { get; set; }

        [Column("contact_phone_area")]
        public string ContactPhoneArea { get; set; }

        [Column("contact_phone")]
        public string ContactPhone { get; set; }

        [Column("email")]
        public string Email { get; set; }

        /// <summary>
        /// Initialised to "N", so EF sends "N" on insert. The store default set below only fills
        /// the column when this property is null.
        /// </summary>
        [Column("online_fl")]
        public string OnlineFlag { get; set; } = "N";

        [Column("correct_fl")]
        public string CorrectFlag { get; set; } = "N";

        [Column("rpc_creator")]
        public string RpcCreator { get; set; }

        /// <summary>
        /// Example: 10:00 +10:00 is stored as 00:00 +00:00, and on a server running at +02:00 it
        /// reads back as 02:00 +02:00. That is the same instant with a different offset, and null
        /// stays null.
        /// </summary>
        [Column("auto_i_create_date")]
        public DateTimeOffset? AutoICreateDate { get; set; }

        [Column("clearing_house")]
        public string ClearingHouse { get; set; }

        [Column("clearing_house_id")]
        public string ClearingHouseId { get; set; }

        [Column("agentscontact_name")]
        public string AgentsContactName { get; set; }

        [Column("agentsphone")]
        public string AgentsPhone { get; set; }

        [Column("agentsemail")]
        public string AgentsEmail { get; set; }

        public static void ConfigureModelBuilder(ModelBuilder modelBuilder) =>
             modelBuilder.Entity<SbrCompanySuper>(entity =>
             {
                 // Repeats the [Table] name; if the two ever differed, this fluent call would
                 // decide.
                 entity.ToTable("sbrcoysuper");
                 entity.HasKey(e => e.CompanyId);
                 // The key is limited to one character. EF Core sends longer values to the
                 // database without checking them.
                 entity.Property(e => e.CompanyId)
                       .HasColumnName("company")
                       .HasMaxLength(1);
                 entity.Property(e => e.ContactSurname)
                       .HasColumnName("contact_surname")
                       .HasMaxLength(30);
                 entity.Property(e => e.ContactGivenName)
                       .HasColumnName("contact_given_name")
                       .HasMaxLength(25);
                 // Phone type and area are each limited to two characters, and the phone number to
                 // 20, four more than the contact phone in sbrcoystp.
                 entity.Property(e => e.ContactPhoneType)
                       .HasColumnName("contact_phone_type")
                       .HasMaxLength(2);
                 entity.Property(e => e.ContactPhoneArea)
                       .HasColumnName("contact_phone_area")
                       .HasMaxLength(2);
                 entity.Property(e => e.ContactPhone)
                       .HasColumnName("contact_phone")
                       .HasMaxLength(20);
                 entity.Property(e => e.Email)
                       .HasColumnName("email")
                       .HasMaxLength(76);
                 // Both flags get a database default of "N", matching their property initialisers,
                 // so rows inserted with the column left out also read as "N".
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
                 // The stored instant is written as UTC and read back as local server time, so
                 // readers in other zones see wall-clock values in the server's offset.
                 entity.Property(e => e.AutoICreateDate)
                       .HasColumnName("auto_i_create_date")
                       .HasConversion(v => v.HasValue ? v.Value.ToUniversalTime() : (DateTimeOffset?)null,
                                      v => v.HasValue ? v.Value.ToLocalTime() : (DateTimeOffset?)null)
                       .HasColumnType("timestamp with time zone");
                 entity.Property(e => e.ClearingHouse)
                       .HasColumnName("clearing_house")
                       .HasMaxLength(18);
                 entity.Property(e => e.ClearingHouseId)
                       .HasColumnName("clearing_house_id")
                       .HasMaxLength(18);
                 entity.Property(e => e.AgentsContactName)
                       .HasColumnName("agentscontact_name")
                       .HasMaxLength(60);
                 entity.Property(e => e.AgentsPhone)
                       .HasColumnName("agentsphone")
                       .HasMaxLength(16);
                 entity.Property(e => e.AgentsEmail)
                       .HasColumnName("agentsemail")
                       .HasMaxLength(76);
             });
    }
}

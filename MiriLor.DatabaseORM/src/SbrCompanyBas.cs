/*
 * Maps one row of the sbrcoybas table for Entity Framework Core. A row holds flag and contact
 * columns plus a group of ta_ prefixed address columns, all keyed by the same one-character
 * company id as the sbrcoy entity. Nothing here declares a relationship to the other company
 * tables; rows line up only by sharing a key value. Column names are set both by the attributes
 * and by ConfigureModelBuilder, and the fluent calls take precedence, so the two must be kept in
 * step. Maximum lengths are declared only in the fluent calls, not on the properties.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("sbrcoybas")]
public class SbrCompanyBas
{
    /// <summary>
    /// The required modifier forces every initializer to set this key. With its one-character
    /// limit, there is at most one row per company character.
    /// </summary>
    [Column("company")]
    public required string CompanyId { get; set; }

    /// <summary>
    /// Starts as "N". Because the database default is also "N", EF Core omits the column on insert
    /// when the property is null, so null is never stored here by an insert.
    /// </summary>
    [Column("online_fl")]
    public string? OnlineFlag { get; set; } = "N";

    /// <summary>
    /// Follows the same rule as the online flag: the initializer and the database default are both
    /// "N", and a null property at insert still yields "N".
    /// </summary>
    [Column("correct_fl")]
    public string? CorrectFlag { get; set; } = "N";

    /// <summary>
    /// Unlike the two flags above, this one has no default in either place, so a null is stored as
    /// null.
    /// </summary>
    [Column("contact_fl")]
    public string? ContactFlag { get; set; }

    [Column("contact_name")]
    public string? ContactName { get; set; }

    [Column("contact_phone_type")]
    public string? ContactPhoneType { get; set; }

    [Column("contact_phone_area")]
    public string? ContactPhoneArea { get; set; }

    [Column("contact_phone")]
    public string? ContactPhone { get; set; }

    [Column("fax_area")]
    public string? FaxArea { get; set; }

    [Column("fax")]
    public string? Fax { get; set; }

    [Column("email")]
    public string? Email { get; set; }

    [Column("rpc_creator")]
    public string? RpcCreator { get; set; }

    [Column("auto_i_create_date")]
    public DateTimeOffset? AutoICreateDate { get; set; }

    [Column("taxagent")]
    public string? TaxAgent { get; set; }

    [Column("ta_abn")]
    public string? TaAbn { get; set; }

    [Column("ta_address1")]
    public string? TaAddress1 { get; set; }

    [Column("ta_address2")]
    public string? TaAddress2 { get; set; }

    [Column("ta_town")]
    public string? TaTown { get; set; }

    [Column("ta_state")]
    public string? TaState { get; set; }

    [Column("ta_postcode")]
    public string? TaPostcode { get; set; }

    [Column("ta_country")]
    public string? TaCountry { get; set; }

    [Column("ta_country_222")]
    public string? TaCountry222 { get; set; }

    [Column("agentscontact_name")]
    public string? AgentsContactName { get; set; }

    [Column("agentsphone")]
    public string? AgentsPhone { get; set; }

    [Column("agentsemail")]
    public string? AgentsEmail { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<SbrCompanyBas>(entity =>
        {
            // The key is the company column alone, the same single-column key used by the sbrcoy
            // and sbrcoycont entities. A given company id therefore selects at most one row in
            // each of these tables.
            entity.HasKey(e => e.CompanyId);

            entity.Property(e => e.CompanyId)
                .HasColumnName("company")
                .HasMaxLength(1);

            entity.Property(e => e.OnlineFlag)
                .HasColumnName("online_fl")
                .HasMaxLength(1)
                .HasDefaultValue("N");

            entity.Property(e => e.CorrectFlag)
                .HasColumnName("correct_fl")
                .HasMaxLength(1)
                .HasDefaultValue("N");

            entity.Property(e => e.ContactFlag)
                .HasColumnName("contact_fl")
                .HasMaxLength(1);

            entity.Property(e => e.ContactName)
                .HasColumnName("contact_name")
                .HasMaxLength(60);

            entity.Property(e => e.ContactPhoneType)
                .HasColumnName("contact_phone_type")
                .HasMaxLength(2);

            // Allows only two characters, the same limit as fax_area. A longer area code must be
            // shortened before saving, or the column size will not hold it.
            entity.Property(e => e.ContactPhoneArea)
                .HasColumnName("contact_phone_area")
                .HasMaxLength(2);

            entity.Property(e => e.ContactPhone)
                .HasColumnName("contact_phone")
                .HasMaxLength(16);

            entity.Property(e => e.FaxArea)
                .HasColumnName("fax_area")
                .HasMaxLength(2);

            entity.Property(e => e.Fax)
                .HasColumnName("fax")
                .HasMaxLength(16);

            entity.Property(e => e.Email)
                .HasColumnName("email")
                .HasMaxLength(76);

            entity.Property(e => e.RpcCreator)
                .HasColumnName("rpc_creator")
                .HasMaxLength(6);

            // Both directions call ToUniversalTime, which keeps the instant but sets the offset to
            // zero. For example, a value with a +10:00 offset is written, and read back, as the
            // same moment with offset zero. A null passes through unchanged.
            entity.Property(e => e.AutoICreateDate)
                .HasColumnName("auto_i_create_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue ? v.Value.ToUniversalTime() : (DateTimeOffset?)null,
                    v => v.HasValue ? v.Value.ToUniversalTime() : v);

            entity.Property(e => e.TaxAgent)
                .HasColumnName("taxagent")
                .HasMaxLength(8);

            // Uses the same 11-character limit as the abn column of sbrcoy. The ta_ address
            // columns that follow repeat that table's address sizes: 60, 60, 30, 10, 10, 20 and 3.
            entity.Property(e => e.TaAbn)
                .HasColumnName("ta_abn")
                .HasMaxLength(11);

            entity.Property(e => e.TaAddress1)
                .HasColumnName("ta_address1")
                .HasMaxLength(60);

            entity.Property(e => e.TaAddress2)
                .HasColumnName("ta_address2")
                .HasMaxLength(60);

            entity.Property(e => e.TaTown)
                .HasColumnName("ta_town")
                .HasMaxLength(30);

            entity.Property(e => e.TaState)
                .HasColumnName("ta_state")
                .HasMaxLength(10);

            entity.Property(e => e.TaPostcode)
                .HasColumnName("ta_postcode")
                .HasMaxLength(10);

            entity.Property(e => e.TaCountry)
                .HasColumnName("ta_country")
                .HasMaxLength(20);

            entity.Property(e => e.TaCountry222)
                .HasColumnName("ta_country_222")
                .HasMaxLength(3);

            entity.Property(e => e.AgentsContactName)
                .HasColumnName("agentscontact_name")
                .HasMaxLength(60);

            entity.Property(e => e.AgentsPhone)
                .HasColumnName("agentsphone")
                .HasMaxLength(16);

            // Matches the 76-character limit of the email column above, so either address can be
            // copied into the other without exceeding its size.
            entity.Property(e => e.AgentsEmail)
                .HasColumnName("agentsemail")
                .HasMaxLength(76);
        });
    }
}

/*
 * Maps one row of the sbrcoy table to an object for Entity Framework Core. Each row is keyed by a
 * one-character company id, so a company id has at most one row. Column names are given twice, in
 * the Column attributes and again in ConfigureModelBuilder, where the fluent calls take
 * precedence. A rename must therefore change both places to keep them agreeing.
 * ConfigureModelBuilder only has an effect when it receives the ModelBuilder while the context is
 * building its model.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("sbrcoy")]
public class SbrCompany
{
    [Column("company")]
    public required string CompanyId { get; set; }

    [Column("legal_name")]
    public string? LegalName { get; set; }

    [Column("abn")]
    public string? Abn { get; set; }

    [Column("address1")]
    public string? Address1 { get; set; }

    [Column("address2")]
    public string? Address2 { get; set; }

    [Column("town")]
    public string? Town { get; set; }

    [Column("state")]
    public string? State { get; set; }

    [Column("postcode")]
    public string? Postcode { get; set; }

    [Column("country")]
    public string? Country { get; set; }

    [Column("country_222")]
    public string? Country222 { get; set; }

    /// <summary>
    /// New objects start with "N". Because the database default below is also "N", EF Core leaves
    /// the column out of an insert when the property is null, so a null set here is still stored as
    /// "N" rather than null.
    /// </summary>
    [Column("sbr_online_fl")]
    public string? SbrOnlineFlag { get; set; } = "N";

    [Column("bank_id")]
    public string? BankId { get; set; }

    [Column("rpc_creator")]
    public string? RpcCreator { get; set; }

    [Column("auto_i_create_date")]
    public DateTimeOffset? AutoICreateDate { get; set; }

    [Column("bms")]
    public string? Bms { get; set; }

    /// <summary>
    /// Uses the same pairing as the online flag: the initializer gives "0", and the database
    /// default "0" fills the column when the property is null at insert.
    /// </summary>
    [Column("ozedi_id")]
    public string? OzediId { get; set; } = "0";

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<SbrCompany>(entity =>
        {
            // The key is the company column alone, so each company id maps to a single row.
            entity.HasKey(e => e.CompanyId);

            entity.Property(e => e.CompanyId)
                .HasColumnName("company")
                .HasMaxLength(1);

            entity.Property(e => e.LegalName)
                .HasColumnName("legal_name")
                .HasMaxLength(200);

            entity.Property(e => e.Abn)
                .HasColumnName("abn")
                .HasMaxLength(11);

            entity.Property(e => e.Address1)
                .HasColumnName("address1")
                .HasMaxLength(60);

            entity.Property(e => e.Address2)
                .HasColumnName("address2")
                .HasMaxLength(60);

            entity.Property(e => e.Town)
                .HasColumnName("town")
                .HasMaxLength(30);

            entity.Property(e => e.State)
                .HasColumnName("state")
                .HasMaxLength(10);

            entity.Property(e => e.Postcode)
                .HasColumnName("postcode")
                .HasMaxLength(10);

            entity.Property(e => e.Country)
                .HasColumnName("country")
                .HasMaxLength(20);

            entity.Property(e => e.Country222)
                .HasColumnName("country_222")
                .HasMaxLength(3);

            entity.Property(e => e.SbrOnlineFlag)
                .HasColumnName("sbr_online_fl")
                .HasMaxLength(1)
                .HasDefaultValue("N");

            entity.Property(e => e.BankId)
                .HasColumnName("bank_id")
                .HasMaxLength(2);

            entity.Property(e => e.RpcCreator)
                .HasColumnName("rpc_creator")
                .HasMaxLength(6);

            // Both directions of this conversion call ToUniversalTime, which keeps the instant but
            // sets the offset to zero. For example, a value with a +10:00 offset is written, and
            // later read back, as the same moment with offset zero. A null passes through
            // untouched in both directions.
            entity.Property(e => e.AutoICreateDate)
                .HasColumnName("auto_i_create_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue ? v.Value.ToUniversalTime() : (DateTimeOffset?)null,
                    v => v.HasValue ? v.Value.ToUniversalTime() : v);

            entity.Property(e => e.Bms)
                .HasColumnName("bms")
                .HasMaxLength(60);

            entity.Property(e => e.OzediId)
                .HasColumnName("ozedi_id")
                .HasMaxLength(20)
                .HasDefaultValue("0");
        });
    }
}

using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using MiriLor.Definition;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Master reference table for countries and currencies.
/// Maps to the PostgreSQL table <c>countries_m</c>.
/// </summary>
[Table("countries_m")]
public class MasterCountry
{
    /// <summary>Maps to PostgreSQL column <c>alpha_2</c>, VARCHAR(2).</summary>
    [Column("alpha_2")]
    public required string Alpha2 { get; set; }

    /// <summary>Maps to PostgreSQL column <c>country_222</c>, CHAR(3).</summary>
    [Column("country_222")]
    public string? CountryCode { get; set; }

    /// <summary>Maps to PostgreSQL column <c>country_name</c>, VARCHAR(60).</summary>
    [Column("country_name")]
    public string? CountryName { get; set; }

    /// <summary>Maps to PostgreSQL column <c>currency_des</c>, VARCHAR(60).</summary>
    [Column("currency_des")]
    public string? CurrencyDescription { get; set; }

    /// <summary>Maps to PostgreSQL column <c>currency_223</c>, CHAR(3).</summary>
    [Column("currency_223")]
    public string? CurrencyCode { get; set; }

    /// <summary>Maps to PostgreSQL column <c>iban_fl</c>, CHAR(1).</summary>
    [Column("iban_fl")]
    public string? IbanFlag { get; set; }

    /// <summary>Maps to PostgreSQL column <c>iban_length</c>, NUMERIC(2).</summary>
    [Column("iban_length")]
    public int? IbanLength { get; set; }

    /// <summary>Maps to PostgreSQL column <c>sepa_member_fl</c>, CHAR(1).</summary>
    [Column("sepa_member_fl")]
    public string? SepaMemberFlag { get; set; }

    /// <summary>Configures the entity model builder for this contract type.</summary>
    /// <param name="modelBuilder">The EF Core model builder.</param>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // Countries are keyed by the two-letter alpha-2 code; all other columns, including the
        // currency, are optional.
        _ = modelBuilder.Entity<MasterCountry>(entity =>
        {
            _ = entity.ToTable("countries_m");
            // The key is Alpha2 rather than CountryCode, so the three-character code may be null
            // or duplicated.
            _ = entity.HasKey(e => e.Alpha2);

            _ = entity.Property(e => e.Alpha2)
                .HasColumnName("alpha_2")
                .HasMaxLength(2);

            _ = entity.Property(e => e.CountryCode)
                .HasColumnName("country_222")
                .HasMaxLength(3);

            _ = entity.Property(e => e.CountryName)
                .HasColumnName("country_name")
                .HasMaxLength(60);

            _ = entity.Property(e => e.CurrencyDescription)
                .HasColumnName("currency_des")
                .HasMaxLength(60);

            _ = entity.Property(e => e.CurrencyCode)
                .HasColumnName("currency_223")
                .HasMaxLength(3);

            // IbanFlag and SepaMemberFlag are single-character flags with no default, so they stay
            // null unless set.
            _ = entity.Property(e => e.IbanFlag)
                .HasColumnName("iban_fl")
                .HasMaxLength(1);

            // IbanLength is nullable: numeric(2,0) allows up to 99, and null means no length is
            // stored.
            _ = entity.Property(e => e.IbanLength)
                .HasColumnName("iban_length")
                .HasColumnType("numeric(2,0)");

            _ = entity.Property(e => e.SepaMemberFlag)
                .HasColumnName("sepa_member_fl")
                .HasMaxLength(1);
        });
    }
}

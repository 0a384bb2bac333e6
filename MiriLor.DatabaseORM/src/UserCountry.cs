/*
 * Maps the countries_u table of country and currency details, keyed by a two-letter alpha-2 code.
 * ConfigureModelBuilder applies the key, the lengths and the numeric IBAN length column.
 */
namespace MiriLor.DatabaseORM.Objects.Contract;

using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

[Table("countries_u")]
public class UserCountry
{
    [Column("alpha_2")]
    public required string Alpha2 { get; set; }

    [Column("country_222")]
    public string? CountryCode { get; set; }

    [Column("country_name")]
    public string? CountryName { get; set; }

    [Column("currency_des")]
    public string? CurrencyDescription { get; set; }

    [Column("currency_223")]
    public string? CurrencyCode { get; set; }

    [Column("iban_fl")]
    public string? IbanFlag { get; set; }

    [Column("iban_length")]
    public int? IbanLength { get; set; }

    [Column("sepa_member_fl")]
    public string? SepaMemberFlag { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<UserCountry>(entity =>
        {
            entity.ToTable("countries_u");
            entity.HasKey(e => e.Alpha2);
            // Most properties here set no column name in the fluent call, so their names come from
            // the Column attributes.
            entity.Property(e => e.Alpha2).HasMaxLength(2);
            entity.Property(e => e.CountryCode).HasMaxLength(3);
            entity.Property(e => e.CountryName).HasMaxLength(60);
            entity.Property(e => e.CurrencyDescription).HasMaxLength(60);
            entity.Property(e => e.CurrencyCode).HasMaxLength(3);
            // IbanFlag and SepaMemberFlag are single-character columns.
            entity.Property(e => e.IbanFlag).HasMaxLength(1);
            // numeric(2,0) keeps IbanLength to two digits, at most 99, and null means no length is
            // stored.
            entity.Property(e => e.IbanLength).HasColumnName("iban_length").HasColumnType("numeric(2,0)");
            entity.Property(e => e.SepaMemberFlag).HasMaxLength(1);
        });
    }
}

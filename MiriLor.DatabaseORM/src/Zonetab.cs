/*
 * Maps the zonetab table of time zones, keyed by Tz alone, through ConfigureModelBuilder. The two
 * tzdata-format columns are written unchanged but have trailing blanks cut on read, so a stored
 * "GB " comes back as "GB". GeoLocation may be null and stays null.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("zonetab")]
public class Zonetab
{
    [Column("tz")]
    public required string Tz { get; set; }

    #region Format from Linux's tzdata database

    /// <summary>
    ///     ISO 3166 two-character (upper case) country code
    /// </summary>
    [Column("country_code")]
    public required string CountryCode { get; set; }

    /// <summary>
    ///     ISO 6709 sign-degrees-minutes latitude/longitude
    /// </summary>
    [Column("geo_location")]
    public string? GeoLocation { get; set; }

    #endregion

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder) => modelBuilder.Entity<Zonetab>(entity =>
    {
        entity.ToTable("zonetab");
        entity.HasKey(e => e.Tz);

        entity.Property(e => e.Tz)
              .HasColumnName("tz")
              .HasMaxLength(40)
              .IsRequired();

        // Only the end is trimmed, so leading blanks survive. With a maximum length of 3, a
        // two-letter code stored as "GB " reads back as "GB".
        entity.Property(e => e.CountryCode)
              .HasColumnName("country_code")
              .HasMaxLength(3)
              .HasConversion(
                   v => v,          // Convert to database
                   v => v.TrimEnd()   // Read from database
               );

        // The null check lets an absent location pass through in both directions instead of
        // calling TrimEnd on null.
        entity.Property(e => e.GeoLocation)
              .HasColumnName("geo_location")
              .HasMaxLength(20)
              .HasConversion(
                   v => v,          // Write as-is
                   v => v != null ?
                       v.TrimEnd() :
                       null);           // Trim on read
    });
}

/*
 * Maps rows of the photorev table to PhotoRevision objects for Entity Framework Core, one row per
 * revision of a photo, keyed by ZfolioPhoto and Revision together. Column names appear both in
 * attributes and in ConfigureModelBuilder, whose fluent settings take precedence. The modification
 * date gets the same UTC conversion as Photo's creation date. No relationship to Photo is declared
 * in this mapping, even though ZfolioPhoto uses the same column name and length as Photo's key.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("photorev")]
public class PhotoRevision
{
    /// <summary>
    /// Both key parts default to an empty string rather than being marked required, so a new
    /// instance never has a null key part; they still need real values before the row is saved.
    /// </summary>
    [Column("zfolio_photo")]
    public string ZfolioPhoto { get; set; } = string.Empty;    // $ZFOLIO_PHOTO (char 9, PK)

    [Column("revision")]
    public string Revision { get; set; } = string.Empty;       // $REVISION (char 2, PK)

    [Column("file_type_441")]
    public string? FileType441 { get; set; }                   // $FILE_TYPE_441 (char 4, nullable)

    [Column("photo_usage_444")]
    public string? PhotoUsage444 { get; set; }                 // $PHOTO_USAGE_444 (char 6, nullable)

    [Column("amend_type_445")]
    public string? AmendType445 { get; set; }                  // $AMEND_TYPE_445 (char 2, nullable)

    [Column("stage")]
    public string? Stage { get; set; }                         // $STAGE (char 4, nullable)

    [Column("orig_file_name")]
    public string? OrigFileName { get; set; }                  // $ORIG_FILE_NAME (char 30, nullable)

    [Column("orig_dimensions")]
    public string? OrigDimensions { get; set; }                // $ORIG_DIMENSIONS (char 15, nullable)

    [Column("auto_u_mod_date")]
    public DateTime? AutoUModDate { get; set; }                // $AUTO_U_MOD_DATE (date, nullable)

    [Column("auto_u_mod_date_tz")]
    public string? AutoUModDateTz { get; set; }                // $AUTO_U_MOD_DATE_TZ (char 40, nullable)

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PhotoRevision>(entity =>
        {
            entity.ToTable("photorev");

            // The key order is ZfolioPhoto then Revision, so Find takes the photo identifier
            // first; one photo can have many rows, each with a Revision of at most 2 characters.
            entity.HasKey(e => new { e.ZfolioPhoto, e.Revision });

            entity.Property(e => e.ZfolioPhoto).HasColumnName("zfolio_photo").HasMaxLength(9);
            entity.Property(e => e.Revision).HasColumnName("revision").HasMaxLength(2);
            entity.Property(e => e.FileType441).HasColumnName("file_type_441").HasMaxLength(4);
            entity.Property(e => e.PhotoUsage444).HasColumnName("photo_usage_444").HasMaxLength(6);
            entity.Property(e => e.AmendType445).HasColumnName("amend_type_445").HasMaxLength(2);
            entity.Property(e => e.Stage).HasColumnName("stage").HasMaxLength(4);
            entity.Property(e => e.OrigFileName).HasColumnName("orig_file_name").HasMaxLength(30);
            entity.Property(e => e.OrigDimensions).HasColumnName("orig_dimensions").HasMaxLength(15);
            // Non-Utc values are converted with ToUniversalTime before writing, with Unspecified
            // counted as local time. Values read back are marked Utc without changing their clock
            // time, and null passes through unchanged in both directions.
            entity.Property(e => e.AutoUModDate)
                .HasColumnName("auto_u_mod_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue
                        ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime())
                        : (DateTime?)null,
                    v => v.HasValue
                        ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)
                        : (DateTime?)null);
            // This time-zone text is mapped as a plain string and is not touched by the date
            // conversion above.
            entity.Property(e => e.AutoUModDateTz).HasColumnName("auto_u_mod_date_tz").HasMaxLength(40);
        });
    }
}

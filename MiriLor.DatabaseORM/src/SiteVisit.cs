using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Represents site visit data.
/// Contains visit records for project sites.
/// </summary>
[Table("sitevisit")]
public class SiteVisit
{
    /// <summary>
    /// Project code (Primary Key, Required)
    /// </summary>
    [Column("proj")]
    public required string ProjectCode { get; set; }

    /// <summary>
    /// Visit date
    /// </summary>
    [Column("visit_date")]
    public DateTime VisitDate { get; set; }

    /// <summary>
    /// Who made the visit (Primary Key, Required)
    /// </summary>
    [Column("who")]
    public required string Who { get; set; }

    /// <summary>
    /// Reason code 340
    /// </summary>
    [Column("reason_340")]
    public string? Reason340 { get; set; }

    /// <summary>
    /// NFolio note 412
    /// </summary>
    [Column("nfolio_note_412")]
    public string? NfolioNote412 { get; set; }

    /// <summary>
    /// Note 412 text
    /// </summary>
    [Column("note_412_t")]
    public string? Note412T { get; set; }

    /// <summary>
    /// Geography type 224
    /// </summary>
    [Column("geo_type_224")]
    public string? GeoType224 { get; set; }

    /// <summary>
    /// Geographic location
    /// </summary>
    [Column("geo_location")]
    public string? GeoLocation { get; set; }
    #region Static Configuration Methods

    /// <summary>
    /// Configures the SiteVisit entity model using Fluent API
    /// Table: sitevisit
    /// PK: (proj, visit_date, who)
    /// </summary>
    /// <param name="modelBuilder">Entity Framework model builder</param>
    /// <remarks>
    /// This is a static method for centralized model configuration in DatabaseContext.OnModelCreating().
    /// </remarks>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // The key spans project, visit date and who, so one person can log one visit per project
        // per calendar day; a second visit the same day by the same person collides on the key.
        // The visit date is stored as a PostgreSQL date with no time part. On write the calendar
        // day of the value is kept as given, whatever its kind, so a local time near midnight
        // stays on its own day: at UTC+2, 01:30 local on 5 March is keyed as 5 March. On read the
        // value is marked UTC, which the Npgsql provider expects for timestamp-with-time-zone
        // handling. Keep the project code length at 7 so it still matches the project code used
        // in small jobs.
        modelBuilder.Entity<SiteVisit>(entity =>
        {
            // Configure table name
            entity.ToTable("sitevisit");

            // Configure composite Primary Key (proj, visit_date, who)
            entity.HasKey(e => new { e.ProjectCode, e.VisitDate, e.Who });

            // Configure ProjectCode property
            entity.Property(e => e.ProjectCode)
                .HasColumnName("proj")
                .HasMaxLength(7)
                .IsRequired();

            // Configure VisitDate property
            entity.Property(e => e.VisitDate)
                .HasColumnName("visit_date")
                .HasColumnType("date")
                .HasConversion(
                    v => DateTime.SpecifyKind(v.Date, DateTimeKind.Utc),
                    v => DateTime.SpecifyKind(v, DateTimeKind.Utc))
                .IsRequired();

            // Configure Who property
            entity.Property(e => e.Who)
                .HasColumnName("who")
                .HasMaxLength(6)
                .IsRequired();

            // Configure Reason340 property
            entity.Property(e => e.Reason340)
                .HasColumnName("reason_340")
                .HasMaxLength(2);

            // Configure NfolioNote412 property
            entity.Property(e => e.NfolioNote412)
                .HasColumnName("nfolio_note_412")
                .HasMaxLength(9);

            // Configure Note412T property
            entity.Property(e => e.Note412T)
                .HasColumnName("note_412_t")
                .HasMaxLength(40);

            // Configure GeoType224 property
            entity.Property(e => e.GeoType224)
                .HasColumnName("geo_type_224")
                .HasMaxLength(3);

            // Configure GeoLocation property
            entity.Property(e => e.GeoLocation)
                .HasColumnName("geo_location")
                .HasMaxLength(20);
        });
    }

    #endregion
}

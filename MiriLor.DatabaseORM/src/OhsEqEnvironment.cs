/*
 * Maps the ohseqenvironment table, whose rows are identified by an OhsEq folio together with an
 * item number, so one folio can own several numbered items. The attributes and
 * ConfigureModelBuilder name the same table and columns. The fluent calls add the composite key,
 * string lengths and column types. The only value conversion is on AutoICreateDate, which keeps
 * that timestamp in UTC both when saving and when loading.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("ohseqenvironment")]
public class OhsEqEnvironment
{
    [Column("qfolio_ohseq")]
    public required string OhsEqFolio { get; set; }

    /// <summary>
    /// Held as int in C# but stored as numeric(3, 0), so only item numbers from -999 to 999 fit in
    /// the column.
    /// </summary>
    [Column("item_no")]
    public required int ItemNumber { get; set; }

    [Column("category_pollutant_484")]
    public string? CategoryPollutant484 { get; set; }

    [Column("harm_to_env")]
    public string? HarmToEnvironment { get; set; }

    [Column("inform_authority")]
    public string? InformAuthority { get; set; }

    [Column("affected_by_incident_485")]
    public string? AffectedByIncident485 { get; set; }

    [Column("licensed_activity")]
    public string? LicensedActivity { get; set; }

    [Column("signage_installed")]
    public string? SignageInstalled { get; set; }

    [Column("incident_occurring")]
    public string? IncidentOccurring { get; set; }

    [Column("likely_to_occur")]
    public string? LikelyToOccur { get; set; }

    /// <summary>
    /// Note folios come in three pairs, each folio paired with a _t text column of up to 40
    /// characters.
    /// </summary>
    [Column("nfolio_note_281")]
    public string? NoteFolio281 { get; set; }

    [Column("note_281_t")]
    public string? Note281Text { get; set; }

    [Column("nfolio_note_283")]
    public string? NoteFolio283 { get; set; }

    [Column("note_283_t")]
    public string? Note283Text { get; set; }

    [Column("nfolio_note_284")]
    public string? NoteFolio284 { get; set; }

    [Column("note_284_t")]
    public string? Note284Text { get; set; }

    [Column("sent_group_660")]
    public string? SentGroup660 { get; set; }

    [Column("template_id")]
    public string? TemplateId { get; set; }

    [Column("wfolio_opendoc")]
    public string? OpenDocFolio { get; set; }

    [Column("rpc_creator")]
    public string? RpcCreatorId { get; set; }

    /// <summary>
    /// Nullable, and a null date passes through both directions of the conversion below as null.
    /// </summary>
    [Column("auto_i_create_date")]
    public DateTime? AutoICreateDate { get; set; }

    public static void ConfigureModelBuilder(Microsoft.EntityFrameworkCore.ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<OhsEqEnvironment>(entity =>
        {
            entity.ToTable("ohseqenvironment");
            // Composite key: an ItemNumber may repeat under different folios, but each folio and
            // item pair identifies a single row.
            entity.HasKey(e => new { e.OhsEqFolio, e.ItemNumber });

            entity.Property(e => e.OhsEqFolio).HasColumnName("qfolio_ohseq").HasMaxLength(9);
            // EF Core converts between the int property and this numeric column.
            entity.Property(e => e.ItemNumber).HasColumnName("item_no").HasColumnType("numeric(3, 0)");
            entity.Property(e => e.CategoryPollutant484).HasColumnName("category_pollutant_484").HasMaxLength(2);
            entity.Property(e => e.HarmToEnvironment).HasColumnName("harm_to_env").HasMaxLength(1);
            entity.Property(e => e.InformAuthority).HasColumnName("inform_authority").HasMaxLength(1);
            entity.Property(e => e.AffectedByIncident485).HasColumnName("affected_by_incident_485").HasMaxLength(2);
            entity.Property(e => e.LicensedActivity).HasColumnName("licensed_activity").HasMaxLength(1);
            entity.Property(e => e.SignageInstalled).HasColumnName("signage_installed").HasMaxLength(1);
            entity.Property(e => e.IncidentOccurring).HasColumnName("incident_occurring").HasMaxLength(1);
            entity.Property(e => e.LikelyToOccur).HasColumnName("likely_to_occur").HasMaxLength(1);
            entity.Property(e => e.NoteFolio281).HasColumnName("nfolio_note_281").HasMaxLength(9);
            entity.Property(e => e.Note281Text).HasColumnName("note_281_t").HasMaxLength(40);
            entity.Property(e => e.NoteFolio283).HasColumnName("nfolio_note_283").HasMaxLength(9);
            entity.Property(e => e.Note283Text).HasColumnName("note_283_t").HasMaxLength(40);
            entity.Property(e => e.NoteFolio284).HasColumnName("nfolio_note_284").HasMaxLength(1);
            entity.Property(e => e.Note284Text).HasColumnName("note_284_t").HasMaxLength(40);
            entity.Property(e => e.SentGroup660).HasColumnName("sent_group_660").HasMaxLength(5);
            entity.Property(e => e.TemplateId).HasColumnName("template_id").HasMaxLength(3);
            entity.Property(e => e.OpenDocFolio).HasColumnName("wfolio_opendoc").HasMaxLength(9);
            entity.Property(e => e.RpcCreatorId).HasColumnName("rpc_creator").HasMaxLength(6);

            // On save, a UTC value is kept and a Local or Unspecified one goes through
            // ToUniversalTime, which treats Unspecified as local time. At UTC+2, 10:00 local is
            // stored as 08:00. On load the stored value only has its Kind set to Utc, with no
            // shift, so it comes back as 08:00 UTC.
            entity.Property(e => e.AutoICreateDate)
                .HasColumnName("auto_i_create_date")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null)
                .HasColumnType("timestamp with time zone");
        });
    }
}

/*
 * Maps the ohseq table to an Entity Framework Core entity with one row per folio, holding project,
 * allocation and order codes, note folios and texts, incident details, single-character flags,
 * sign-off data and an item count. Its key column has the same name and length as the first key
 * column of OhsEqQuality, whose rows pair such a folio with an item number, but no relationship
 * between the two is configured here. ConfigureModelBuilder applies the fluent setup: lengths,
 * numeric and date types, and conversions for the three date fields.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("ohseq")]
public class OhsEquipment
{
    /// <summary>
    /// Sole primary key, required at construction and capped at 9 characters by the fluent setup.
    /// </summary>
    [Column("qfolio_ohseq")]
    public required string OhsEqFolio { get; set; }
    [Column("nfolio_note_435")]
    public string? NoteFolio435 { get; set; }
    [Column("note_435_t")]
    public string? Note435Text { get; set; }
    [Column("proj")]
    public string? ProjectCode { get; set; }
    [Column("alloc")]
    public string? AllocationCode { get; set; }
    [Column("ord")]
    public string? OrderNumber { get; set; }
    [Column("rfolio_risk2do")]
    public string? RiskToDoFolio { get; set; }
    [Column("amend")]
    public string? Amendment { get; set; }
    [Column("seq")]
    public string? Sequence { get; set; }
    /// <summary>
    /// Stored with its time of day as timestamp with time zone and normalized to UTC on save,
    /// unlike SignoffDate, which keeps only a date.
    /// </summary>
    [Column("incident_time")]
    public DateTime? IncidentTime { get; set; }
    [Column("geo_type_224")]
    public string? GeoType224 { get; set; }
    [Column("gis_address")]
    public string? GisAddress { get; set; }
    [Column("nfolio_note_162")]
    public string? NoteFolio162 { get; set; }
    [Column("note_162_t")]
    public string? Note162Text { get; set; }
    [Column("incident_425")]
    public string? Incident425 { get; set; }
    [Column("nfolio_note_278")]
    public string? NoteFolio278 { get; set; }
    [Column("note_278_t")]
    public string? Note278Text { get; set; }
    [Column("report_802")]
    public string? Report802 { get; set; }
    [Column("insurers_803")]
    public string? Insurers803 { get; set; }
    [Column("pr_elimination_805")]
    public string? PRElimination805 { get; set; }
    [Column("pr_substitution_806")]
    public string? PRSubstitution806 { get; set; }
    [Column("pr_engineering_807")]
    public string? PREngineering807 { get; set; }
    [Column("pr_admin_808")]
    public string? PRAdmin808 { get; set; }
    [Column("pr_ppe_809")]
    public string? PRPpe809 { get; set; }
    [Column("rpc_signoff")]
    public string? RpcSignoff { get; set; }
    [Column("signoff_date")]
    public DateTime? SignoffDate { get; set; }
    [Column("rpc_creator")]
    public string? RpcCreator { get; set; }
    /// <summary>
    /// Stored as numeric(3,0), so only whole numbers of up to three digits fit; nothing here ties
    /// it to the number of OhsEqQuality rows that share the folio.
    /// </summary>
    [Column("item_count")]
    public decimal ItemCount { get; set; }
    [Column("auto_i_create_date")]
    public DateTime? AutoICreateDate { get; set; }

    /// <summary>
    /// Registers this entity's table, single-column key, column lengths and types, and conversions
    /// on the given builder; the date-only SignoffDate gets a different save conversion from the
    /// two full timestamps.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<OhsEquipment>(entity =>
        {
            entity.ToTable("ohseq");

            // Unlike OhsEqQuality, the key here is the folio alone, so two entities with the same
            // folio cannot both be tracked or saved.
            entity.HasKey(e => e.OhsEqFolio);

            entity.Property(e => e.OhsEqFolio)
                .HasColumnName("qfolio_ohseq")
                .HasMaxLength(9);

            entity.Property(e => e.NoteFolio435)
                .HasColumnName("nfolio_note_435")
                .HasMaxLength(9);

            entity.Property(e => e.Note435Text)
                .HasColumnName("note_435_t")
                .HasMaxLength(40);

            // The code columns have short limits: proj 7, alloc 4, ord 8, amend 2 and seq 4
            // characters.
            entity.Property(e => e.ProjectCode)
                .HasColumnName("proj")
                .HasMaxLength(7);

            entity.Property(e => e.AllocationCode)
                .HasColumnName("alloc")
                .HasMaxLength(4);

            entity.Property(e => e.OrderNumber)
                .HasColumnName("ord")
                .HasMaxLength(8);

            entity.Property(e => e.RiskToDoFolio)
                .HasColumnName("rfolio_risk2do")
                .HasMaxLength(9);

            entity.Property(e => e.Amendment)
                .HasColumnName("amend")
                .HasMaxLength(2);

            entity.Property(e => e.Sequence)
                .HasColumnName("seq")
                .HasMaxLength(4);

            // Same UTC rule as AutoICreateDate: Local or Unspecified values are converted with
            // ToUniversalTime before saving, so 14:30 Local at UTC-5 is stored as 19:30 UTC, and
            // loaded values are marked Utc without shifting.
            entity.Property(e => e.IncidentTime)
                .HasColumnName("incident_time")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);

            entity.Property(e => e.GeoType224)
                .HasColumnName("geo_type_224")
                .HasMaxLength(3);

            entity.Property(e => e.GisAddress)
                .HasColumnName("gis_address")
                .HasMaxLength(20);

            entity.Property(e => e.NoteFolio162)
                .HasColumnName("nfolio_note_162")
                .HasMaxLength(9);

            entity.Property(e => e.Note162Text)
                .HasColumnName("note_162_t")
                .HasMaxLength(40);

            entity.Property(e => e.Incident425)
                .HasColumnName("incident_425")
                .HasMaxLength(1);

            entity.Property(e => e.NoteFolio278)
                .HasColumnName("nfolio_note_278")
                .HasMaxLength(9);

            entity.Property(e => e.Note278Text)
                .HasColumnName("note_278_t")
                .HasMaxLength(40);

            // Report802 through PRPpe809 each hold at most one character, a single code per flag.
            entity.Property(e => e.Report802)
                .HasColumnName("report_802")
                .HasMaxLength(1);

            entity.Property(e => e.Insurers803)
                .HasColumnName("insurers_803")
                .HasMaxLength(1);

            entity.Property(e => e.PRElimination805)
                .HasColumnName("pr_elimination_805")
                .HasMaxLength(1);

            entity.Property(e => e.PRSubstitution806)
                .HasColumnName("pr_substitution_806")
                .HasMaxLength(1);

            entity.Property(e => e.PREngineering807)
                .HasColumnName("pr_engineering_807")
                .HasMaxLength(1);

            entity.Property(e => e.PRAdmin808)
                .HasColumnName("pr_admin_808")
                .HasMaxLength(1);

            entity.Property(e => e.PRPpe809)
                .HasColumnName("pr_ppe_809")
                .HasMaxLength(1);

            // RpcSignoff and RpcCreator use the same 6-character limit that OhsEqQuality gives its
            // rpc_ columns.
            entity.Property(e => e.RpcSignoff)
                .HasColumnName("rpc_signoff")
                .HasMaxLength(6);

            // This column is date-only, and the time of day is dropped. Local and Unspecified
            // values keep their own calendar date and are marked Utc without conversion.
            // Values read back are UTC midnight.
            entity.Property(e => e.SignoffDate)
                .HasColumnName("signoff_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value.Date, DateTimeKind.Utc)) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);

            entity.Property(e => e.RpcCreator)
                .HasColumnName("rpc_creator")
                .HasMaxLength(6);

            entity.Property(e => e.ItemCount)
                .HasColumnName("item_count")
                .HasColumnType("numeric(3,0)");

            // Full timestamp like IncidentTime, with the identical save and load conversion, so a
            // loaded value is either null or has Kind Utc.
            entity.Property(e => e.AutoICreateDate)
                .HasColumnName("auto_i_create_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);
        });
    }
}

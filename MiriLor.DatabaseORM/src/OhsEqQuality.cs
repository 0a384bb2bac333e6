/*
 * Maps one row of the ohseqquality table to an Entity Framework Core entity, keyed by a folio plus
 * an item number so one folio can have many rows. The column attributes and the fluent calls in
 * ConfigureModelBuilder name the same columns, and where both are present EF Core gives the fluent
 * calls precedence. Only the fluent calls add the key, the lengths, the numeric types and the UTC
 * conversion, so ConfigureModelBuilder must be run on the context's ModelBuilder for them to
 * apply.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("ohseqquality")]
public class OhsEqQuality
{
    /// <summary>
    /// First half of the composite key; the required modifier forces object initializers to set it,
    /// and the fluent setup caps it at 9 characters, the same limit OhsEquipment gives its column
    /// of this name.
    /// </summary>
    [Column("qfolio_ohseq")]
    public required string OhsEqFolio { get; set; }
    /// <summary>
    /// Second half of the key, stored as numeric(3,0), so only whole numbers of up to three digits
    /// (-999 to 999) fit.
    /// </summary>
    [Column("item_no")]
    public decimal ItemNumber { get; set; }
    [Column("wfolio_opendoc_verify")]
    public string? OpenDocVerifyFolio { get; set; }
    [Column("nfolio_note_452")]
    public string? NoteFolio452 { get; set; }
    [Column("note_452_t")]
    public string? Note452Text { get; set; }
    [Column("defect_411")]
    public string? Defect411 { get; set; }
    [Column("inspect_timing_412")]
    public string? InspectionTiming412 { get; set; }
    [Column("work_assess_413")]
    public string? WorkAssessment413 { get; set; }
    [Column("follow_on_414")]
    public string? FollowOn414 { get; set; }
    [Column("incident_425")]
    public string? Incident425 { get; set; }
    /// <summary>
    /// Also numeric(3,0); nothing in this class keeps it within 0 to 100, so any three-digit whole
    /// number is accepted by the mapping.
    /// </summary>
    [Column("completion_percent")]
    public decimal CompletionPercent { get; set; }
    [Column("quality_standard_801")]
    public string? QualityStandard801 { get; set; }
    [Column("rpc_review")]
    public string? RpcReview { get; set; }
    [Column("sent_group_660")]
    public string? SentGroup660 { get; set; }
    [Column("template_id")]
    public string? TemplateId { get; set; }
    [Column("wfolio_opendoc")]
    public string? OpenDocFolio { get; set; }
    [Column("rpc_creator")]
    public string? RpcCreator { get; set; }
    [Column("auto_i_create_date")]
    public DateTime? AutoICreateDate { get; set; }

    /// <summary>
    /// Registers the table name, key, column names, lengths, types and conversion for this entity
    /// on the given builder; it returns nothing and only changes the model built from that builder.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<OhsEqQuality>(entity =>
        {
            entity.ToTable("ohseqquality");

            //Composite Primary Key
            entity.HasKey(e => new { e.OhsEqFolio, e.ItemNumber });

            entity.Property(e => e.OhsEqFolio)
                .HasColumnName("qfolio_ohseq")
                .HasMaxLength(9);

            entity.Property(e => e.ItemNumber)
                .HasColumnName("item_no")
                .HasColumnType("numeric(3,0)");

            entity.Property(e => e.OpenDocVerifyFolio)
                .HasColumnName("wfolio_opendoc_verify")
                .HasMaxLength(9);

            entity.Property(e => e.NoteFolio452)
                .HasColumnName("nfolio_note_452")
                .HasMaxLength(9);

            entity.Property(e => e.Note452Text)
                .HasColumnName("note_452_t")
                .HasMaxLength(40);

            entity.Property(e => e.Defect411)
                .HasColumnName("defect_411")
                .HasMaxLength(2);

            entity.Property(e => e.InspectionTiming412)
                .HasColumnName("inspect_timing_412")
                .HasMaxLength(1);

            entity.Property(e => e.WorkAssessment413)
                .HasColumnName("work_assess_413")
                .HasMaxLength(1);

            entity.Property(e => e.FollowOn414)
                .HasColumnName("follow_on_414")
                .HasMaxLength(1);

            entity.Property(e => e.Incident425)
                .HasColumnName("incident_425")
                .HasMaxLength(1);

            entity.Property(e => e.CompletionPercent)
                .HasColumnName("completion_percent")
                .HasColumnType("numeric(3,0)");

            entity.Property(e => e.QualityStandard801)
                .HasColumnName("quality_standard_801")
                .HasMaxLength(1);

            entity.Property(e => e.RpcReview)
                .HasColumnName("rpc_review")
                .HasMaxLength(6);

            entity.Property(e => e.SentGroup660)
                .HasColumnName("sent_group_660")
                .HasMaxLength(5);

            entity.Property(e => e.TemplateId)
                .HasColumnName("template_id")
                .HasMaxLength(3);

            entity.Property(e => e.OpenDocFolio)
                .HasColumnName("wfolio_opendoc")
                .HasMaxLength(9);

            entity.Property(e => e.RpcCreator)
                .HasColumnName("rpc_creator")
                .HasMaxLength(6);

            // Saving: a Utc value passes unchanged, while Local or Unspecified values go through
            // ToUniversalTime, which treats Unspecified as local time, so 10:00 Local at UTC+2 is
            // stored as 08:00 UTC. Loading only relabels the value with Kind Utc without shifting
            // it, so it reads back as 08:00 Utc. Null stays null both ways.
            entity.Property(e => e.AutoICreateDate)
                .HasColumnName("auto_i_create_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);
        });
    }
}

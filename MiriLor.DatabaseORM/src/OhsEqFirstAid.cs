/*
 * Maps rows of the ohseqfirstaid table to an Entity Framework Core entity, using the same
 * folio-plus-item composite key as the other entities in this namespace. Each property carries a
 * [Column] attribute, and ConfigureModelBuilder repeats those names while adding the key, column
 * lengths, numeric precision and a UTC converter for the creation timestamp. Because the fluent
 * settings take precedence, the two lists of names have to be kept in step by hand. The
 * configuration only applies once ConfigureModelBuilder is invoked with the context's ModelBuilder
 * while the model is built.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// String properties default to string.Empty and the decimals to 0, so a new row holds empty text
/// and zero numbers until assigned.
/// </summary>
[Table("ohseqfirstaid")]
public class OhsEqFirstAid
{
    [Column("qfolio_ohseq")]
    public string OhsEqFolio { get; set; } = string.Empty;

    [Column("item_no")]
    public decimal ItemNumber { get; set; }

    [Column("entity_type")]
    public string EntityType { get; set; } = string.Empty;

    [Column("xid_seq")]
    public string XidSequence { get; set; } = string.Empty;

    [Column("rpc")]
    public string Rpc { get; set; } = string.Empty;

    [Column("nfolio_note_450")]
    public string NoteFolio450 { get; set; } = string.Empty;

    [Column("note_450_t")]
    public string Note450Text { get; set; } = string.Empty;

    /// <summary>
    /// Not nullable, so a row whose birth year was never set is saved as 0 rather than NULL.
    /// </summary>
    [Column("birth_year")]
    public decimal BirthYear { get; set; }

    [Column("rpc_treated_by")]
    public string RpcTreatedBy { get; set; } = string.Empty;

    [Column("nfolio_note_451")]
    public string NoteFolio451 { get; set; } = string.Empty;

    [Column("note_451_t")]
    public string Note451Text { get; set; } = string.Empty;

    [Column("location_471")]
    public string Location471 { get; set; } = string.Empty;

    [Column("injury_472")]
    public string Injury472 { get; set; } = string.Empty;

    [Column("disease_473")]
    public string Disease473 { get; set; } = string.Empty;

    [Column("mech_474")]
    public string Mechanism474 { get; set; } = string.Empty;

    [Column("agency_475")]
    public string Agency475 { get; set; } = string.Empty;

    [Column("training_477")]
    public string Training477 { get; set; } = string.Empty;

    [Column("lost_time_478")]
    public string LostTime478 { get; set; } = string.Empty;

    [Column("sent_group_660")]
    public string SentGroup660 { get; set; } = string.Empty;

    [Column("template_id")]
    public string TemplateId { get; set; } = string.Empty;

    [Column("wfolio_opendoc")]
    public string OpenDocFolio { get; set; } = string.Empty;

    [Column("rpc_creator")]
    public string RpcCreator { get; set; } = string.Empty;

    /// <summary>
    /// Null is allowed and survives both directions of the converter below.
    /// </summary>
    [Column("auto_i_create_date")]
    public DateTime? AutoICreateDate { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<OhsEqFirstAid>(entity =>
        {
            entity.ToTable("ohseqfirstaid");

            // Rows are identified by folio and item number together, so a folio may hold several
            // first-aid rows, each with its own item number; a repeated pair is rejected as a
            // duplicate key.
            entity.HasKey(e => new { e.OhsEqFolio, e.ItemNumber });

            entity.Property(e => e.OhsEqFolio)
                .HasColumnName("qfolio_ohseq")
                .HasMaxLength(9);

            // Up to three whole digits, no fraction: 7 or 250 fit, 1000 does not.
            entity.Property(e => e.ItemNumber)
                .HasColumnName("item_no")
                .HasColumnType("numeric(3, 0)");

            entity.Property(e => e.EntityType)
                .HasColumnName("entity_type")
                .HasMaxLength(1);

            entity.Property(e => e.XidSequence)
                .HasColumnName("xid_seq")
                .HasMaxLength(5);

            entity.Property(e => e.Rpc)
                .HasColumnName("rpc")
                .HasMaxLength(6);

            entity.Property(e => e.NoteFolio450)
                .HasColumnName("nfolio_note_450")
                .HasMaxLength(9);

            entity.Property(e => e.Note450Text)
                .HasColumnName("note_450_t")
                .HasMaxLength(40);

            // Four whole digits and no fraction, so a year such as 1985 fits while 12345 or 1985.5
            // does not.
            entity.Property(e => e.BirthYear)
                .HasColumnName("birth_year")
                .HasColumnType("numeric(4, 0)");

            entity.Property(e => e.RpcTreatedBy)
                .HasColumnName("rpc_treated_by")
                .HasMaxLength(6);

            entity.Property(e => e.NoteFolio451)
                .HasColumnName("nfolio_note_451")
                .HasMaxLength(9);

            entity.Property(e => e.Note451Text)
                .HasColumnName("note_451_t")
                .HasMaxLength(40);

            // The columns from Location471 through Agency475 allow two characters each, while
            // Training477 and LostTime478 allow one; EF Core does not enforce these limits before
            // the database does.
            entity.Property(e => e.Location471)
                .HasColumnName("location_471")
                .HasMaxLength(2);

            entity.Property(e => e.Injury472)
                .HasColumnName("injury_472")
                .HasMaxLength(2);

            entity.Property(e => e.Disease473)
                .HasColumnName("disease_473")
                .HasMaxLength(2);

            entity.Property(e => e.Mechanism474)
                .HasColumnName("mech_474")
                .HasMaxLength(2);

            entity.Property(e => e.Agency475)
                .HasColumnName("agency_475")
                .HasMaxLength(2);

            entity.Property(e => e.Training477)
                .HasColumnName("training_477")
                .HasMaxLength(1);

            entity.Property(e => e.LostTime478)
                .HasColumnName("lost_time_478")
                .HasMaxLength(1);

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

            // Writes convert Local or Unspecified values to UTC, with ToUniversalTime reading
            // Unspecified as local time, and leave Utc values as they are. Reads only relabel the
            // stored value as Utc. A Local 18:00 on a machine at UTC+2 is stored as 16:00 and read
            // back as 16:00 Utc.
            entity.Property(e => e.AutoICreateDate)
                .HasColumnName("auto_i_create_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : null,
                    v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
        });
    }
}

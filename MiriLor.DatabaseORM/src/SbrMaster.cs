/*
 * Maps one row of the sbrmaster table to an Entity Framework Core entity and supplies the fluent
 * configuration that gives it its database shape. A row is identified by the pair MasterId and
 * Revision, which together form the composite primary key, so one master number can have several
 * revisions. Attributes name each column, and ConfigureModelBuilder repeats those names while
 * adding column types, length limits, database defaults and UTC conversions. Where both are given,
 * EF Core applies the fluent settings. The list, prefill, prelodge, lodge and lodge response date
 * and status pairs are independent nullable columns, and nothing here enforces an order between
 * them.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using MiriLor.DatabaseORM.Objects.Contract;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// ToTable in ConfigureModelBuilder names the same table and, being fluent configuration, takes
/// precedence if the two ever differ.
/// </summary>
[Table("sbrmaster")]
public class SbrMaster
{
    /// <summary>
    /// Must be set at construction and forms the first half of the key. It is stored as
    /// numeric(6,0), so only whole values of at most six digits fit (up to 999999 in magnitude),
    /// although the C# type allows far larger ones.
    /// </summary>
    [Column("master_id")]
    public required long MasterId { get; set; }

    /// <summary>
    /// Second half of the key, configured below as one character with database default "a". Because
    /// required makes callers set it, that default only applies to inserts that omit the column.
    /// </summary>
    [Column("revision")]
    public required string Revision { get; set; }

    [Column("company")]
    public string? Company { get; set; }

    [Column("type_682")]
    public string? Type682 { get; set; }

    [Column("applyto")]
    public string? ApplyTo { get; set; }

    [Column("rpc_creator")]
    public string? RpcCreator { get; set; }

    [Column("nfolio_note_680")]
    public string? NfolioNote680 { get; set; }

    [Column("note_680_t")]
    public string? Note680T { get; set; }

    /// <summary>
    /// Every DateTimeOffset column here is stored as timestamp with time zone and passes through
    /// the UTC converter configured in ConfigureModelBuilder.
    /// </summary>
    [Column("date_created")]
    public DateTimeOffset? DateCreated { get; set; }

    [Column("list_date")]
    public DateTimeOffset? ListDate { get; set; }

    [Column("list_status")]
    public string? ListStatus { get; set; }

    [Column("prefill_date")]
    public DateTimeOffset? PrefillDate { get; set; }

    [Column("prefill_status")]
    public string? PrefillStatus { get; set; }

    [Column("prelodge_date")]
    public DateTimeOffset? PrelodgeDate { get; set; }

    [Column("prelodge_status")]
    public string? PrelodgeStatus { get; set; }

    [Column("lodge_date")]
    public DateTimeOffset? LodgeDate { get; set; }

    [Column("lodge_status")]
    public string? LodgeStatus { get; set; }

    [Column("lodge_response_date")]
    public DateTimeOffset? LodgeResponseDate { get; set; }

    [Column("lodge_response_status")]
    public string? LodgeResponseStatus { get; set; }

    [Column("template")]
    public string? Template { get; set; }

    [Column("version")]
    public string? Version { get; set; }

    [Column("status_683")]
    public string? Status683 { get; set; }

    [Column("rpc_signed")]
    public string? RpcSigned { get; set; }

    [Column("date_signed")]
    public DateTimeOffset? DateSigned { get; set; }

    /// <summary>
    /// DateOnly maps to a plain date column, so it has no time or offset and is not run through the
    /// UTC conversion used for the timestamp properties.
    /// </summary>
    [Column("applyto_date")]
    public DateOnly? ApplyToDate { get; set; }

    [Column("rpc_prelodge")]
    public string? RpcPrelodge { get; set; }

    [Column("rpc_lodge")]
    public string? RpcLodge { get; set; }

    [Column("message_uuid")]
    public string? MessageUuid { get; set; }
    
    /// <summary>
    /// "N" is both the initial value here and the database default. EF Core omits a null value on
    /// insert and lets the default fill the column, so a new row stores "N" whether the property is
    /// left alone or set to null.
    /// </summary>
    [Column("data_changed")]
    public string? DataChanged { get; set; } = "N";
    
    /// <summary>
    /// A single space is the initial value and, below, the database default. The column holds at
    /// most one character.
    /// </summary>
    [Column("stp_type")]
    public string StpType { get; set; } = " ";
    
    [Column("stp_eoy_fl")]
    public string StpEoyFlag { get; set; } = " ";

    /// <summary>
    /// Registers the entity with the given ModelBuilder, typically during a DbContext's model
    /// creation. Calling it is what applies the composite key, column types, lengths and defaults,
    /// none of which the property attributes express.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<SbrMaster>(entity =>
        {
            // The key declared next is MasterId plus Revision, so EF Core tracks, finds and
            // updates rows by that pair, and neither part may be null.
            entity.ToTable("sbrmaster");

            // 定义复合主键
            entity.HasKey(e => new { e.MasterId, e.Revision });

            // Forces numeric(6,0) instead of the default mapping for long.
            entity.Property(e => e.MasterId)
                .HasColumnName("master_id")
                .HasColumnType("numeric(6,0)");
            
            entity.Property(e => e.Revision)
                .HasColumnName("revision")
                .HasMaxLength(1)
                .HasDefaultValue("a");

            // These lengths become varchar limits when the schema is created from this model: 1
            // for company, 3 for type_682, 6 for applyto and rpc_creator, 9 for nfolio_note_680
            // and 40 for note_680_t. PostgreSQL rejects a longer string instead of truncating it.
            entity.Property(e => e.Company)
                .HasColumnName("company")
                .HasMaxLength(1);

            entity.Property(e => e.Type682)
                .HasColumnName("type_682")
                .HasMaxLength(3);

            entity.Property(e => e.ApplyTo)
                .HasColumnName("applyto")
                .HasMaxLength(6);

            entity.Property(e => e.RpcCreator)
                .HasColumnName("rpc_creator")
                .HasMaxLength(6);

            entity.Property(e => e.NfolioNote680)
                .HasColumnName("nfolio_note_680")
                .HasMaxLength(9);

            entity.Property(e => e.Note680T)
                .HasColumnName("note_680_t")
                .HasMaxLength(40);

            // 时间戳列使用 DateTimeOffset，PostgreSQL 映射为 timestamptz
            entity.Property(e => e.DateCreated)
                .HasColumnName("date_created")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue ? v.Value.ToUniversalTime() : (DateTimeOffset?)null,
                    v => v.HasValue ? v.Value.ToUniversalTime() : (DateTimeOffset?)null);

            // Uses the same pattern as date_created, with ToUniversalTime applied in both
            // directions. A value of 10:00 at +10:00 is written and read back as 00:00 at +00:00,
            // which is the same instant but loses the original offset. Null passes through
            // unchanged.
            entity.Property(e => e.ListDate)
                .HasColumnName("list_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue ? v.Value.ToUniversalTime() : (DateTimeOffset?)null,
                    v => v.HasValue ? v.Value.ToUniversalTime() : (DateTimeOffset?)null);

            // Status columns have no length configured, unlike most strings here, so their size is
            // whatever the table defines.
            entity.Property(e => e.ListStatus)
                .HasColumnName("list_status");

            entity.Property(e => e.PrefillDate)
                .HasColumnName("prefill_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue ? v.Value.ToUniversalTime() : (DateTimeOffset?)null,
                    v => v.HasValue ? v.Value.ToUniversalTime() : (DateTimeOffset?)null);

            entity.Property(e => e.PrefillStatus)
                .HasColumnName("prefill_status");

            entity.Property(e => e.PrelodgeDate)
                .HasColumnName("prelodge_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue ? v.Value.ToUniversalTime() : (DateTimeOffset?)null,
                    v => v.HasValue ? v.Value.ToUniversalTime() : (DateTimeOffset?)null);

            entity.Property(e => e.PrelodgeStatus)
                .HasColumnName("prelodge_status");

            entity.Property(e => e.LodgeDate)
                .HasColumnName("lodge_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue ? v.Value.ToUniversalTime() : (DateTimeOffset?)null,
                    v => v.HasValue ? v.Value.ToUniversalTime() : (DateTimeOffset?)null);

            entity.Property(e => e.LodgeStatus)
                .HasColumnName("lodge_status");

            entity.Property(e => e.LodgeResponseDate)
                .HasColumnName("lodge_response_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue ? v.Value.ToUniversalTime() : (DateTimeOffset?)null,
                    v => v.HasValue ? v.Value.ToUniversalTime() : (DateTimeOffset?)null);

            entity.Property(e => e.LodgeResponseStatus)
                .HasColumnName("lodge_response_status");

            entity.Property(e => e.Template)
                .HasColumnName("template")
                .HasMaxLength(40);

            entity.Property(e => e.Version)
                .HasColumnName("version")
                .HasMaxLength(6);

            // One-character column, matching the width used for company and revision.
            entity.Property(e => e.Status683)
                .HasColumnName("status_683")
                .HasMaxLength(1);

            entity.Property(e => e.RpcSigned)
                .HasColumnName("rpc_signed")
                .HasMaxLength(6);

            // date_signed gets the same UTC conversion as the other timestamps.
            entity.Property(e => e.DateSigned)
                .HasColumnName("date_signed")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue ? v.Value.ToUniversalTime() : (DateTimeOffset?)null,
                    v => v.HasValue ? v.Value.ToUniversalTime() : (DateTimeOffset?)null);
            
            // The database default "N" matches the property initializer, so inserts from this
            // model and inserts that omit the column agree.
            entity.Property(e => e.DataChanged)
                .HasColumnName("data_changed")
                .HasMaxLength(1)
                .HasDefaultValue("N");

            entity.Property(e => e.ApplyToDate)
                .HasColumnName("applyto_date")
                .HasColumnType("date");

            entity.Property(e => e.RpcPrelodge)
                .HasColumnName("rpc_prelodge")
                .HasMaxLength(6);

            entity.Property(e => e.RpcLodge)
                .HasColumnName("rpc_lodge")
                .HasMaxLength(6);

            // Sized at 128 characters, enough for a textual identifier in any usual format.
            entity.Property(e => e.MessageUuid)
                .HasColumnName("message_uuid")
                .HasMaxLength(128);
            // StpType and StpEoyFlag are non-nullable with a one-space default. Since they hold a
            // space rather than null after construction, EF Core sends that space itself instead
            // of relying on the database default.
            entity.Property(e => e.StpType)
                .HasColumnName("stp_type")
                .HasMaxLength(1)
                .HasDefaultValue(" ");

            entity.Property(e => e.StpEoyFlag)
                .HasColumnName("stp_eoy_fl")
                .HasMaxLength(1)
                .HasDefaultValue(" ");
        });
    }
}

/*
 * Maps one row of the rpcs_db table to an Entity Framework Core entity with a required string key,
 * nullable strings and two nullable dates. Column names appear twice: once in the [Column]
 * attributes and again in the fluent calls of ConfigureModelBuilder. The fluent calls add what the
 * attributes lack: the key, maximum lengths, date column types with Kind conversions, and a
 * database default. ConfigureModelBuilder has to be called while the context builds its model,
 * otherwise only the attribute names and EF conventions apply.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// RPC entity. Maps to the rpcs_db table.
/// Primary key: rpc (6-character RPC code).
/// </summary>
[Table("rpcs_db")]
public class Rpc
{
    /// <summary>
    /// The required modifier makes code that creates an Rpc with an object initializer supply Id,
    /// replacing the null! initial value; the fluent configuration limits it to six characters.
    /// </summary>
    [Column("rpc")]
    public required string Id { get; set; } = null!;

    [Column("display_rpc")]
    public string? DisplayRpc { get; set; }

    [Column("short_name")]
    public string? ShortName { get; set; }

    [Column("pos_273")]
    public string? Position273 { get; set; }

    [Column("org")]
    public string? OrgId { get; set; }

    [Column("org_emp")]
    public string? EmployerOrgId { get; set; }

    [Column("alloc")]
    public string? Allocation { get; set; }

    [Column("db_access_fl")]
    public string? DbAccessFlag { get; set; }

    [Column("nfolio_note_111")]
    public string? NfolioNote111 { get; set; }

    [Column("note_111_t")]
    public string? Note111T { get; set; }

    [Column("digital_1")]
    public string? Digital1 { get; set; }

    [Column("digital_2")]
    public string? Digital2 { get; set; }

    [Column("digital_3")]
    public string? Digital3 { get; set; }

    [Column("sort1_644")]
    public string? Sort1644 { get; set; }

    [Column("sort2_645")]
    public string? Sort2645 { get; set; }

    [Column("sort3_646")]
    public string? Sort3646 { get; set; }

    [Column("presence_227")]
    public string? Presence227 { get; set; }

    /// <summary>
    /// Stored in a date column, so any time of day is lost when the entity is saved.
    /// </summary>
    [Column("return_date")]
    public DateTime? ReturnDate { get; set; }

    [Column("rpc_refer_to")]
    public string? RpcReferTo { get; set; }

    [Column("sbr_agree_date")]
    public DateTime? SbrAgreeDate { get; set; }

    [Column("sms_timing_default_781")]
    public string? SmsTimingDefault781 { get; set; }

    /// <summary>
    /// New objects start with "N" from this initializer, so an insert sends "N" unless code assigns
    /// another value first.
    /// </summary>
    [Column("secure_org_access")]
    public string? SecureOrgAccess { get; set; } = "N";

    [Column("holiday_redirect_rpc")]
    public string? HolidayRedirectRpc { get; set; }

    // ── ORM configuration ─────────────────────────────────────────────────────

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Rpc>(entity =>
        {
            // Id alone forms the primary key, so two rows cannot share an rpc value, and Find or
            // key lookups match on it.
            entity.HasKey(e => e.Id);

            // Where a fluent setting and an attribute name the same column, EF Core uses the
            // fluent setting, so a rename has to change both to keep them in step.
            entity.Property(e => e.Id)
                .HasColumnName("rpc")
                .HasMaxLength(6)
                .IsRequired();

            // EF Core does not check these maximum lengths when saving; they describe the schema
            // columns, and what happens to a longer value is left to the database.
            entity.Property(e => e.DisplayRpc).HasColumnName("display_rpc").HasMaxLength(6);
            entity.Property(e => e.ShortName).HasColumnName("short_name").HasMaxLength(20);
            entity.Property(e => e.Position273).HasColumnName("pos_273").HasMaxLength(2);
            entity.Property(e => e.OrgId).HasColumnName("org").HasMaxLength(6);
            entity.Property(e => e.EmployerOrgId).HasColumnName("org_emp").HasMaxLength(6);
            entity.Property(e => e.Allocation).HasColumnName("alloc").HasMaxLength(4);
            entity.Property(e => e.DbAccessFlag).HasColumnName("db_access_fl").HasMaxLength(1);
            entity.Property(e => e.NfolioNote111).HasColumnName("nfolio_note_111").HasMaxLength(9);
            entity.Property(e => e.Note111T).HasColumnName("note_111_t").HasMaxLength(40);
            entity.Property(e => e.Digital1).HasColumnName("digital_1").HasMaxLength(15);
            entity.Property(e => e.Digital2).HasColumnName("digital_2").HasMaxLength(15);
            entity.Property(e => e.Digital3).HasColumnName("digital_3").HasMaxLength(15);
            entity.Property(e => e.Sort1644).HasColumnName("sort1_644").HasMaxLength(1);
            entity.Property(e => e.Sort2645).HasColumnName("sort2_645").HasMaxLength(2);
            entity.Property(e => e.Sort3646).HasColumnName("sort3_646").HasMaxLength(3);
            entity.Property(e => e.Presence227).HasColumnName("presence_227").HasMaxLength(1);

            // Written values are only marked Utc unless already Utc, so a Local or Unspecified
            // value is not shifted and stores its own day in this date column. Values read back
            // come out marked Utc at midnight, so a read–write round trip stores the same day.
            entity.Property(e => e.ReturnDate).HasColumnName("return_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? DateTimeKind.Utc == v.Value.Kind ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);

            // Six characters, the same as the Id key length, so any Id value fits; no relationship
            // is configured, so nothing ties this value to an existing row.
            entity.Property(e => e.RpcReferTo).HasColumnName("rpc_refer_to").HasMaxLength(6);

            // Same conversion as ReturnDate: non-Utc values are marked Utc without shifting before
            // the time is dropped, and values read back are marked Utc.
            entity.Property(e => e.SbrAgreeDate).HasColumnName("sbr_agree_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? DateTimeKind.Utc == v.Value.Kind ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);

            entity.Property(e => e.SmsTimingDefault781).HasColumnName("sms_timing_default_781").HasMaxLength(1);
            // For a nullable string, null is the unset value, so an insert with SecureOrgAccess
            // null leaves the column out and the database fills 'N'; together with the
            // initializer, a new row cannot be inserted with null here.
            entity.Property(e => e.SecureOrgAccess).HasColumnName("secure_org_access").HasMaxLength(1).HasDefaultValueSql("'N'");
            entity.Property(e => e.HolidayRedirectRpc).HasColumnName("holiday_redirect_rpc").HasMaxLength(6);
        });
    }
}

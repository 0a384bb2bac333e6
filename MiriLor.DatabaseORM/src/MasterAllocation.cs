using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using MiriLor.Definition;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Master table: Allocations
/// </summary>
[Table("allocs_m")]
public class MasterAllocation
{
    /// <summary>
    /// CHAR(4)
    /// </summary>
    [Column("alloc")]
    public required string Code { get; set; }

    /// <summary>
    /// VARCHAR(30)
    /// </summary>
    [Column("des")]
    public string? Description { get; set; }

    /// <summary>
    /// CHAR(1)
    /// </summary>
    [Column("head")]
    public string? Header { get; set; }

    /// <summary>
    /// CHAR(3)
    /// </summary>
    [Column("seq")]
    public string? Sequence { get; set; }

    /// <summary>
    /// CHAR(1)
    /// </summary>
    [Column("usage_control_200")]
    public string? UsageControl200 { get; set; }

    /// <summary>
    /// CHAR(4)
    /// </summary>
    [Column("alloc_pl")]
    public string? AllocationPl { get; set; }

    /// <summary>
    /// CHAR(1)
    /// </summary>
    [Column("glreport")]
    public string? GlReport { get; set; }

    /// <summary>
    /// VARCHAR(10)
    /// </summary>
    [Column("a_export")]
    public string? AExport { get; set; }

    /// <summary>
    /// VARCHAR(10)
    /// </summary>
    [Column("b_export")]
    public string? BExport { get; set; }

    /// <summary>
    /// VARCHAR(20)
    /// </summary>
    [Column("ifrs_account")]
    public string? IfrsAccount { get; set; }

    /// <summary>
    /// CHAR(20)
    /// </summary>
    [Column("acc_num")]
    public string? AccountNumber { get; set; }

    /// <summary>
    /// Configures the entity model builder for this contract type.
    /// </summary>
    /// <param name="modelBuilder">The EF Core model builder.</param>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // Single-column key on the four-character code; Description and the other attributes are
        // optional and may be null.
        _ = modelBuilder.Entity<MasterAllocation>(entity =>
        {
            // ── Table mapping ──────────────────────────────────────────────
            _ = entity.ToTable("allocs_m");

            // ── Primary key ────────────────────────────────────────────────
            _ = entity.HasKey(e => e.Code);

            // ── Column mappings ────────────────────────────────────────────
            // alloc                  CHAR(4)
            _ = entity.Property(e => e.Code)
                .HasColumnName("alloc")
                .HasMaxLength(4);

            // des                    VARCHAR(30)
            _ = entity.Property(e => e.Description)
                .HasColumnName("des")
                .HasMaxLength(30);

            // head                   CHAR(1)
            _ = entity.Property(e => e.Header)
                .HasColumnName("head")
                .HasMaxLength(1);

            // seq                    CHAR(3)
            _ = entity.Property(e => e.Sequence)
                .HasColumnName("seq")
                .HasMaxLength(3);

            // usage_control_200      CHAR(1)
            _ = entity.Property(e => e.UsageControl200)
                .HasColumnName("usage_control_200")
                .HasMaxLength(1);

            // alloc_pl               CHAR(4)
            _ = entity.Property(e => e.AllocationPl)
                .HasColumnName("alloc_pl")
                .HasMaxLength(4);

            // glreport               CHAR(1)
            _ = entity.Property(e => e.GlReport)
                .HasColumnName("glreport")
                .HasMaxLength(1);

            // a_export               VARCHAR(10)
            _ = entity.Property(e => e.AExport)
                .HasColumnName("a_export")
                .HasMaxLength(10);

            // b_export               VARCHAR(10)
            _ = entity.Property(e => e.BExport)
                .HasColumnName("b_export")
                .HasMaxLength(10);

            // ifrs_account           VARCHAR(20)
            _ = entity.Property(e => e.IfrsAccount)
                .HasColumnName("ifrs_account")
                .HasMaxLength(20);

            // acc_num                CHAR(20)
            _ = entity.Property(e => e.AccountNumber)
                .HasColumnName("acc_num")
                .HasMaxLength(20);
        });
    }
}

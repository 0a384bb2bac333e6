using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Represents cash flow curve percentages for payment schedule analysis.
/// Maps to the CFCURVE table.
/// </summary>
[Table("cfcurve")]
public class CashFlowCurve
{
    /// <summary>
    /// Gets or sets the curve type identifier.
    /// </summary>
    [Column("curve")]
    public required string CurveType { get; set; }

    /// <summary>
    /// Gets or sets the curve description.
    /// </summary>
    [Column("des")]
    public string? Description { get; set; }

    /// <summary>
    /// Gets or sets the percentage at day 0 (project start).
    /// </summary>
    [Column("day0")]
    public decimal Day0 { get; set; }

    /// <summary>
    /// Gets or sets the percentage at 10% progress.
    /// </summary>
    [Column("perc10")]
    public decimal Percentage10 { get; set; }

    /// <summary>
    /// Gets or sets the percentage at 20% progress.
    /// </summary>
    [Column("perc20")]
    public decimal Percentage20 { get; set; }

    /// <summary>
    /// Gets or sets the percentage at 30% progress.
    /// </summary>
    [Column("perc30")]
    public decimal Percentage30 { get; set; }

    /// <summary>
    /// Gets or sets the percentage at 40% progress.
    /// </summary>
    [Column("perc40")]
    public decimal Percentage40 { get; set; }

    /// <summary>
    /// Gets or sets the percentage at 50% progress.
    /// </summary>
    [Column("perc50")]
    public decimal Percentage50 { get; set; }

    /// <summary>
    /// Gets or sets the percentage at 60% progress.
    /// </summary>
    [Column("perc60")]
    public decimal Percentage60 { get; set; }

    /// <summary>
    /// Gets or sets the percentage at 70% progress.
    /// </summary>
    [Column("perc70")]
    public decimal Percentage70 { get; set; }

    /// <summary>
    /// Gets or sets the percentage at 80% progress.
    /// </summary>
    [Column("perc80")]
    public decimal Percentage80 { get; set; }

    /// <summary>
    /// Gets or sets the percentage at 90% progress.
    /// </summary>
    [Column("perc90")]
    public decimal Percentage90 { get; set; }

    /// <summary>
    /// Gets or sets the percentage at 100% completion.
    /// </summary>
    [Column("perc100")]
    public decimal Percentage100 { get; set; }

    /// <summary>
    /// Configures the Entity Framework Core model for the CFCURVE table.
    /// </summary>
    /// <param name="modelBuilder">The EF Core model builder.</param>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // The curve code is both the key and a one-character column, so each distinct single
        // character can identify only one curve. Adding a curve with an existing code conflicts
        // with the row already stored.
        modelBuilder.Entity<CashFlowCurve>(entity =>
        {
            // Table mapping
            entity.ToTable("cfcurve");

            // Primary key
            entity.HasKey(e => e.CurveType);

            // Text columns
            entity.Property(e => e.CurveType)
                .HasColumnName("curve")
                .HasMaxLength(1);

            // Description is the only nullable column in this table. All other columns map to
            // non-nullable C# types, so they are always written with a value.
            entity.Property(e => e.Description)
                .HasColumnName("des")
                .HasMaxLength(30);

            // Numeric columns with proper types (NUMERIC(3,2) = 0.00-9.99)
            entity.Property(e => e.Day0)
                .HasColumnName("day0")
                .HasColumnType("numeric(3,2)");

            // Every progress point uses the same numeric(3,2) type as day0, so each point allows
            // at most one integer digit. A value of 10.00 or more overflows and the write fails.
            // PostgreSQL rounds extra decimals, so 0.125 is stored as 0.13.
            entity.Property(e => e.Percentage10)
                .HasColumnName("perc10")
                .HasColumnType("numeric(3,2)");

            entity.Property(e => e.Percentage20)
                .HasColumnName("perc20")
                .HasColumnType("numeric(3,2)");

            entity.Property(e => e.Percentage30)
                .HasColumnName("perc30")
                .HasColumnType("numeric(3,2)");

            entity.Property(e => e.Percentage40)
                .HasColumnName("perc40")
                .HasColumnType("numeric(3,2)");

            entity.Property(e => e.Percentage50)
                .HasColumnName("perc50")
                .HasColumnType("numeric(3,2)");

            entity.Property(e => e.Percentage60)
                .HasColumnName("perc60")
                .HasColumnType("numeric(3,2)");

            entity.Property(e => e.Percentage70)
                .HasColumnName("perc70")
                .HasColumnType("numeric(3,2)");

            entity.Property(e => e.Percentage80)
                .HasColumnName("perc80")
                .HasColumnType("numeric(3,2)");

            entity.Property(e => e.Percentage90)
                .HasColumnName("perc90")
                .HasColumnType("numeric(3,2)");

            // Each point holds a cumulative figure, so this column is the curve's value at full
            // completion. Nothing in this mapping checks that the points rise from day0 to perc100
            // or that they end at a particular total.
            entity.Property(e => e.Percentage100)
                .HasColumnName("perc100")
                .HasColumnType("numeric(3,2)");
        });
    }
}

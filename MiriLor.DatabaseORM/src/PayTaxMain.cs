/*
 * Maps rows of paytaxmain, keyed by start date, scale and cutoff together, with two four-decimal
 * values per row. ConfigureModelBuilder sets the key and column types and converts the start date
 * so it is marked UTC in both directions.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("paytaxmain")]
public class PayTaxMain
{
    [Column("start_date")]
    public required DateTime StartDate { get; set; }
    [Column("scale")]
    public required string Scale { get; set; }
    /// <summary>
    /// Cutoff is part of the key, so rows may share a start date and scale as long as their cutoffs
    /// differ.
    /// </summary>
    [Column("cutoff")]
    public required long Cutoff { get; set; }
    /// <summary>
    /// A and B are not required, so a new row that never sets them is saved with 0, not null.
    /// </summary>
    [Column("a")]
    public decimal ParameterA { get; set; }
    [Column("b")]
    public decimal ParameterB { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PayTaxMain>(entity =>
        {
            entity.ToTable("paytaxmain");

            entity.HasKey(e => new
            {
                e.StartDate,
                e.Scale,
                e.Cutoff
            });

            // A Local or Unspecified DateTime is marked UTC before saving without shifting its
            // value, so the stored day is the calendar day that was given. Values read back are
            // marked UTC.
            entity.Property(e => e.StartDate)
                .HasColumnName("start_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v, DateTimeKind.Utc),
                    v => DateTime.SpecifyKind(v, DateTimeKind.Utc));
            entity.Property(e => e.Scale)
                .HasColumnName("scale")
                .HasMaxLength(3);
            // numeric(10,0) holds only whole numbers of up to ten digits, well inside the range of
            // long.
            entity.Property(e => e.Cutoff)
                .HasColumnName("cutoff")
                .HasColumnType("numeric(10,0)");
            // Four decimal places: 12.5 is held as 12.5000.
            entity.Property(e => e.ParameterA)
                .HasColumnName("a")
                .HasColumnType("numeric(20,4)");
            entity.Property(e => e.ParameterB)
                .HasColumnName("b")
                .HasColumnType("numeric(20,4)");        });
    }
}

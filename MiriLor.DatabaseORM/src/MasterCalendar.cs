using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using MiriLor.Definition;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Master reference table for calendar dates.
/// Maps to the PostgreSQL table <c>calendar_m</c>.
/// </summary>
[Table("calendar_m")]
public class MasterCalendar
{
    /// <summary>Maps to PostgreSQL column <c>sch_cal_451</c>, CHAR(3).</summary>
    [Column("sch_cal_451")]
    public required string ScheduleCalendar451 { get; set; }

    /// <summary>Maps to PostgreSQL column <c>daynum_m</c>, NUMERIC(6).</summary>
    [Column("daynum_m")]
    public required int DayNumberM { get; set; }

    /// <summary>Maps to PostgreSQL column <c>non_working_455</c>, CHAR(2).</summary>
    [Column("non_working_455")]
    public string NonWorking455 { get; set; } = string.Empty;

    /// <summary>Maps to PostgreSQL column <c>daycount</c>, NUMERIC(6).</summary>
    [Column("daycount")]
    public int DayCount { get; set; }

    /// <summary>Maps to PostgreSQL column <c>date_m</c>, DATE.</summary>
    [Column("date_m")]
    public DateTime DateM { get; set; }

    /// <summary>Configures the entity model builder for this contract type.</summary>
    /// <param name="modelBuilder">The EF Core model builder.</param>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // Calendar rows are unique per schedule calendar and day number, so one date table holds
        // several calendars side by side.
        _ = modelBuilder.Entity<MasterCalendar>(entity =>
        {
            _ = entity.ToTable("calendar_m");
            // Both key parts are required, and DayNumberM must be set even when it is 0.
            _ = entity.HasKey(e => new { e.ScheduleCalendar451, e.DayNumberM });

            _ = entity.Property(e => e.ScheduleCalendar451)
                .HasColumnName("sch_cal_451")
                .HasMaxLength(3);

            // numeric(6,0) holds at most 999999, well inside the int range used in C#.
            _ = entity.Property(e => e.DayNumberM)
                .HasColumnName("daynum_m")
                .HasColumnType("numeric(6, 0)");

            _ = entity.Property(e => e.DayCount)
                .HasColumnName("daycount")
                .HasColumnType("numeric(6, 0)");

            // The date column stores no time or zone. Writes keep the date as given, marked
            // Unspecified without converting it, and reads are tagged Local.
            _ = entity.Property(e => e.DateM)
                .HasColumnName("date_m")
                .HasColumnType("date")
                .HasConversion(
                    v => DateTime.SpecifyKind(v, DateTimeKind.Unspecified),
                    v => DateTime.SpecifyKind(v, DateTimeKind.Local));

            // Defaults to an empty string rather than null, so new rows write an empty flag unless
            // one is set.
            _ = entity.Property(e => e.NonWorking455)
                .HasColumnName("non_working_455")
                .HasMaxLength(2);
        });
    }
}

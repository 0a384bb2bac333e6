/*
 * Maps the calendar table to Calendar entities for Entity Framework Core, one row per day number
 * within a schedule calendar code, with keys, column types and a UTC-marking date converter set in
 * ConfigureModelBuilder.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("calendar")]
public class Calendar
{
    [Column("sch_cal_451")]
    public string ScheduleCalendar451 { get; set; } = string.Empty;

    [Column("daynum_m")]
    public int DayNumberM { get; set; }

    [Column("daycount")]
    public int DayCount { get; set; }

    [Column("date_m")]
    public DateTime DateM { get; set; }

    [Column("non_working_455")]
    public string NonWorking455 { get; set; } = string.Empty;

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Calendar>(entity =>
        {
            entity.ToTable("calendar");

            // A day number is unique only within one schedule calendar, so the same number can
            // appear under several calendar codes.
            entity.HasKey(e => new { e.ScheduleCalendar451, e.DayNumberM });

            entity.Property(e => e.ScheduleCalendar451)
                .HasColumnName("sch_cal_451")
                .HasMaxLength(3);

            // Both counters are numeric(6,0), whole numbers up to 999999 in size, mapped to int.
            entity.Property(e => e.DayNumberM)
                .HasColumnName("daynum_m")
                .HasColumnType("numeric(6, 0)");

            entity.Property(e => e.DayCount)
                .HasColumnName("daycount")
                .HasColumnType("numeric(6, 0)");

            // Non-UTC values are marked UTC without shifting before storage and read back marked
            // UTC; only the date part is kept, so the stored date is the calendar date given.
            entity.Property(e => e.DateM)
                .HasColumnName("date_m")
                .HasColumnType("date")
                .HasConversion(
                    v => v.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v, DateTimeKind.Utc),
                    v => DateTime.SpecifyKind(v, DateTimeKind.Utc));

            // Up to two characters; the string.Empty defaults mean a new row sends empty strings,
            // not nulls, unless set.
            entity.Property(e => e.NonWorking455)
                .HasColumnName("non_working_455")
                .HasMaxLength(2);
        });
    }
}

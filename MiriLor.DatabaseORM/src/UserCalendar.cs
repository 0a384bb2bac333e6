/*
 * Maps the calendar_u table, one row per schedule calendar code and day number, with a day count,
 * a date and a non-working flag. ConfigureModelBuilder sets the composite key, numeric types and a
 * date conversion.
 */
namespace MiriLor.DatabaseORM.Objects.Contract;

using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

[Table("calendar_u")]
public class UserCalendar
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
        modelBuilder.Entity<UserCalendar>(entity =>
        {
            entity.ToTable("calendar_u");
            // Each day number may appear once per three-character calendar code. Both key parts
            // default to an empty string and zero on a new instance, so two unset instances would
            // share a key and must be filled before saving.
            entity.HasKey(e => new { e.ScheduleCalendar451, e.DayNumberM });
            entity.Property(e => e.ScheduleCalendar451).HasColumnName("sch_cal_451").HasMaxLength(3);
            // numeric(6,0) limits DayNumberM and DayCount to six digits, up to 999999.
            entity.Property(e => e.DayNumberM).HasColumnName("daynum_m").HasColumnType("numeric(6,0)");
            entity.Property(e => e.DayCount).HasColumnName("daycount").HasColumnType("numeric(6,0)");
            // The value keeps its own calendar date; only its kind is marked UTC before it is cut
            // to a date. Values read back are marked UTC at midnight.
            entity.Property(e => e.DateM)
                .HasColumnName("date_m")
                .HasColumnType("date")
                .HasConversion(
                    v => DateTime.SpecifyKind(v, DateTimeKind.Utc),
                    v => DateTime.SpecifyKind(v, DateTimeKind.Utc));
            entity.Property(e => e.NonWorking455).HasColumnName("non_working_455").HasMaxLength(2);
        });
    }
}

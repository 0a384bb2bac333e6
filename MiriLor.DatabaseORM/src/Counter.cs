using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract {
    /// <summary>
    /// Named counters; the value is held as text of up to 9 characters, so any numeric increment
    /// and padding is done by callers.
    /// </summary>
    [Table("counters")]
    public class Counter {
        [Column("counter_id")]
        public string CounterId { get; set; } = string.Empty;
        [Column("counter_value")]
        public string CounterValue { get; set; } = string.Empty;
        [Column("counter_date")]
        public DateTime? CounterDate { get; set; }
        /// <summary>
        /// Must be called from OnModelCreating so the string key and column limits apply.
        /// </summary>
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder) {
            modelBuilder.Entity<Counter>(entity => {
                entity.ToTable("counters");
                entity.HasKey(e => e.CounterId);
                entity.Property(e => e.CounterId)
                    .HasColumnName("counter_id")
                    .HasMaxLength(20);
                entity.Property(e => e.CounterValue)
                    .HasColumnName("counter_value")
                    .HasMaxLength(9);
                // Date-only column with the same UTC handling as the controlled object dates, so a
                // local time near midnight keeps its calendar day.
                entity.Property(e => e.CounterDate)
                    .HasColumnName("counter_date")
                    .HasColumnType("date")
                    .HasConversion(
                        v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null, // DateTime → Npgsql: always store as UTC
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : v            // Npgsql → DateTime: always read as UTC
                    );
            });
        }
    }
}

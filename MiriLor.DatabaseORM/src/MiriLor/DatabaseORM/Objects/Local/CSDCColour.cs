/*
 * Maps the CSDCColour table to an entity keyed by a one-character list indicator and a low and
 * high limit, all stored as text, with optional legend and designation text. ConfigureModelBuilder
 * registers the table, key, column names and lengths on the ModelBuilder it is given.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Local {
    // lists
    [Table("CSDCColour")]
    public class CSDCColour {
        [Column("List_Ind")]
        public string ListInd { get; set; } = string.Empty;
        [Column("Low_Limit")]
        public string LowLimit { get; set; } = string.Empty;
        [Column("High_Limit")]
        public string HighLimit { get; set; } = string.Empty;
        [Column("Legend")]
        public string? Legend { get; set; }
        [Column("Designation")]
        public string? Designation { get; set; }
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder) {
            modelBuilder.Entity<CSDCColour>(entity => {
                entity.ToTable("CSDCColour");
                // The key makes each indicator and limit pair unique, but ranges that overlap
                // without matching exactly are still allowed.
                entity.HasKey(e => new {
                    e.ListInd,
                    e.LowLimit,
                    e.HighLimit
                });

                entity.ToTable("CSDCColour");

                entity.Property(e => e.ListInd)
                    .HasColumnName("List_Ind")
                    .HasMaxLength(1)
                    .IsFixedLength();
                // Both limits are text of up to 10 characters, so ordering or range tests on them
                // compare characters, not numbers.
                entity.Property(e => e.LowLimit)
                    .HasColumnName("Low_Limit")
                    .HasMaxLength(10);
                entity.Property(e => e.HighLimit)
                    .HasColumnName("High_Limit")
                    .HasMaxLength(10);
                entity.Property(e => e.Legend)
                    .HasColumnName("Legend")
                    .HasMaxLength(50);
                entity.Property(e => e.Designation)
                    .HasColumnName("Designation")
                    .HasMaxLength(60);
                // ListInd is configured a second time here; the conversion passes the string
                // through unchanged, and the length and fixed-length settings above still apply.
                entity.Property(e => e.ListInd)
                    .HasColumnName("List_Ind")
                    .HasConversion(
                        v => v.ToString(),
                        v => v
                    );
            });
        }
    }
}

/*
 * Maps rows of the mxincrement table for Entity Framework Core as three strings that together
 * identify a row, plus a whole-number decimal. ConfigureModelBuilder repeats the attribute names
 * and adds the key, lengths and numeric type.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    [Table("mxincrement")]
    public class MxIncrement
    {
        [Column("mx_db_seq")]
        public required string MxDbSequence { get; set; }

        [Column("mxdatabase")]
        public required string MxDatabase { get; set; }

        [Column("ctl")]
        public required string Control { get; set; }

        [Column("increment")]
        public decimal Increment { get; set; }

        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<MxIncrement>(entity =>
            {
                entity.ToTable("mxincrement");
                // Rows may share any one or two of these three values, but never all three.
                entity.HasKey(e => new { e.MxDbSequence, e.MxDatabase, e.Control });

                entity.Property(e => e.MxDbSequence).HasColumnName("mx_db_seq").HasMaxLength(2);
                entity.Property(e => e.MxDatabase).HasColumnName("mxdatabase").HasMaxLength(6);
                entity.Property(e => e.Control).HasColumnName("ctl").HasMaxLength(20);
                
                // numeric(7, 0) holds whole numbers of up to seven digits, so 9999999 fits and
                // 12.5 keeps no fraction.
                entity.Property(e => e.Increment)
                    .HasColumnName("increment")
                    .HasColumnType("numeric(7, 0)");
            });
        }
    }
}

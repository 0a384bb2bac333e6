/*
 * Maps each row of the elemas table to an ElementMaster keyed by allocation, package and element
 * code together; ConfigureModelBuilder supplies that composite key and the column lengths, and
 * must be applied to the context's ModelBuilder for them to take effect.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    [Table("elemas")]
    public class ElementMaster
    {
        [Column("alloc")]
        public required string Allocation { get; set; }
        [Column("package")]
        public required string Package { get; set; }
        [Column("elem")]
        public required string Element { get; set; }
        [Column("des")]
        public string? Description { get; set; }
        [Column("usage_control_200")]
        public string? UsageControl200 { get; set; }

        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<ElementMaster>(entity =>
            {
                entity.ToTable("elemas");
                // The allocation and package parts use the same column names and lengths as the
                // doclink key, 4 and 1 characters, with a 3-character element code added.
                entity.HasKey(e => new { e.Allocation, e.Package, e.Element });

                entity.Property(e => e.Allocation).HasColumnName("alloc").HasMaxLength(4);
                entity.Property(e => e.Package).HasColumnName("package").HasMaxLength(1);
                entity.Property(e => e.Element).HasColumnName("elem").HasMaxLength(3);
                entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(30);
                entity.Property(e => e.UsageControl200).HasColumnName("usage_control_200").HasMaxLength(1);
            });
        }
    }
}

/*
 * Maps the unspsc_segment table, keyed by a two-character segment code, to an entity whose
 * required properties must be set when it is created, and ConfigureModelBuilder applies the key
 * and limits.
 */
namespace MiriLor.DatabaseORM.Objects.Contract;

using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

[Table("unspsc_segment")]
public class UnspscSegment
{
    [Column("segment")]
    public required string Segment { get; set; }

    [Column("des")]
    public required string Description { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<UnspscSegment>(entity =>
        {
            entity.HasKey(e => e.Segment);
            entity.Property(e => e.Segment).HasColumnName("segment").HasMaxLength(2).IsRequired();
            // The C# name Description maps to the des column.
            entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(128).IsRequired();
        });
    }
}

using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the gpc_segment table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("gpc_segment")]
public class GpcSegment
{
    [Column("segment")]
    public required string Segment { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<GpcSegment>(entity =>
        {
            entity.ToTable("gpc_segment");
            entity.HasKey(e => e.Segment);
        });
    }
}

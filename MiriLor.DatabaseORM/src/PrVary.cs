using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the prvary table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("prvary")]
public class PrVary
{
    [Column("proj")]
    public required string ProjectCode { get; set; }

    [Column("seq")]
    public required int Sequence { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PrVary>(entity =>
        {
            entity.ToTable("prvary");
            entity.HasKey(e => new { e.ProjectCode, e.Sequence });
        });
    }
}

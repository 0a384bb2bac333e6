using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the stages table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("stages")]
public class Stage
{
    [Column("stage")]
    public required string StageId { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Stage>(entity =>
        {
            entity.ToTable("stages");
            entity.HasKey(e => e.StageId);
        });
    }
}

using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the stages_m table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("stages_m")]
public class MasterStage
{
    [Column("stage")]
    public required string StageId { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<MasterStage>(entity =>
        {
            entity.ToTable("stages_m");
            entity.HasKey(e => e.StageId);
        });
    }
}

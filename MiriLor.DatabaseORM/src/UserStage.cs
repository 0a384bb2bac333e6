using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the stages_u table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("stages_u")]
public class UserStage
{
    [Column("stage")]
    public required string StageId { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<UserStage>(entity =>
        {
            entity.ToTable("stages_u");
            entity.HasKey(e => e.StageId);
        });
    }
}

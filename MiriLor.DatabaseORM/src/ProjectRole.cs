using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the projroles table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("projroles")]
public class ProjectRole
{
    [Column("proj")]
    public required string ProjectCode { get; set; }

    [Column("role")]
    public required string Role { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<ProjectRole>(entity =>
        {
            entity.ToTable("projroles");
            entity.HasKey(e => new { e.ProjectCode, e.Role });
        });
    }
}

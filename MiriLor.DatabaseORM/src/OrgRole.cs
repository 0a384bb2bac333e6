using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the orgroles table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("orgroles")]
public class OrgRole
{
    [Column("org")]
    public required string OrgId { get; set; }

    [Column("role")]
    public required string Role { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<OrgRole>(entity =>
        {
            entity.ToTable("orgroles");
            entity.HasKey(e => new { e.OrgId, e.Role });
        });
    }
}

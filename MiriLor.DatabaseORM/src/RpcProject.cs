using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the rpcproj table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("rpcproj")]
public class RpcProject
{
    [Column("rpc")]
    public required string RpcId { get; set; }

    [Column("proj")]
    public required string ProjectCode { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<RpcProject>(entity =>
        {
            entity.ToTable("rpcproj");
            entity.HasKey(e => new { e.RpcId, e.ProjectCode });
        });
    }
}

using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the rpcprogs table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("rpcprogs")]
public class RpcProgram
{
    [Column("rpc")]
    public required string RpcId { get; set; }

    [Column("prog")]
    public required string Program { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<RpcProgram>(entity =>
        {
            entity.ToTable("rpcprogs");
            entity.HasKey(e => new { e.RpcId, e.Program });
        });
    }
}

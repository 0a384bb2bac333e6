using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the rpcdefaults table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("rpcdefaults")]
public class RpcDefault
{
    [Column("rpc")]
    public required string RpcId { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<RpcDefault>(entity =>
        {
            entity.ToTable("rpcdefaults");
            entity.HasKey(e => e.RpcId);
        });
    }
}

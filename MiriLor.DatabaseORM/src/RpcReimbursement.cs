using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the rpcreimb table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("rpcreimb")]
public class RpcReimbursement
{
    [Column("rpc")]
    public required string RpcId { get; set; }

    [Column("seq")]
    public required int Sequence { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<RpcReimbursement>(entity =>
        {
            entity.ToTable("rpcreimb");
            entity.HasKey(e => new { e.RpcId, e.Sequence });
        });
    }
}

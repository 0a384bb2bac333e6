using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the payseqrpcrun table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("payseqrpcrun")]
public class PaySeqRpcRun
{
    [Column("rpc")]
    public required string RpcId { get; set; }

    [Column("payseq")]
    public required string PaySequence { get; set; }

    [Column("payrun")]
    public required int Payrun { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PaySeqRpcRun>(entity =>
        {
            entity.ToTable("payseqrpcrun");
            entity.HasKey(e => new { e.RpcId, e.PaySequence, e.Payrun });
        });
    }
}

using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the paystp2item table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("paystp2item")]
public class PayStp2Item
{
    [Column("rpc")]
    public required string RpcId { get; set; }

    [Column("payrun")]
    public required int Payrun { get; set; }

    [Column("seq")]
    public required int Sequence { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PayStp2Item>(entity =>
        {
            entity.ToTable("paystp2item");
            entity.HasKey(e => new { e.RpcId, e.Payrun, e.Sequence });
        });
    }
}

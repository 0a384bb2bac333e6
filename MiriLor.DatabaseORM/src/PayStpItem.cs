using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the paystpitem table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("paystpitem")]
public class PayStpItem
{
    [Column("rpc")]
    public required string RpcId { get; set; }

    [Column("payrun")]
    public required int Payrun { get; set; }

    [Column("seq")]
    public required int Sequence { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PayStpItem>(entity =>
        {
            entity.ToTable("paystpitem");
            entity.HasKey(e => new { e.RpcId, e.Payrun, e.Sequence });
        });
    }
}

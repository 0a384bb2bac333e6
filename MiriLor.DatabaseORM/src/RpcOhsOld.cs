using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the rpcohs_old table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("rpcohs_old")]
public class RpcOhsOld
{
    [Column("rpc")]
    public required string RpcId { get; set; }

    [Column("seq")]
    public required int Sequence { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<RpcOhsOld>(entity =>
        {
            entity.ToTable("rpcohs_old");
            entity.HasKey(e => new { e.RpcId, e.Sequence });
        });
    }
}

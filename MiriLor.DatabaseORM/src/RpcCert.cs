using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the rpccert table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("rpccert")]
public class RpcCert
{
    [Column("rpc")]
    public required string RpcId { get; set; }

    [Column("cert")]
    public required string Certificate { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<RpcCert>(entity =>
        {
            entity.ToTable("rpccert");
            entity.HasKey(e => new { e.RpcId, e.Certificate });
        });
    }
}

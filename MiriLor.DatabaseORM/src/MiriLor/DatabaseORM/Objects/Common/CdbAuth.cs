using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Common;

/// <summary>
/// Row of the cdb_auth table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("cdb_auth")]
public class CdbAuth
{
    [Column("rpc")]
    public required string RpcId { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<CdbAuth>(entity =>
        {
            entity.ToTable("cdb_auth");
            entity.HasKey(e => e.RpcId);
        });
    }
}

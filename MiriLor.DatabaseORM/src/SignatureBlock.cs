using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the sigblocks table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("sigblocks")]
public class SignatureBlock
{
    [Column("rpc")]
    public required string RpcId { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<SignatureBlock>(entity =>
        {
            entity.ToTable("sigblocks");
            entity.HasKey(e => e.RpcId);
        });
    }
}

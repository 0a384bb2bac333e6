using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Security access of one user (rpc) for one company and profit centre pair. Each character of
/// SecureAccess212 is the level (0-9) of the feature whose number is that character's index.
/// </summary>
[Table("rpcaccess")]
public class RpcAccess
{
    [Column("rpc")]
    public required string RpcId { get; set; }

    [Column("company")]
    public required string CompanyId { get; set; }

    [Column("pc")]
    public required string ProfitCentreId { get; set; }

    [Column("secure_access_212")]
    public string SecureAccess212 { get; set; } = string.Empty;

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<RpcAccess>(entity =>
        {
            entity.ToTable("rpcaccess");
            entity.HasKey(e => new { e.RpcId, e.CompanyId, e.ProfitCentreId });

            entity.Property(e => e.RpcId).HasColumnName("rpc").HasMaxLength(6);
            entity.Property(e => e.CompanyId).HasColumnName("company").HasMaxLength(1);
            entity.Property(e => e.ProfitCentreId).HasColumnName("pc").HasMaxLength(1);
            entity.Property(e => e.SecureAccess212).HasColumnName("secure_access_212");
        });
    }
}

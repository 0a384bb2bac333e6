using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the rpccoypc table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("rpccoypc")]
public class RpcCompanyProfitCentre
{
    [Column("rpc")]
    public required string RpcId { get; set; }

    [Column("company")]
    public required string CompanyId { get; set; }

    [Column("pc")]
    public required string ProfitCentreId { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<RpcCompanyProfitCentre>(entity =>
        {
            entity.ToTable("rpccoypc");
            entity.HasKey(e => new { e.RpcId, e.CompanyId, e.ProfitCentreId });
        });
    }
}

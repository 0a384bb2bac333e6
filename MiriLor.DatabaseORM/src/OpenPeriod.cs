using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the openperiods table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("openperiods")]
public class OpenPeriod
{
    [Column("company")]
    public required string CompanyId { get; set; }

    [Column("ledger")]
    public required string Ledger { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<OpenPeriod>(entity =>
        {
            entity.ToTable("openperiods");
            entity.HasKey(e => new { e.CompanyId, e.Ledger });
        });
    }
}

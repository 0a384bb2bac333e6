using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the trialb table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("trialb")]
public class Trialb
{
    [Column("company")]
    public required string CompanyId { get; set; }

    [Column("pc")]
    public required string ProfitCentreId { get; set; }

    [Column("gl")]
    public required string GlCode { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Trialb>(entity =>
        {
            entity.ToTable("trialb");
            entity.HasKey(e => new { e.CompanyId, e.ProfitCentreId, e.GlCode });
        });
    }
}

using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the scclaim table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("scclaim")]
public class SubcontractClaim
{
    [Column("ord")]
    public required string OrderNumber { get; set; }

    [Column("amend")]
    public required string Amendment { get; set; }

    [Column("ref")]
    public required string Reference { get; set; }

    [Column("claim")]
    public required int Claim { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<SubcontractClaim>(entity =>
        {
            entity.ToTable("scclaim");
            entity.HasKey(e => new { e.OrderNumber, e.Amendment, e.Reference, e.Claim });
        });
    }
}

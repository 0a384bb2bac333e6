using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the scclaimdetail table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("scclaimdetail")]
public class SubcontractClaimDetail
{
    [Column("ord")]
    public required string OrderNumber { get; set; }

    [Column("amend")]
    public required string Amendment { get; set; }

    [Column("ref")]
    public required string Reference { get; set; }

    [Column("claim")]
    public required int Claim { get; set; }

    [Column("seq")]
    public required int Sequence { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<SubcontractClaimDetail>(entity =>
        {
            entity.ToTable("scclaimdetail");
            entity.HasKey(e => new { e.OrderNumber, e.Amendment, e.Reference, e.Claim, e.Sequence });
        });
    }
}

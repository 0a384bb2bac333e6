using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the payseqs table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("payseqs")]
public class PaySequence
{
    [Column("payseq")]
    public required string Value { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PaySequence>(entity =>
        {
            entity.ToTable("payseqs");
            entity.HasKey(e => e.Value);
        });
    }
}

/*
 * Maps rows of the paytmove table, where each row pairs an inbound pay sequence code with an
 * outbound one. The static method registers the table, the two-column key and the column widths on
 * a model builder.
 */
namespace MiriLor.DatabaseORM.Objects.Contract;

using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

[Table("paytmove")]
public class PayTimeMovement
{
    [Column("payseq_in")]
    public string PaySequenceIn { get; set; } = string.Empty;

    [Column("payseq_out")]
    public string PaySequenceOut { get; set; } = string.Empty;

    [Column("dummy")]
    public string Dummy { get; set; } = null!;

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PayTimeMovement>(entity =>
        {
            entity.ToTable("paytmove");

            // The pair forms the key, so one inbound code can appear with several outbound codes,
            // but the same pair cannot be stored twice.
            entity.HasKey(e => new { e.PaySequenceIn, e.PaySequenceOut });

            entity.Property(e => e.PaySequenceIn).HasMaxLength(4).IsRequired();
            entity.Property(e => e.PaySequenceOut).HasMaxLength(4).IsRequired();
            entity.Property(e => e.Dummy).HasMaxLength(1);
        });
    }
}

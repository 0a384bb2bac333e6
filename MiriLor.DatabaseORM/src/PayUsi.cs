/*
 * Maps the payusi table to an entity keyed by its usi value alone. The static configuration method
 * gives the descriptive columns fixed maximum widths.
 */
namespace MiriLor.DatabaseORM.Objects.Contract;

using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

[Table("payusi")]
public class PayUsi
{
    [Column("usi")]
    public required string Usi { get; set; }

    [Column("des")]
    public string Description { get; set; } = null!;

    [Column("abn")]
    public string Abn { get; set; } = null!;

    [Column("spin")]
    public string Spin { get; set; } = null!;

    [Column("restriction_fl")]
    public string RestrictionFl { get; set; } = null!;

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PayUsi>(entity =>
        {
            entity.ToTable("payusi");

            // With a single-column key, two rows cannot share a usi value, and a context cannot
            // track two instances with the same value at once.
            entity.HasKey(e => e.Usi);

            // The fluent column names repeat the attributes. In EF Core, fluent settings take
            // precedence over attributes, so a column rename must be made here to have any effect.
            entity.Property(e => e.Usi).HasColumnName("usi").HasMaxLength(18);
            entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(100);
            entity.Property(e => e.Abn).HasColumnName("abn").HasMaxLength(11);
            entity.Property(e => e.Spin).HasColumnName("spin").HasMaxLength(20);
            entity.Property(e => e.RestrictionFl).HasColumnName("restriction_fl").HasMaxLength(1);
        });
    }
}

/*
 * Maps rows of paytaxoptions, where each pair of one-character codes in treatment_542 and
 * option_543 identifies a row with an optional nat_number and tax scale. ConfigureModelBuilder
 * makes that pair the key and sets the column lengths.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("paytaxoptions")]
public class PayTaxOption
{
    //  treatment_542 |          text           |           |          |      key
    //  option_543   |          text           |           |          |      key
    //  nat_number   |          text           |           |          |
    //  tax_scale    |          text           |           |          |
    [Column("treatment_542")]
    public required string Treatment542 { get; set; }
    [Column("option_543")]
   public required string Option543 { get; set; }
    [Column("nat_number")]
    public string? NatNumber { get; set; }
    [Column("tax_scale")]
    public string? TaxScale { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PayTaxOption>(entity =>
        {
            entity.ToTable("paytaxoptions");

            // Both codes together are the key, so the same treatment code may appear once per
            // option code.
            entity.HasKey(e => new
            {
                e.Treatment542,
                e.Option543
            });

            entity.Property(e => e.Treatment542)
                .HasColumnName("treatment_542")
                .HasMaxLength(1);
            entity.Property(e => e.Option543)
                .HasColumnName("option_543")
                .HasMaxLength(1);
            // TaxScale has the same three-character length as Scale in PayTaxMain and PayTaxOther,
            // but no relationship is configured, so EF Core doesn't check that a matching scale
            // exists.
            entity.Property(e => e.NatNumber)
                .HasColumnName("nat_number")
                .HasMaxLength(6);
            entity.Property(e => e.TaxScale)
                .HasColumnName("tax_scale")
                .HasMaxLength(3);        });
    }
}

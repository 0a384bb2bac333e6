/*
 * Maps the unspsc table to Unspsc objects for EF Core, with a product code as the key and a
 * description. Both are NOT NULL and are limited to 10 and 120 characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[ Table("unspsc") ]
public class Unspsc
{
    [ Column("product") ]
    public required string Product { get; set; }

    [ Column("des") ]
    public required string Description { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Unspsc>(entity =>
        {
            entity.HasKey(e => e.Product);

            entity.Property(e => e.Product)
                .HasColumnName("product")
                .IsRequired()
                .HasMaxLength(10);

            // Unlike the descriptions in the other entities, this one is required in both the C#
            // type and the column.
            entity.Property(e => e.Description)
                .HasColumnName("des")
                .IsRequired()
                .HasMaxLength(120);
        });
    }
}

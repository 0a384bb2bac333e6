/*
 * Maps the arbase table to an Entity Framework Core entity. Each row belongs to one Order, is
 * keyed by that order number plus a reference code, and carries a description, an amount and a
 * stage.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("arbase")]
public class ArBase
{
    [Column("ord")]
    public required string OrderNumber { get; set; }

    public virtual Order Order { get; set; } = null!;

    [Column("ref")]
    public required string Reference { get; set; }

    [Column("des")]
    public string? Description { get; set; }

    [Column("value")]
    public decimal Value { get; set; }

    [Column("stage")]
    public string? Stage { get; set; }

    #region Model Configuration
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<ArBase>(entity =>
        {
            entity.ToTable("arbase");
            // Because OrderNumber is part of the key, an order can have many rows, but only one
            // per Reference value, for example a single row with reference C.
            entity.HasKey(e => new { e.OrderNumber, e.Reference });

            entity.Property(e => e.OrderNumber)
                .HasColumnName("ord")
                .HasMaxLength(8);

            // Up to five characters. ReferenceTypes lists C, V and R as valid values, but this
            // mapping does not restrict the column to them.
            entity.Property(e => e.Reference)
                .HasColumnName("ref")
                .HasMaxLength(5);

            entity.Property(e => e.Description)
                .HasColumnName("des")
                .HasMaxLength(40);

            entity.Property(e => e.Value)
                .HasColumnName("value")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.Stage)
                .HasColumnName("stage")
                .HasMaxLength(4);

            // Has the same shape as the ApCreditReq link: many rows per Order matched on
            // Order.OrderNumber, no back-collection, and deletes not cascaded.
            entity.HasOne<Order>(d => d.Order)
                .WithMany()
                .HasForeignKey(d => d.OrderNumber)
                .HasPrincipalKey(p => p.OrderNumber)
                .OnDelete(DeleteBehavior.NoAction);
        });
    }
    #endregion
}

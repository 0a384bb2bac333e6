using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// ArLine (ARLINE) - Accounts Receivable detail lines
/// </summary>
[Table("arline")]
public class ArLine
{
    /// <summary>
    /// Order number - links to ORDERS
    /// </summary>
    [Column("ord")]
    public required string OrderNumber { get; set; }

    /// <summary>
    /// Navigation property to Order
    /// </summary>
    public virtual Order? Order { get; set; }

    /// <summary>
    /// Reference type: C=Claim, V=Vary, R=Risk
    /// </summary>
    [Column("ref_type")]
    [StringLength(1)]
    [RegularExpression("^[CVR]$", ErrorMessage = "Reference type must be C (Claim), V (Vary), or R (Risk)")]
    public required string ReferenceType { get; set; }

    /// <summary>
    /// Reference number
    /// </summary>
    [Column("ref")]
    public required string Reference { get; set; }

    /// <summary>
    /// Amount claimed
    /// </summary>
    [Column("claimed")]
    public decimal Claimed { get; set; }

    /// <summary>
    /// Amount previously claimed
    /// </summary>
    [Column("prev_claimed")]
    public decimal PreviousClaimed { get; set; }

    /// <summary>
    /// Configure ArLine entity in DbContext
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<ArLine>(entity =>
        {
            entity.ToTable("arline");

            // Composite key: a line is unique per order, reference type and reference, so one
            // order can hold several lines of each type. Inserting a second line with the same
            // three values fails as a duplicate key.
            entity.HasKey(e => new { e.OrderNumber, e.ReferenceType, e.Reference });

            entity.Property(e => e.OrderNumber).HasColumnName("ord").HasMaxLength(8);
            // Length 1 matches the single letter allowed by the validation attribute.
            entity.Property(e => e.ReferenceType).HasColumnName("ref_type").HasMaxLength(1);
            entity.Property(e => e.Reference).HasColumnName("ref").HasMaxLength(9);
            // numeric(20,2) keeps two decimal places, so a value such as 10.005 is rounded on
            // save.
            entity.Property(e => e.Claimed).HasColumnName("claimed").HasColumnType("numeric(20,2)");
            entity.Property(e => e.PreviousClaimed).HasColumnName("prev_claimed").HasColumnType("numeric(20,2)");

            // The principal key is Order.OrderNumber, so every OrderNumber here must match an
            // existing order. NoAction leaves the decision on deleting an order with lines to the
            // database.
            entity.HasOne(d => d.Order)
                .WithMany()
                .HasForeignKey(d => d.OrderNumber)
                .HasPrincipalKey(ord => ord.OrderNumber)
                .OnDelete(DeleteBehavior.NoAction);
        });
    }
}

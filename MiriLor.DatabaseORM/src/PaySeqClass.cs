using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Paysequence/Payclass cross reference data (MSC_CON_PAYSEQCLASS).
/// The data in this source file provides the gentran solution with the classes it should use for each payrule. The programme selects a class from this file using the payclass and payseq of the gentran payrule.
/// </summary>
[Table("payseqclass")]
public class PaySeqClass
{
    /// <summary>
    /// Enumerated field - describes the class of the pay rule
    /// </summary>
    [Column("class_508")]
    public string? Class508 { get; set; }

    /// <summary>
    /// Code for the type of wage or salary rule to be calculated for the employee.
    /// </summary>
    [Column("payseq")]
    public string? Payseq { get; set; }

    [Column("dummy")]
    public string? Dummy { get; set; }

    /// <summary>
    /// Registers the cross reference mapping. Both key parts are nullable strings, so rows need
    /// non-null values for class and payseq to be tracked.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PaySeqClass>(entity =>
        {
            entity.ToTable("payseqclass");

            // Class and payseq together are unique; the same payseq may appear under several
            // classes.
            entity.HasKey(e => new { e.Class508, e.Payseq });

            entity.Property(e => e.Class508)
                .HasColumnName("class_508")
                .HasMaxLength(6);

            entity.Property(e => e.Payseq)
                .HasColumnName("payseq")
                .HasMaxLength(4);

            // A one-character column with no key role; it carries no value the mapping depends on.
            entity.Property(e => e.Dummy)
                .HasColumnName("dummy")
                .HasMaxLength(1);
        });
    }
}

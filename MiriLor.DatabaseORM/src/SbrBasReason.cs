/*
 * Maps the sbrbasreason table to an EF Core entity keyed on sequence and reason, with an optional
 * target sequence and description.
 */
using System.ComponentModel.DataAnnotations.Schema;

using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("sbrbasreason")]
public class SbrBasReason
{
    [Column("seq_of")]
    public required string SequenceOf { get; set; }
    
    [Column("seq_to")]
    public string? SequenceTo { get; set; }

    [Column("reason")]
    public required string Reason { get; set; }

    [Column("sbr_desc")]
    public string? SbrDescription { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<SbrBasReason>(entity =>
        {
            // A sequence may carry several reasons, but each SequenceOf and Reason pair is stored
            // only once.
            entity.HasKey(e => new { e.SequenceOf, e.Reason });

            // Both sequence columns use the same four-character limit as Seq in SbrBasDataDesc.
            entity.Property(e => e.SequenceOf).HasColumnName("seq_of").HasMaxLength(4);
            entity.Property(e => e.SequenceTo).HasColumnName("seq_to").HasMaxLength(4);
            entity.Property(e => e.Reason).HasColumnName("reason").HasMaxLength(1024);
            entity.Property(e => e.SbrDescription).HasColumnName("sbr_desc").HasMaxLength(1024);
        });
    }
}

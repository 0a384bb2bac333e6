/*
 * Maps the help_lookup_tpl table for Entity Framework Core with the same columns, key, lengths and
 * numeric type as HelpLookup. This lets template rows and help rows be read and written through
 * the same property names. The settings in ConfigureModelBuilder apply only to the ModelBuilder a
 * caller passes in.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("help_lookup_tpl")]
public class HelpLookupTemplate
{
    [Column("program_field")]
    public required string ProgramField { get; set; }

    /// <summary>
    /// Sequence is not marked required, unlike ProgramField, so an object built without it keeps 0,
    /// and 0 then becomes half of its key.
    /// </summary>
    [Column("seq")]
    public int Sequence { get; set; }

    [Column("des")]
    public string? Description { get; set; }

    [Column("filename")]
    public string? Filename { get; set; }

    [Column("location")]
    public string? Location { get; set; }

    [Column("bubble")]
    public string? Bubble { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<HelpLookupTemplate>(entity =>
        {
            entity.ToTable("help_lookup_tpl");

            // Two template rows may share a ProgramField only if their Sequence values differ.
            entity.HasKey(e => new { e.ProgramField, e.Sequence });

            entity.Property(e => e.ProgramField).HasColumnName("program_field").HasMaxLength(25);
            entity.Property(e => e.Sequence).HasColumnName("seq").HasColumnType("numeric(2, 0)");
            entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(100);
            entity.Property(e => e.Filename).HasColumnName("filename").HasMaxLength(40);
            entity.Property(e => e.Location).HasColumnName("location").HasMaxLength(2);
            entity.Property(e => e.Bubble).HasColumnName("bubble").HasMaxLength(250);
        });
    }
}

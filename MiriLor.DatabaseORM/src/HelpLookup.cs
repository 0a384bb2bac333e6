/*
 * Maps rows of the help_lookup table to HelpLookup objects for Entity Framework Core, once through
 * column attributes and again in ConfigureModelBuilder. ConfigureModelBuilder repeats the same
 * table and column names and adds the key, the text lengths and a numeric type. Those fluent
 * settings take effect only when a caller passes in the ModelBuilder of a context.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("help_lookup")]
public class HelpLookup
{
    [Column("program_field")]
    public required string ProgramField { get; set; }

    [Column("seq")]
    public required int Sequence { get; set; }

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
        modelBuilder.Entity<HelpLookup>(entity =>
        {
            entity.ToTable("help_lookup");

            // A row is found by the pair ProgramField and Sequence, so one ProgramField can own
            // several rows, each with a different Sequence.
            entity.HasKey(e => new { e.ProgramField, e.Sequence });

            entity.Property(e => e.ProgramField).HasColumnName("program_field").HasMaxLength(25);
            // numeric(2, 0) stores whole numbers of at most two digits, so the column holds -99 to
            // 99 even though the property is an int.
            entity.Property(e => e.Sequence).HasColumnName("seq").HasColumnType("numeric(2, 0)");
            entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(100);
            entity.Property(e => e.Filename).HasColumnName("filename").HasMaxLength(40);
            entity.Property(e => e.Location).HasColumnName("location").HasMaxLength(2);
            entity.Property(e => e.Bubble).HasColumnName("bubble").HasMaxLength(250);
        });
    }
}

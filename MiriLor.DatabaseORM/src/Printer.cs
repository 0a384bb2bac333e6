/*
 * Maps rows of the printers table to Printer objects for Entity Framework Core, keyed by a numeric
 * printer number. Column names are given both in attributes and in ConfigureModelBuilder, whose
 * fluent settings take precedence. Every int field is stored in a fixed-precision numeric column
 * rather than an integer one, so the column type, not the C# int range, limits the values.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("printers")]
public class Printer
{
    [Column("printer")]
    public required int PrinterId { get; set; }              // $PRINTER (numeric 3, PK)

    [Column("des")]
    public string? Description { get; set; }                 // $DES (char 40, nullable)

    [Column("form_type_216")]
    public string? FormType216 { get; set; }                 // $FORM_TYPE_216 (char 6, nullable)

    [Column("cups_queue")]
    public string? CupsQueue { get; set; }                   // $CUPS_QUEUE (char 200, nullable)

    [Column("colour_fl")]
    public int? ColourFlag { get; set; }                     // $COLOUR_FL (numeric 1, nullable)

    [Column("duplex_fl")]
    public int? DuplexFlag { get; set; }                     // $DUPLEX_FL (numeric 1, nullable)

    [Column("tractor_fl")]
    public int? TractorFlag { get; set; }                    // $TRACTOR_FL (numeric 1, nullable)

    [Column("orientation")]
    public string? Orientation { get; set; }                 // $ORIENTATION (char 1, nullable)

    [Column("rego_point_225")]
    public string? RegoPoint225 { get; set; }                // $REGO_POINT_225 (char 2, nullable)

    [Column("dotmatrix_termcap")]
    public string? DotmatrixTermcap { get; set; }            // $DOTMATRIX_TERMCAP (char 20, nullable)

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Printer>(entity =>
        {
            entity.ToTable("printers");

            entity.HasKey(e => e.PrinterId);

            // numeric(3,0) stores whole numbers of at most three digits, so PrinterId must lie
            // between -999 and 999, even though int allows more.
            entity.Property(e => e.PrinterId)
                .HasColumnName("printer")
                .HasColumnType("numeric(3,0)");
            entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(40);
            entity.Property(e => e.FormType216).HasColumnName("form_type_216").HasMaxLength(6);
            // CupsQueue allows up to 200 characters, the widest text column in this table.
            entity.Property(e => e.CupsQueue).HasColumnName("cups_queue").HasMaxLength(200);
            // The three flags share numeric(1,0), so each holds a single digit from -9 to 9;
            // because the properties are int?, null stays distinct from 0.
            entity.Property(e => e.ColourFlag).HasColumnName("colour_fl").HasColumnType("numeric(1,0)");
            entity.Property(e => e.DuplexFlag).HasColumnName("duplex_fl").HasColumnType("numeric(1,0)");
            entity.Property(e => e.TractorFlag).HasColumnName("tractor_fl").HasColumnType("numeric(1,0)");
            entity.Property(e => e.Orientation).HasColumnName("orientation").HasMaxLength(1);
            entity.Property(e => e.RegoPoint225).HasColumnName("rego_point_225").HasMaxLength(2);
            entity.Property(e => e.DotmatrixTermcap).HasColumnName("dotmatrix_termcap").HasMaxLength(20);
        });
    }
}

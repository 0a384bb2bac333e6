/*
 * Maps rows of uniclass_tsf to UniclassTsf objects for EF Core, each row identified by a Uniclass
 * code together with a TSF id. ConfigureModelBuilder registers the composite key, names every
 * column again and caps each string length. Only the two key strings are NOT NULL; the rest map to
 * nullable columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[ Table("uniclass_tsf") ]
public class UniclassTsf
{
    [ Column("uniclass2_code") ]
    public required string Uniclass2Code { get; set; }

    [ Column("tsf_id") ]
    public required string TsfId { get; set; }

    [ Column("type") ]
    public string? Type { get; set; }

    [ Column("unit_type") ]
    public string? UnitType { get; set; }

    [ Column("size") ]
    public string? Size { get; set; }

    [ Column("size_unit") ]
    public string? SizeUnit { get; set; }

    [ Column("base_material") ]
    public string? BaseMaterial { get; set; }

    [ Column("finish") ]
    public string? Finish { get; set; }

    [ Column("colour") ]
    public string? Colour { get; set; }

    [ Column("tsf_des1") ]
    public string? TsfDescription1 { get; set; }

    [ Column("tsf_des2") ]
    public string? TsfDescription2 { get; set; }

    [ Column("usage_202") ]
    public string? Usage202 { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<UniclassTsf>(entity =>
        {
            // Composite key in this order. The same Uniclass2Code can repeat with different TsfId
            // values, but each pair must be unique, and Find calls must pass the two values in
            // this order.
            entity.HasKey(e => new { e.Uniclass2Code, e.TsfId });

            // Has the same 14-character limit as Uniclass.Uniclass2Code, so codes from that table
            // fit here. This method configures no foreign key to Uniclass.
            entity.Property(e => e.Uniclass2Code)
                .HasColumnName("uniclass2_code")
                .IsRequired()
                .HasMaxLength(14);

            // Both key parts are required strings, so new objects must set them when they are
            // created.
            entity.Property(e => e.TsfId)
                .HasColumnName("tsf_id")
                .IsRequired()
                .HasMaxLength(6);

            entity.Property(e => e.Type)
                .HasColumnName("type")
                .HasMaxLength(10);

            entity.Property(e => e.UnitType)
                .HasColumnName("unit_type")
                .HasMaxLength(2);

            entity.Property(e => e.Size)
                .HasColumnName("size")
                .HasMaxLength(20);

            entity.Property(e => e.SizeUnit)
                .HasColumnName("size_unit")
                .HasMaxLength(2);

            entity.Property(e => e.BaseMaterial)
                .HasColumnName("base_material")
                .HasMaxLength(10);

            entity.Property(e => e.Finish)
                .HasColumnName("finish")
                .HasMaxLength(10);

            entity.Property(e => e.Colour)
                .HasColumnName("colour")
                .HasMaxLength(7);

            // The two description columns are each capped at 60 characters.
            entity.Property(e => e.TsfDescription1)
                .HasColumnName("tsf_des1")
                .HasMaxLength(60);

            entity.Property(e => e.TsfDescription2)
                .HasColumnName("tsf_des2")
                .HasMaxLength(60);

            entity.Property(e => e.Usage202)
                .HasColumnName("usage_202")
                .HasMaxLength(1);
        });
    }
}

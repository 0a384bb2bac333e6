/*
 * Maps the Uniclass TSF reference table, whose rows are keyed by a Uniclass code plus a TSF id.
 * One code can therefore carry several rows with different type, size, material, finish and colour
 * details. ConfigureModelBuilder sets the composite key and the length of every column, while the
 * attributes only name the table and columns.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Entity model for the uniclass_tsf_m reference table. Stores Uniclass TSF
/// details including type, size, materials, finishes, and colour.
/// </summary>
[Table("uniclass_tsf_m")]
public class MasterUniclassTsf
{
    /// <summary>First part of composite PK for uniclass_tsf_m (length 14)</summary>
    [Column("uniclass2_code")] public required string Uniclass2Code { get; set; }
    /// <summary>Second part of composite PK for uniclass_tsf_m (length 6)</summary>
    [Column("tsf_id")] public required string TsfId { get; set; }
    [Column("type")] public string? Type { get; set; }
    [Column("unit_type")] public string? UnitType { get; set; }
    [Column("size")] public string? Size { get; set; }
    [Column("size_unit")] public string? SizeUnit { get; set; }
    [Column("base_material")] public string? BaseMaterial { get; set; }
    [Column("finish")] public string? Finish { get; set; }
    [Column("colour")] public string? Colour { get; set; }
    [Column("tsf_des1")] public string? TsfDescription1 { get; set; }
    [Column("tsf_des2")] public string? TsfDescription2 { get; set; }
    [Column("usage_202")] public string? Usage202 { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<MasterUniclassTsf>(entity =>
        {
            // The key order is Uniclass2Code then TsfId, which is the order Find expects. One code
            // paired with two different TSF ids gives two distinct rows.
            entity.HasKey(e => new { e.Uniclass2Code, e.TsfId });
            // This has the same 14-character length as the MasterUniclass key, but no relationship
            // is configured here. EF therefore enforces no link between the two tables.
            entity.Property(e => e.Uniclass2Code).HasColumnName("uniclass2_code").HasMaxLength(14).IsRequired();
            entity.Property(e => e.TsfId).HasColumnName("tsf_id").HasMaxLength(6).IsRequired();
            entity.Property(e => e.Type).HasColumnName("type").HasMaxLength(10);
            // UnitType and SizeUnit both hold 2 characters, the same length as the MasterUnit key.
            // Like the code above, they are plain strings with no configured relationship.
            entity.Property(e => e.UnitType).HasColumnName("unit_type").HasMaxLength(2);
            entity.Property(e => e.Size).HasColumnName("size").HasMaxLength(20);
            entity.Property(e => e.SizeUnit).HasColumnName("size_unit").HasMaxLength(2);
            entity.Property(e => e.BaseMaterial).HasColumnName("base_material").HasMaxLength(10);
            entity.Property(e => e.Finish).HasColumnName("finish").HasMaxLength(10);
            entity.Property(e => e.Colour).HasColumnName("colour").HasMaxLength(7);
            entity.Property(e => e.TsfDescription1).HasColumnName("tsf_des1").HasMaxLength(60);
            entity.Property(e => e.TsfDescription2).HasColumnName("tsf_des2").HasMaxLength(60);
            entity.Property(e => e.Usage202).HasColumnName("usage_202").HasMaxLength(1);
        });
    }
}

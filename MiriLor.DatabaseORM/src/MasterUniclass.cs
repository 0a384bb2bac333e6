/*
 * Maps the Uniclass code master table to an entity keyed by a single 14-character code.
 * ConfigureModelBuilder adds the key, the column lengths and a fixed numeric type to the names the
 * attributes already give.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Entity model for the uniclass_m reference table. Master list of Uniclass 2
/// classification codes.
/// </summary>
[Table("uniclass_m")]
public class MasterUniclass
{
    /// <summary>PK (length 14)</summary>
    [Column("uniclass2_code")] public required string Uniclass2Code { get; set; }
    [Column("des")] public string? Description { get; set; }
    [Column("dep_method")] public string? DepreciationMethod { get; set; }
    /// <summary>
    /// As a non-nullable decimal, this maps to a required column and is 0 on instances created in
    /// code without a value.
    /// </summary>
    [Column("dep_rate")] public decimal DepreciationRate { get; set; }
    [Column("usage_control_202")] public string? UsageControl202 { get; set; }
    [Column("alloc")] public string? Allocation { get; set; }
    [Column("code_type")] public string? CodeType { get; set; }
    [Column("code_key")] public string? CodeKey { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<MasterUniclass>(entity =>
        {
            entity.HasKey(e => e.Uniclass2Code);
            entity.Property(e => e.Uniclass2Code).HasColumnName("uniclass2_code").HasMaxLength(14).IsRequired();
            entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(256);
            entity.Property(e => e.DepreciationMethod).HasColumnName("dep_method").HasMaxLength(40);
            // numeric(5,3) keeps three decimal places and two integer digits, so values run up to
            // 99.999. For example, 12.5 is stored as 12.500, while 100 does not fit.
            entity.Property(e => e.DepreciationRate).HasColumnName("dep_rate").HasColumnType("numeric(5,3)");
            entity.Property(e => e.UsageControl202).HasColumnName("usage_control_202").HasMaxLength(1);
            entity.Property(e => e.Allocation).HasColumnName("alloc").HasMaxLength(4);
            entity.Property(e => e.CodeType).HasColumnName("code_type").HasMaxLength(3);
            entity.Property(e => e.CodeKey).HasColumnName("code_key").HasMaxLength(6);
        });
    }
}

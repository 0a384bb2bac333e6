/*
 * Maps the "timezone" table, with one row per RegoPoint225 value, each holding a zone name and a
 * numeric offset. ConfigureModelBuilder sets the key and the column sizes.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// 時區與時差表 (Timezone)
/// </summary>
[Table("timezone")]
public class Timezone
{
    /// <summary>設租點</summary>
    [Column("rego_point_225")]
    public required string RegoPoint225 { get; set; }

    /// <summary>時區代號</summary>
    [Column("tz")]
    public string? Tz { get; set; }

    /// <summary>標準時差</summary>
    [Column("normal_offset")]
    public decimal? NormalOffset { get; set; }

    /// <summary>
    /// 配置 EF Core ModelBuilder
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Timezone>(entity =>
        {
            entity.HasKey(e => e.RegoPoint225);

            entity.Property(e => e.RegoPoint225).HasColumnName("rego_point_225").HasMaxLength(2).IsRequired();
            entity.Property(e => e.Tz).HasColumnName("tz").HasMaxLength(40);
            // numeric(4,2) keeps two decimal places and at most two digits before the point, so
            // 5.75 or -3.50 fit while 123.5 exceeds the precision.
            entity.Property(e => e.NormalOffset).HasColumnName("normal_offset").HasColumnType("numeric(4,2)");
        });
    }
}

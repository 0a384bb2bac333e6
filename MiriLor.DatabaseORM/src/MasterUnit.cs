/*
 * Maps the unit-of-measure master table to an entity keyed by a 2-character unit code. Each unit
 * can name other unit codes for an up and a down direction, each with its own factor, plus a set
 * of one-character usage flags. ConfigureModelBuilder sets the table name again, along with the
 * key, the lengths and the numeric type of both factors.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Entity model for the units_m reference table. Master list of unit-of-measure
/// codes with descriptions, conversion factors, and usage flags.
/// </summary>
[Table("units_m")]
public class MasterUnit
{
    /// <summary>PK (length 2)</summary>
    [Column("unit_type")] public required string UnitType { get; set; }
    [Column("des")] public string? Description { get; set; }
    /// <summary>
    /// RedirectUnit, UpUnit and DownUnit are 2 characters like UnitType, but no relationship is
    /// configured. EF therefore does not check that they name an existing unit.
    /// </summary>
    [Column("rd_unit")] public string? RedirectUnit { get; set; }
    [Column("up_unit")] public string? UpUnit { get; set; }
    /// <summary>
    /// Both factors are non-nullable, so UpFactor and DownFactor map to required columns and
    /// default to 0 on instances built in code.
    /// </summary>
    [Column("upfactor")] public decimal UpFactor { get; set; }
    [Column("down_unit")] public string? DownUnit { get; set; }
    [Column("downfactor")] public decimal DownFactor { get; set; }
    [Column("eqp")] public string? Equipment { get; set; }
    [Column("est")] public string? Estimate { get; set; }
    [Column("qa")] public string? QualityAssurance { get; set; }
    [Column("si")] public string? SiteInspection { get; set; }
    [Column("sched")] public string? Schedule { get; set; }
    [Column("dq")] public string? DataQuality { get; set; }
    [Column("es")] public string? EnvironmentalSocial { get; set; }
    [Column("oc")] public string? OperationalControl { get; set; }
    [Column("des_long")] public string? LongDescription { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<MasterUnit>(entity =>
        {
            entity.ToTable("units_m");
            entity.HasKey(e => e.UnitType);
            // Because UnitType is the key, EF treats it as non-nullable even without IsRequired.
            entity.Property(e => e.UnitType).HasColumnName("unit_type").HasMaxLength(2);
            entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(20);
            entity.Property(e => e.RedirectUnit).HasColumnName("rd_unit").HasMaxLength(2);
            entity.Property(e => e.UpUnit).HasColumnName("up_unit").HasMaxLength(2);
            // numeric(10,4) keeps four decimal places and six integer digits, so factors run up to
            // 999999.9999. For example, 0.3048 is stored exactly, while 1000000 does not fit.
            entity.Property(e => e.UpFactor).HasColumnName("upfactor").HasColumnType("numeric(10,4)");
            entity.Property(e => e.DownUnit).HasColumnName("down_unit").HasMaxLength(2);
            entity.Property(e => e.DownFactor).HasColumnName("downfactor").HasColumnType("numeric(10,4)");
            entity.Property(e => e.Equipment).HasColumnName("eqp").HasMaxLength(1);
            entity.Property(e => e.Estimate).HasColumnName("est").HasMaxLength(1);
            entity.Property(e => e.QualityAssurance).HasColumnName("qa").HasMaxLength(1);
            entity.Property(e => e.SiteInspection).HasColumnName("si").HasMaxLength(1);
            entity.Property(e => e.Schedule).HasColumnName("sched").HasMaxLength(1);
            entity.Property(e => e.DataQuality).HasColumnName("dq").HasMaxLength(1);
            entity.Property(e => e.EnvironmentalSocial).HasColumnName("es").HasMaxLength(1);
            entity.Property(e => e.OperationalControl).HasColumnName("oc").HasMaxLength(1);
            entity.Property(e => e.LongDescription).HasColumnName("des_long").HasMaxLength(400);
        });
    }
}

/*
 * Maps the units_u table to an EF Core entity keyed by its two-character UnitType code, with
 * descriptions, two decimal factors and a set of one-character columns. Column names come from the
 * attributes. ConfigureModelBuilder supplies the key, the string lengths and the numeric
 * precision, and it must be applied to the context's ModelBuilder for that key to be known.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("units_u")]
public class UserUnit
{
    [Column("unit_type")]
    public required string UnitType { get; set; }

    [Column("des")]
    public string? Description { get; set; }

    [Column("rd_unit")]
    public string? RedirectUnit { get; set; }

    [Column("up_unit")]
    public string? UpUnit { get; set; }

    /// <summary>
    /// A non-nullable decimal makes EF Core treat the column as required, and a factor that is
    /// never set is stored as 0.
    /// </summary>
    [Column("upfactor")]
    public decimal UpFactor { get; set; }

    [Column("down_unit")]
    public string? DownUnit { get; set; }

    [Column("downfactor")]
    public decimal DownFactor { get; set; }

    [Column("eqp")]
    public string? Equipment { get; set; }

    [Column("est")]
    public string? Estimate { get; set; }

    [Column("qa")]
    public string? QualityAssurance { get; set; }

    [Column("si")]
    public string? SiteInspection { get; set; }

    [Column("sched")]
    public string? Schedule { get; set; }

    [Column("dq")]
    public string? DataQuality { get; set; }

    [Column("es")]
    public string? EnvironmentalSocial { get; set; }

    [Column("oc")]
    public string? OperationalControl { get; set; }

    [Column("des_long")]
    public string? LongDescription { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<UserUnit>(entity =>
        {
            entity.ToTable("units_u");
            entity.HasKey(e => e.UnitType);

            entity.Property(e => e.UnitType).HasMaxLength(2);
            entity.Property(e => e.Description).HasMaxLength(20);
            // The redirect, up and down unit columns share the 2-character width of the UnitType
            // key.
            entity.Property(e => e.RedirectUnit).HasMaxLength(2);
            entity.Property(e => e.UpUnit).HasMaxLength(2);
            // numeric(10,4) allows 10 digits with 4 of them after the point, so 123456.7891 fits
            // but 1234567 does not.
            entity.Property(e => e.UpFactor).HasColumnName("upfactor").HasColumnType("numeric(10,4)");
            entity.Property(e => e.DownUnit).HasMaxLength(2);
            entity.Property(e => e.DownFactor).HasColumnName("downfactor").HasColumnType("numeric(10,4)");
            // Each of the eight columns from eqp to oc holds at most one character.
            entity.Property(e => e.Equipment).HasMaxLength(1);
            entity.Property(e => e.Estimate).HasMaxLength(1);
            entity.Property(e => e.QualityAssurance).HasMaxLength(1);
            entity.Property(e => e.SiteInspection).HasMaxLength(1);
            entity.Property(e => e.Schedule).HasMaxLength(1);
            entity.Property(e => e.DataQuality).HasMaxLength(1);
            entity.Property(e => e.EnvironmentalSocial).HasMaxLength(1);
            entity.Property(e => e.OperationalControl).HasMaxLength(1);
            entity.Property(e => e.LongDescription).HasMaxLength(400);
        });
    }
}

/*
 * Maps rows of the units table to Unit objects for EF Core, keyed by a unit type of at most two
 * characters. Each unit can name other unit types (redirect, up, down) together with numeric
 * factors. These are held as plain columns, with no relationships configured. Where
 * ConfigureModelBuilder omits HasColumnName, the column name comes from the Column attribute.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[ Table("units") ]
public class Unit
{
    [ Column("unit_type") ]
    public required string UnitType { get; set; }

    [ Column("des") ]
    public string? Description { get; set; }

    [ Column("rd_unit") ]
    public string? RedirectUnit { get; set; }

    [ Column("up_unit") ]
    public string? UpUnit { get; set; }

    /// <summary>
    /// A non-nullable decimal, so the column is NOT NULL, and a Unit built without a value saves 0.
    /// </summary>
    [ Column("upfactor") ]
    public decimal UpFactor { get; set; }

    [ Column("down_unit") ]
    public string? DownUnit { get; set; }

    [ Column("downfactor") ]
    public decimal DownFactor { get; set; }

    [ Column("eqp") ]
    public string? Equipment { get; set; }

    [ Column("est") ]
    public string? Estimate { get; set; }

    [ Column("qa") ]
    public string? QualityAssurance { get; set; }

    [ Column("si") ]
    public string? SiteInspection { get; set; }

    [ Column("sched") ]
    public string? Schedule { get; set; }

    [ Column("dq") ]
    public string? DataQuality { get; set; }

    [ Column("es") ]
    public string? EnvironmentalSocial { get; set; }

    [ Column("oc") ]
    public string? OperationalControl { get; set; }

    [ Column("des_long") ]
    public string? LongDescription { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Unit>(entity =>
        {
            // Repeats the Table attribute; either one alone maps the entity to units.
            entity.ToTable("units");

            // Primary key. Its two-character limit matches RedirectUnit, UpUnit and DownUnit, so
            // those can hold any key value.
            entity.HasKey(e => e.UnitType);

            entity.Property(e => e.UnitType)
                .HasMaxLength(2);

            entity.Property(e => e.Description)
                .HasMaxLength(20);

            entity.Property(e => e.RedirectUnit)
                .HasMaxLength(2);

            entity.Property(e => e.UpUnit)
                .HasMaxLength(2);

            // numeric(10,4) keeps four decimal places and six digits before the point, so
            // 123456.7891 fits but 1234567 does not.
            entity.Property(e => e.UpFactor)
                .HasColumnName("upfactor")
                .HasColumnType("numeric(10,4)");

            entity.Property(e => e.DownUnit)
                .HasMaxLength(2);

            entity.Property(e => e.DownFactor)
                .HasColumnName("downfactor")
                .HasColumnType("numeric(10,4)");

            // This property and the seven after it each hold at most one character, or null.
            entity.Property(e => e.Equipment)
                .HasMaxLength(1);

            entity.Property(e => e.Estimate)
                .HasMaxLength(1);

            entity.Property(e => e.QualityAssurance)
                .HasColumnName("qa")
                .HasMaxLength(1);

            entity.Property(e => e.SiteInspection)
                .HasColumnName("si")
                .HasMaxLength(1);

            entity.Property(e => e.Schedule)
                .HasColumnName("sched")
                .HasMaxLength(1);

            entity.Property(e => e.DataQuality)
                .HasColumnName("dq")
                .HasMaxLength(1);

            entity.Property(e => e.EnvironmentalSocial)
                .HasColumnName("es")
                .HasMaxLength(1);

            entity.Property(e => e.OperationalControl)
                .HasColumnName("oc")
                .HasMaxLength(1);

            // The longest column here, up to 400 characters, compared with the 20-character
            // Description.
            entity.Property(e => e.LongDescription)
                .HasColumnName("des_long")
                .HasMaxLength(400);
        });
    }
}

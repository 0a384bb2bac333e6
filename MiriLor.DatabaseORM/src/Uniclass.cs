/*
 * Maps rows of the uniclass table to Uniclass objects for EF Core, with a single code string as
 * the key. Column names are given twice: once by attributes and again in ConfigureModelBuilder.
 * The fluent calls there also set the key, the string lengths and the decimal column type, and EF
 * Core lets fluent configuration override attributes.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[ Table("uniclass") ]
public class Uniclass
{
    [ Column("uniclass2_code") ]
    public required string Uniclass2Code { get; set; }

    [ Column("des") ]
    public string? Description { get; set; }

    [ Column("dep_method") ]
    public string? DepreciationMethod { get; set; }

    [ Column("dep_rate") ]
    public decimal? DepreciationRate { get; set; }

    [ Column("usage_control_202") ]
    public string? UsageControl202 { get; set; }

    [ Column("alloc") ]
    public string? Allocation { get; set; }

    [ Column("code_type") ]
    public string? CodeType { get; set; }

    [ Column("code_key") ]
    public string? CodeKey { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Uniclass>(entity =>
        {
            // A single-column key, so each code may appear only once, and EF Core tracks Uniclass
            // instances by this value.
            entity.HasKey(e => e.Uniclass2Code);

            // IsRequired repeats what the non-nullable required string already implies, and the
            // column is NOT NULL.
            entity.Property(e => e.Uniclass2Code)
                .HasColumnName("uniclass2_code")
                .IsRequired()
                .HasMaxLength(14);

            entity.Property(e => e.Description)
                .HasColumnName("des")
                .HasMaxLength(256);

            entity.Property(e => e.DepreciationMethod)
                .HasColumnName("dep_method")
                .HasMaxLength(40);

            // Precision 5 with scale 3 leaves two digits before the point, so 12.345 fits but
            // 100.5 does not.
            entity.Property(e => e.DepreciationRate)
                .HasColumnName("dep_rate")
                .HasColumnType("numeric(5,3)");

            entity.Property(e => e.UsageControl202)
                .HasColumnName("usage_control_202")
                .HasMaxLength(1);

            entity.Property(e => e.Allocation)
                .HasColumnName("alloc")
                .HasMaxLength(4);

            entity.Property(e => e.CodeType)
                .HasColumnName("code_type")
                .HasMaxLength(3);

            entity.Property(e => e.CodeKey)
                .HasColumnName("code_key")
                .HasMaxLength(6);
        });
    }
}

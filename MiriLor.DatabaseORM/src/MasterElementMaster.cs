/*
 * Maps the elemas_m table to MasterElementMaster for Entity Framework Core. Column names are given
 * both by the attributes and again in ConfigureModelBuilder, whose settings win if the two differ.
 */
using System.ComponentModel.DataAnnotations.Schema;

using Microsoft.EntityFrameworkCore;


namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("elemas_m")]
public class MasterElementMaster
{
    [Column("alloc")] public required string Allocation { get; set; }
    [Column("package")] public required string Package { get; set; }
    [Column("elem")] public required string Element { get; set; }
    [Column("des")] public string? Description { get; set; }
    [Column("usage_control_200")] public string? UsageControl200 { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<MasterElementMaster>(entity =>
        {
            entity.ToTable("elemas_m");
            // The key is composite, with alloc and package lengths matching those in doclink_m. No
            // property follows EF Core's Id naming convention, so without this call no key would
            // be found.
            entity.HasKey(e => new { e.Allocation, e.Package, e.Element });

            entity.Property(e => e.Allocation).HasColumnName("alloc").HasMaxLength(4);
            entity.Property(e => e.Package).HasColumnName("package").HasMaxLength(1);
            entity.Property(e => e.Element).HasColumnName("elem").HasMaxLength(3);
            entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(30);
            entity.Property(e => e.UsageControl200).HasColumnName("usage_control_200").HasMaxLength(1);
        });
    }
}

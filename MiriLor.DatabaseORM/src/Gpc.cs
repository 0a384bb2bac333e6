/*
 * Maps the gpc table for Entity Framework Core, one row per Brick code with its Class, description
 * and deleted flag. ConfigureModelBuilder repeats the column attributes and adds the key and the
 * length limits.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("gpc")]
public class Gpc
{
    [Column("brick")] public required string Brick { get; set; }
    [Column("class")] public required string Class { get; set; }
    /// <summary>
    /// A row built in code without setting this flag gets "N".
    /// </summary>
    [Column("del_fl")] public string DeletedFlag { get; set; } = "N";
    [Column("des")] public required string Description { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Gpc>(entity =>
        {
            entity.ToTable("gpc");

            // Needed because Brick does not match EF Core's Id naming convention, so no key would
            // be inferred.
            entity.HasKey(e => e.Brick);

            entity.Property(e => e.Brick).HasColumnName("brick").HasMaxLength(8);
            entity.Property(e => e.Class).HasColumnName("class").HasMaxLength(8);
            entity.Property(e => e.DeletedFlag).HasColumnName("del_fl").HasMaxLength(1);
            entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(128);
        });
    }
}

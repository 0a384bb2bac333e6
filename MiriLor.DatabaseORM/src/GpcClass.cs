/*
 * Maps the gpc_class table, one row per Class code with its description. ConfigureModelBuilder
 * sets the key and limits codes to 8 characters, the same length as Gpc.Class.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("gpc_class")]
public class GpcClass
{
    [Column("class")] public required string Class { get; set; }
    [Column("des")] public required string Description { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<GpcClass>(entity =>
        {
            entity.ToTable("gpc_class");

            // Class does not follow the Id naming convention, so without this EF Core finds no key
            // for the entity.
            entity.HasKey(e => e.Class);

            entity.Property(e => e.Class).HasColumnName("class").HasMaxLength(8);
            entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(128);
        });
    }
}

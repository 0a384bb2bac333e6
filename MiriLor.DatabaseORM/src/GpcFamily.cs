/*
 * Maps the gpc_family table, one row per Family code with a description. ConfigureModelBuilder
 * sets the key and the column lengths.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("gpc_family")]
public class GpcFamily
{
    [Column("family")] public required string Family { get; set; }
    [Column("des")] public required string Description { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<GpcFamily>(entity =>
        {
            entity.ToTable("gpc_family");

            // Declared here because Family does not follow EF Core's Id key convention.
            entity.HasKey(e => e.Family);

            // Family codes hold at most 4 characters, half the 8 allowed for class and brick
            // codes.
            entity.Property(e => e.Family).HasColumnName("family").HasMaxLength(4);
            entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(128);
        });
    }
}

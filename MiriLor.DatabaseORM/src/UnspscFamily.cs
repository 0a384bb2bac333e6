/*
 * Maps the unspsc_family table to an entity keyed by its family code, and ConfigureModelBuilder
 * registers that key and the column limits with an Entity Framework model builder.
 */
namespace MiriLor.DatabaseORM.Objects.Contract;

using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

[Table("unspsc_family")]
public class UnspscFamily
{
    /// <summary>
    /// Family hierarchy code
    /// </summary>
    [Column("family")]
    public string Family { get; set; } = string.Empty;

    /// <summary>
    /// Family hierarchy name
    /// </summary>
    [Column("des")]
    public string Des { get; set; } = string.Empty;

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<UnspscFamily>(entity =>
        {
            entity.HasKey(e => e.Family);
            // Family codes are limited to four characters and descriptions to 90, which is shorter
            // than the class table's six and 100.
            entity.Property(e => e.Family).HasColumnName("family").HasMaxLength(4).IsRequired();
            entity.Property(e => e.Des).HasColumnName("des").HasMaxLength(90).IsRequired();
        });
    }
}

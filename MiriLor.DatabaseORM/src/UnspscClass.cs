/*
 * Maps the unspsc_class table to an entity keyed by its class code, and ConfigureModelBuilder
 * applies that key and the column limits to an Entity Framework model when the context calls it.
 */
namespace MiriLor.DatabaseORM.Objects.Contract;

using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

[Table("unspsc_class")]
public class UnspscClass
{
    /// <summary>
    /// Class hierarchy code
    /// </summary>
    [Column("class")]
    public string Class { get; set; } = string.Empty;
    
    /// <summary>
    /// Class hierarchy name
    /// </summary>
    [Column("des")]
    public string Des { get; set; } = string.Empty;

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<UnspscClass>(entity =>
        {
            entity.HasKey(e => e.Class);
            // Class codes over six characters, or descriptions over 100, do not fit the mapped
            // column sizes.
            entity.Property(e => e.Class).HasColumnName("class").HasMaxLength(6).IsRequired();
            entity.Property(e => e.Des).HasColumnName("des").HasMaxLength(100).IsRequired();
        });
    }
}

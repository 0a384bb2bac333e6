/*
 * Maps the certdes table, with one row per control code holding an optional private flag,
 * description and validation-rule text, and gives EF Core that mapping through
 * ConfigureModelBuilder.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    #region CertDes Object
    [Table("certdes")]
    public class CertDes
    {
        [Column("ctl")]
        public required string Control { get; set; }

        [Column("private")]
        public string? IsPrivate { get; set; }

        [Column("des")]
        public string? Description { get; set; }

        [Column("val_rules")]
        public string? ValidationRules { get; set; }

        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<CertDes>(entity =>
            {
                entity.ToTable("certdes");
                // Control alone is the key, so each control code appears at most once. Because it
                // is required, every object initializer must set it, within four characters.
                entity.HasKey(e => e.Control);
                entity.Property(e => e.Control).HasColumnName("ctl").HasMaxLength(4);
                entity.Property(e => e.IsPrivate).HasColumnName("private").HasMaxLength(1);
                entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(60);
                entity.Property(e => e.ValidationRules).HasColumnName("val_rules").HasMaxLength(200);
            });
        }
    }
    #endregion
}

using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    /// <summary>
    /// Represents a user element master in the elemas_u table.
    /// </summary>
    [Table("elemas_u")]
    public class UserElementMaster
    {
        /// <summary>
        /// Gets or sets the allocation identifier.
        /// </summary>
        [Column("alloc")]
        public required string Allocation { get; set; }

        /// <summary>
        /// Gets or sets the package identifier.
        /// </summary>
        [Column("package")]
        public required string Package { get; set; }

        /// <summary>
        /// Gets or sets the element code.
        /// </summary>
        [Column("elem")]
        public required string Element { get; set; }

        /// <summary>
        /// Gets or sets the element description.
        /// </summary>
        [Column("des")]
        public string? Description { get; set; }

        /// <summary>
        /// Gets or sets the usage control 200 flag.
        /// </summary>
        [Column("usage_control_200")]
        public string? UsageControl200 { get; set; }

        /// <summary>
        /// Configures the entity model builder for EF Core.
        /// </summary>
        /// <param name="modelBuilder">The model builder to configure.</param>
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<UserElementMaster>(entity =>
            {
                entity.ToTable("elemas_u");
                // Element is part of the key here and limited to three characters.
                // UserNote.Element allows four, so a four-character note element cannot match any
                // row in this table.
                entity.HasKey(e => new { e.Allocation, e.Package, e.Element });

                // These properties take their column names from the [Column] attributes, because
                // no HasColumnName is set. Renaming an attribute renames the mapped column.
                entity.Property(e => e.Allocation).HasMaxLength(4);
                entity.Property(e => e.Package).HasMaxLength(1);
                entity.Property(e => e.Element).HasMaxLength(3);
                entity.Property(e => e.Description).HasMaxLength(30);
                // Length one fits a single-character flag. Any longer value is rejected by the
                // database.
                entity.Property(e => e.UsageControl200).HasMaxLength(1);
            });
        }
    }
}

/*
 * Maps the sbrcontrols table to an Entity Framework Core entity, one row per company holding nine
 * one-character settings, and links each row to Company. ConfigureModelBuilder names every column,
 * caps each setting at one character, and makes the row's company key a foreign key to
 * Company.CompanyId.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    [Table("sbrcontrols")]
    public class SbrControl
    {
        /// <summary>
        /// Defaults to an empty string so that a new object never holds null here. This value is
        /// both the primary key and the foreign key to Company.
        /// </summary>
        [Column("company")]
        public string CompanyId { get; set; } = string.Empty;

        [Column("as_gst_701")]
        public string? AsGst701 { get; set; }

        [Column("as_wth_701")]
        public string? AsWth701 { get; set; }

        [Column("as_payroll_701")]
        public string? AsPayroll701 { get; set; }

        [Column("as_fbt_701")]
        public string? AsFbt701 { get; set; }

        [Column("as_company_701")]
        public string? AsCompany701 { get; set; }

        [Column("as_wine_701")]
        public string? AsWine701 { get; set; }

        [Column("as_luxury_car_701")]
        public string? AsLuxuryCar701 { get; set; }

        [Column("as_sales_tax_wholesale_701")]
        public string? AsSalesTaxWholesale701 { get; set; }

        [Column("tfn_lodgment_701")]
        public string? TfnLodgment701 { get; set; }

        public virtual Company Company { get; set; }

        public static void ConfigureModelBuilder(ModelBuilder modelBuilder) =>
            modelBuilder.Entity<SbrControl>(entity =>
            {
                entity.ToTable("sbrcontrols");
                entity.HasKey(e => e.CompanyId);
                entity.Property(e => e.CompanyId).HasColumnName("company").HasMaxLength(1);
                entity.Property(e => e.AsGst701).HasColumnName("as_gst_701").HasMaxLength(1);
                entity.Property(e => e.AsWth701).HasColumnName("as_wth_701").HasMaxLength(1);
                entity.Property(e => e.AsPayroll701).HasColumnName("as_payroll_701").HasMaxLength(1);
                entity.Property(e => e.AsFbt701).HasColumnName("as_fbt_701").HasMaxLength(1);
                entity.Property(e => e.AsCompany701).HasColumnName("as_company_701").HasMaxLength(1);
                entity.Property(e => e.AsWine701).HasColumnName("as_wine_701").HasMaxLength(1);
                entity.Property(e => e.AsLuxuryCar701).HasColumnName("as_luxury_car_701").HasMaxLength(1);
                entity.Property(e => e.AsSalesTaxWholesale701).HasColumnName("as_sales_tax_wholesale_701").HasMaxLength(1);
                entity.Property(e => e.TfnLodgment701).HasColumnName("tfn_lodgment_701").HasMaxLength(1);
                // Because the foreign key is also this table's primary key, a company can have at
                // most one control row, even though the relation is declared with WithMany.
                // NoAction stops EF Core from cascading a company delete to this row, which leaves
                // the outcome to the database's foreign key rule.
                entity.HasOne(e => e.Company)
                      .WithMany()
                      .HasForeignKey(e => e.CompanyId)
                      .HasPrincipalKey(c => c.CompanyId)
                      .OnDelete(DeleteBehavior.NoAction);
            });
    }
}

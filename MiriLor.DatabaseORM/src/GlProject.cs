/*
 * Maps the glproj table, which holds one optional overhead project code of up to seven characters
 * per company and financial year, and links each row to its Company by the company code.
 */
using System.ComponentModel.DataAnnotations.Schema;

using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("glproj")]
public class GlProject
{
    [Column("company")] public required string CompanyId { get; set; }
    public virtual Company? Company { get; set; }
    [Column("fin_year")] public required string FinancialYear { get; set; }
    [Column("oh_proj")] public string? OverheadProjectId { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<GlProject>(entity =>
        {
            entity.ToTable("glproj");
            entity.HasKey(e => new { e.CompanyId, e.FinancialYear });

            entity.Property(e => e.CompanyId).HasColumnName("company").HasMaxLength(1);
            entity.Property(e => e.FinancialYear).HasColumnName("fin_year").HasMaxLength(4);
            entity.Property(e => e.OverheadProjectId).HasColumnName("oh_proj").HasMaxLength(7);

            // As in glcontrols, the link joins on Company.CompanyId and has no inverse collection,
            // and deleting a company changes no rows here through EF Core.
            entity.HasOne(e => e.Company)
                .WithMany()
                .HasForeignKey(e => e.CompanyId)
                .HasPrincipalKey(c => c.CompanyId)
                .OnDelete(DeleteBehavior.NoAction);
        });
    }
}

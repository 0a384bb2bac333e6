/*
 * Maps proj_subst rows, which hold one optional substitution value per project and tag, and links
 * each row to its Project through the project code that is also part of the key.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("proj_subst")]
public class ProjectSubstitution
{
    [Column("proj")]
    public required string ProjectCode { get; set; }

    /// <summary>
    /// Navigation that is filled in by EF when loaded; the null! initializer only silences the
    /// nullable warning, so it stays null until then.
    /// </summary>
    public virtual Project Project { get; set; } = null!; 

    [Column("subst_tag_265")]
    public required string SubstitutionTag265 { get; set; }
    [Column("subst_data")]
    public string? SubstitutionData { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<ProjectSubstitution>(entity =>
        {
            // Composite key, so each project can hold at most one row per tag.
            entity.HasKey(e => new { e.ProjectCode, e.SubstitutionTag265 });

            entity.Property(e => e.ProjectCode)
                .HasColumnName("proj")
                .HasMaxLength(7)
                .IsRequired();

            entity.Property(e => e.SubstitutionTag265)
                .HasColumnName("subst_tag_265")
                .HasMaxLength(6)
                .IsRequired();

            entity.Property(e => e.SubstitutionData)
                .HasColumnName("subst_data")
                .HasMaxLength(60);

            // EF does not cascade a project delete to these rows, and the database foreign key
            // decides whether a project that still has substitution rows can be removed.
            entity.HasOne(d => d.Project)
                .WithMany()
                .HasForeignKey(d => d.ProjectCode)
                .HasPrincipalKey(p => p.ProjectCode)
                .OnDelete(DeleteBehavior.NoAction);
        });
    }
}

/*
 * Maps proj_subst_hist rows, which keep a substitution value for each project and tag per year and
 * month, and links each row to its Project by project code. ConfigureModelBuilder sets a four-part
 * key, the column lengths, and a delete rule that does not cascade.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("proj_subst_hist")]
public class ProjectSubstitutionHistory
{
    [Column("proj")]
    public required string ProjectCode { get; set; }

    public virtual Project Project { get; set; } = null!;

    [Column("subst_tag_265")]
    public required string SubstTag265 { get; set; }
    [Column("cal_year")]
    public required string CalYear { get; set; }
    [Column("month")]
    public required string Month { get; set; }
    [Column("subst_data")]
    public string? SubstData { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<ProjectSubstitutionHistory>(entity =>
        {
            // Repeats the [Table] name through the fluent API, which takes precedence over the
            // attribute.
            entity.ToTable("proj_subst_hist");
            // Each tag can hold one value per project per month, because year and month are part
            // of the key.
            entity.HasKey(e => new { e.ProjectCode, e.SubstTag265, e.CalYear, e.Month });

            entity.Property(e => e.ProjectCode)
                .HasColumnName("proj")
                .HasMaxLength(7);

            entity.Property(e => e.SubstTag265)
                .HasColumnName("subst_tag_265")
                .HasMaxLength(6);

            // Year and month are stored as text of at most four and two characters, so they
            // compare as strings rather than numbers.
            entity.Property(e => e.CalYear)
                .HasColumnName("cal_year")
                .HasMaxLength(4);

            entity.Property(e => e.Month)
                .HasColumnName("month")
                .HasMaxLength(2);

            entity.Property(e => e.SubstData)
                .HasColumnName("subst_data")
                .HasMaxLength(30);

            // A project delete is not cascaded here, so these history rows remain governed by the
            // database foreign key.
            entity.HasOne(e => e.Project)
                .WithMany()
                .HasForeignKey(e => e.ProjectCode)
                .HasPrincipalKey(p => p.ProjectCode)
                .OnDelete(DeleteBehavior.NoAction);
        });
    }
}

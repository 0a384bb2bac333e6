/*
 * Maps rows of the projpackage table, keyed by a project, allocation and package code, with
 * optional text columns split into template codes of up to three characters and their counterparts
 * of up to nine. The [Column] attributes name each column, and ConfigureModelBuilder names them
 * again through the fluent API while adding the composite key, length limits and a numeric column
 * type. The entity has no navigation properties, so rows are read and written without loading any
 * related entity.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("projpackage")]
public class ProjectPackage
{
    /// <summary>
    /// The three required strings that follow form the key. The C# required modifier forces them to
    /// be set in object initializers, and the fluent configuration also marks them as not null in
    /// the database.
    /// </summary>
    [Column("proj")]
    public required string ProjectCode { get; set; }
    [Column("alloc")]
    public required string AllocationCode { get; set; }
    [Column("package")]
    public required string Package { get; set; }

    /// <summary>
    /// Nullable so a row can carry no link at all; the stored type is numeric(6,0), which holds
    /// whole numbers of up to six digits.
    /// </summary>
    [Column("doclink_id")]
    public decimal? DoclinkId { get; set; }
    [Column("nfolio_note")]
    public string? NfolioNote { get; set; }
    [Column("rfolio_risk2do")]
    public string? RfolioRisk2Do { get; set; }
    [Column("bok")]
    public string? BodyOfKnowledge { get; set; }
    /// <summary>
    /// From here to tpl_verif_final, ConfigureModelBuilder limits each template column to three
    /// characters, while the columns from scope onward allow nine.
    /// </summary>
    [Column("tpl_scope")]
    public string? TemplateScope { get; set; }
    [Column("tpl_sc")]
    public string? TemplateSubcontract { get; set; }
    [Column("tpl_sc_a")]
    public string? TemplateSubcontractA { get; set; }
    [Column("tpl_sc_b")]
    public string? TemplateSubcontractB { get; set; }
    [Column("tpl_sc_c")]
    public string? TemplateSubcontractC { get; set; }
    [Column("tpl_verif_pre")]
    public string? TemplateVerificationPreContract { get; set; }
    [Column("tpl_verif_start")]
    public string? TemplateVerificationStart { get; set; }
    [Column("tpl_verif")]
    public string? TemplateVerification { get; set; }
    [Column("tpl_verif_final")]
    public string? TemplateVerificationFinal { get; set; }
    [Column("scope")]
    public string? Scope { get; set; }
    [Column("sc_a")]
    public string? SubcontractA { get; set; }
    [Column("sc_b")]
    public string? SubcontractB { get; set; }
    [Column("sc_c")]
    public string? SubcontractC { get; set; }
    [Column("verif_pre")]
    public string? VerificationPreContract { get; set; }
    [Column("verif_start")]
    public string? VerificationStart { get; set; }
    [Column("verif")]
    public string? Verification { get; set; }
    [Column("verif_final")]
    public string? VerificationFinal { get; set; }

    /// <summary>
    /// Registers the key, column names, lengths and types, and has effect only when it is called on
    /// the ModelBuilder while the model is being built. Fluent settings take precedence over the
    /// attributes above, so renaming a column here changes the mapping even if the [Column]
    /// attribute is left as it is.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<ProjectPackage>(entity =>
        {
            // Composite key, so EF tracks one entity per combination of project, allocation and
            // package, and a second row with the same trio cannot be added.
            entity.HasKey(e => new { e.ProjectCode, e.AllocationCode, e.Package });

            entity.Property(e => e.ProjectCode)
                .HasColumnName("proj")
                .HasMaxLength(7)
                .IsRequired();

            entity.Property(e => e.AllocationCode)
                .HasColumnName("alloc")
                .HasMaxLength(4)
                .IsRequired();

            // Package is a single character, so it distinguishes packages within one project and
            // allocation pair by one code letter or digit.
            entity.Property(e => e.Package)
                .HasColumnName("package")
                .HasMaxLength(1)
                .IsRequired();

            // Without an explicit type the decimal would get the provider's default precision;
            // numeric(6,0) allows 123456 but not 1234567, and stores no fractional digits.
            entity.Property(e => e.DoclinkId)
                .HasColumnName("doclink_id")
                .HasColumnType("numeric(6,0)");

            entity.Property(e => e.NfolioNote)
                .HasColumnName("nfolio_note")
                .HasMaxLength(9);

            entity.Property(e => e.RfolioRisk2Do)
                .HasColumnName("rfolio_risk2do")
                .HasMaxLength(9);

            entity.Property(e => e.BodyOfKnowledge)
                .HasColumnName("bok")
                .HasMaxLength(9);

            // Every template column configured from here shares the same three-character limit.
            entity.Property(e => e.TemplateScope)
                .HasColumnName("tpl_scope")
                .HasMaxLength(3);

            entity.Property(e => e.TemplateSubcontract)
                .HasColumnName("tpl_sc")
                .HasMaxLength(3);

            entity.Property(e => e.TemplateSubcontractA)
                .HasColumnName("tpl_sc_a")
                .HasMaxLength(3);

            entity.Property(e => e.TemplateSubcontractB)
                .HasColumnName("tpl_sc_b")
                .HasMaxLength(3);

            entity.Property(e => e.TemplateSubcontractC)
                .HasColumnName("tpl_sc_c")
                .HasMaxLength(3);

            entity.Property(e => e.TemplateVerificationPreContract)
                .HasColumnName("tpl_verif_pre")
                .HasMaxLength(3);

            entity.Property(e => e.TemplateVerificationStart)
                .HasColumnName("tpl_verif_start")
                .HasMaxLength(3);

            entity.Property(e => e.TemplateVerification)
                .HasColumnName("tpl_verif")
                .HasMaxLength(3);

            entity.Property(e => e.TemplateVerificationFinal)
                .HasColumnName("tpl_verif_final")
                .HasMaxLength(3);

            // The non-template columns from scope to verif_final all allow nine characters.
            entity.Property(e => e.Scope)
                .HasColumnName("scope")
                .HasMaxLength(9);

            entity.Property(e => e.SubcontractA)
                .HasColumnName("sc_a")
                .HasMaxLength(9);

            entity.Property(e => e.SubcontractB)
                .HasColumnName("sc_b")
                .HasMaxLength(9);

            entity.Property(e => e.SubcontractC)
                .HasColumnName("sc_c")
                .HasMaxLength(9);

            entity.Property(e => e.VerificationPreContract)
                .HasColumnName("verif_pre")
                .HasMaxLength(9);

            entity.Property(e => e.VerificationStart)
                .HasColumnName("verif_start")
                .HasMaxLength(9);

            entity.Property(e => e.Verification)
                .HasColumnName("verif")
                .HasMaxLength(9);

            entity.Property(e => e.VerificationFinal)
                .HasColumnName("verif_final")
                .HasMaxLength(9);
        });
    }
}

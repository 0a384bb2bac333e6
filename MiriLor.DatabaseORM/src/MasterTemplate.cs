/*
 * Maps the document-template reference table to an entity keyed by two short strings and
 * configures it for EF Core. The attributes give the table and column names. ConfigureModelBuilder
 * restates those names and adds the composite key and column lengths. It only has an effect when
 * it is passed the ModelBuilder while the model is being built, and there the fluent settings take
 * precedence over the attributes. Three flags get defaults set in code rather than in the
 * database.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Entity model for the templates_m reference table. Stores document templates.
/// </summary>
[Table("templates_m")]
public class MasterTemplate
{
    /// <summary>First part of composite PK for templates_m (length 5)</summary>
    [Column("sent_group_660")] public required string SentGroup660 { get; set; }
    /// <summary>Second part of composite PK for templates_m (length 3)</summary>
    [Column("template_id")] public required string TemplateId { get; set; }
    [Column("des")] public string? Description { get; set; }
    [Column("wfolio_opendoc")] public string? WfolioOpendoc { get; set; }
    [Column("revision")] public string? Revision { get; set; }
    [Column("file_type_441")] public string? FileType441 { get; set; }
    [Column("zendaza_or_user")] public string? ZendazaOrUser { get; set; }
    [Column("default_subject")] public string? DefaultSubject { get; set; }
    [Column("region_221")] public string? Region221 { get; set; }
    [Column("proj_from")] public string? ProjectFrom { get; set; }
    [Column("proj_to")] public string? ProjectTo { get; set; }
    [Column("nfolio_note")] public string? NfolioNote { get; set; }
    [Column("q_template_692")] public string? QuestionTemplate692 { get; set; }
    /// <summary>
    /// "Y", " " and "N" are C# initializers, so they apply only to instances created in code. When
    /// EF loads a row it overwrites them with the stored values, null included, and no
    /// database-side default is configured for these columns.
    /// </summary>
    [Column("active_fl")] public string? ActiveFlag { get; set; } = "Y";
    [Column("document_type_491")] public string? DocumentType491 { get; set; } = " ";
    [Column("fx_fl")] public string? FxFlag { get; set; } = "N";

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<MasterTemplate>(entity =>
        {
            // The key order is SentGroup660 then TemplateId, so key lookups such as Find must
            // receive the two values in that order.
            entity.HasKey(e => new { e.SentGroup660, e.TemplateId });
            // Each max length shapes the column type EF generates in migrations, for example 5
            // characters here and 3 for TemplateId. Properties declared as string? become nullable
            // columns, while these two key parts are required.
            entity.Property(e => e.SentGroup660).HasColumnName("sent_group_660").HasMaxLength(5).IsRequired();
            entity.Property(e => e.TemplateId).HasColumnName("template_id").HasMaxLength(3).IsRequired();
            entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(30);
            entity.Property(e => e.WfolioOpendoc).HasColumnName("wfolio_opendoc").HasMaxLength(9);
            entity.Property(e => e.Revision).HasColumnName("revision").HasMaxLength(2);
            entity.Property(e => e.FileType441).HasColumnName("file_type_441").HasMaxLength(3);
            entity.Property(e => e.ZendazaOrUser).HasColumnName("zendaza_or_user").HasMaxLength(1);
            entity.Property(e => e.DefaultSubject).HasColumnName("default_subject").HasMaxLength(40);
            entity.Property(e => e.Region221).HasColumnName("region_221").HasMaxLength(2);
            entity.Property(e => e.ProjectFrom).HasColumnName("proj_from").HasMaxLength(7);
            entity.Property(e => e.ProjectTo).HasColumnName("proj_to").HasMaxLength(7);
            entity.Property(e => e.NfolioNote).HasColumnName("nfolio_note").HasMaxLength(9);
            entity.Property(e => e.QuestionTemplate692).HasColumnName("q_template_692").HasMaxLength(6);
            entity.Property(e => e.ActiveFlag).HasColumnName("active_fl").HasMaxLength(1);
            entity.Property(e => e.DocumentType491).HasColumnName("document_type_491").HasMaxLength(3);
            entity.Property(e => e.FxFlag).HasColumnName("fx_fl").HasMaxLength(1);
        });
    }
}

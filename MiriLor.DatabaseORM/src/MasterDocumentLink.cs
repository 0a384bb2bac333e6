/*
 * Maps rows of the doclink_m table to MasterDocumentLink objects for Entity Framework Core. The
 * attributes name the table and columns, and ConfigureModelBuilder states the same names again,
 * along with the composite key, the column lengths and the numeric type of the id. Where the two
 * disagree, the fluent settings in ConfigureModelBuilder take effect. The method has to be applied
 * to the ModelBuilder while the context builds its model, before any query or save uses this
 * entity.
 */
using System.ComponentModel.DataAnnotations.Schema;

using Microsoft.EntityFrameworkCore;


namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("doclink_m")]
public class MasterDocumentLink
{
    [Column("alloc")] public required string AllocationCode { get; set; }
    [Column("package")] public required string Package { get; set; }
    /// <summary>
    /// Stored as numeric(5,0), so the column holds at most five digits, from -99999 to 99999,
    /// although the int property can carry larger values.
    /// </summary>
    [Column("doclink_id")] public required int DocumentLinkId { get; set; }
    /// <summary>
    /// This column has the same name and the same nine-character length as the key of notes_m in
    /// MasterNote.
    /// </summary>
    [Column("nfolio_note")] public string? FolioNote { get; set; }
    [Column("tpl_scope")] public string? TemplateScope { get; set; }
    [Column("tpl_verif_pre")] public string? TemplateVerificationPre { get; set; }
    [Column("tpl_sc")] public string? TemplateSubcontract { get; set; }
    [Column("tpl_sc_a")] public string? TemplateSubcontractA { get; set; }
    [Column("tpl_sc_b")] public string? TemplateSubcontractB { get; set; }
    [Column("tpl_sc_c")] public string? TemplateSubcontractC { get; set; }
    [Column("tpl_verif_start")] public string? TemplateVerificationStart { get; set; }
    [Column("tpl_verif")] public string? TemplateVerification { get; set; }
    [Column("tpl_verif_final")] public string? TemplateVerificationFinal { get; set; }
    [Column("tpl_extra")] public string? TemplateExtra { get; set; }
    [Column("bok")] public string? BodyOfKnowledge { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<MasterDocumentLink>(entity =>
        {
            entity.ToTable("doclink_m");
            // The three parts form one key, so a row is identified only by all three together.
            // DbSet.Find expects them in this order: allocation, package, id.
            entity.HasKey(e => new { e.AllocationCode, e.Package, e.DocumentLinkId });

            entity.Property(e => e.AllocationCode).HasColumnName("alloc").HasMaxLength(4);
            entity.Property(e => e.Package).HasColumnName("package").HasMaxLength(1);
            entity.Property(e => e.DocumentLinkId).HasColumnName("doclink_id").HasColumnType("numeric(5,0)");
            entity.Property(e => e.FolioNote).HasColumnName("nfolio_note").HasMaxLength(9);
            entity.Property(e => e.TemplateScope).HasColumnName("tpl_scope").HasMaxLength(3);
            entity.Property(e => e.TemplateVerificationPre).HasColumnName("tpl_verif_pre").HasMaxLength(3);
            entity.Property(e => e.TemplateSubcontract).HasColumnName("tpl_sc").HasMaxLength(3);
            entity.Property(e => e.TemplateSubcontractA).HasColumnName("tpl_sc_a").HasMaxLength(3);
            entity.Property(e => e.TemplateSubcontractB).HasColumnName("tpl_sc_b").HasMaxLength(3);
            entity.Property(e => e.TemplateSubcontractC).HasColumnName("tpl_sc_c").HasMaxLength(3);
            entity.Property(e => e.TemplateVerificationStart).HasColumnName("tpl_verif_start").HasMaxLength(3);
            entity.Property(e => e.TemplateVerification).HasColumnName("tpl_verif").HasMaxLength(3);
            entity.Property(e => e.TemplateVerificationFinal).HasColumnName("tpl_verif_final").HasMaxLength(3);
            entity.Property(e => e.TemplateExtra).HasColumnName("tpl_extra").HasMaxLength(9);
            entity.Property(e => e.BodyOfKnowledge).HasColumnName("bok").HasMaxLength(9);
        });
    }
}

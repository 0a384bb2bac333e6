using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    /// <summary>
    /// Represents a user document link in the doclink_u table.
    /// </summary>
    [Table("doclink_u")]
    public class UserDocumentLink
    {
        /// <summary>
        /// Gets or sets the allocation code.
        /// </summary>
        [Column("alloc")]
        public required string AllocationCode { get; set; }

        /// <summary>
        /// Gets or sets the package identifier.
        /// </summary>
        [Column("package")]
        public required string Package { get; set; }

        /// <summary>
        /// Gets or sets the document link ID.
        /// </summary>
        [Column("doclink_id")]
        public required int DocumentLinkId { get; set; }

        /// <summary>
        /// Gets or sets the folio note.
        /// </summary>
        [Column("nfolio_note")]
        public string? FolioNote { get; set; }

        /// <summary>
        /// Gets or sets the template scope.
        /// </summary>
        [Column("tpl_scope")]
        public string? TemplateScope { get; set; }

        /// <summary>
        /// Gets or sets the verification pre-template.
        /// </summary>
        [Column("tpl_verif_pre")]
        public string? TemplateVerificationPre { get; set; }

        /// <summary>
        /// Gets or sets the subcontract template.
        /// </summary>
        [Column("tpl_sc")]
        public string? TemplateSubcontract { get; set; }

        /// <summary>
        /// Gets or sets the subcontract A template.
        /// </summary>
        [Column("tpl_sc_a")]
        public string? TemplateSubcontractA { get; set; }

        /// <summary>
        /// Gets or sets the subcontract B template.
        /// </summary>
        [Column("tpl_sc_b")]
        public string? TemplateSubcontractB { get; set; }

        /// <summary>
        /// Gets or sets the subcontract C template.
        /// </summary>
        [Column("tpl_sc_c")]
        public string? TemplateSubcontractC { get; set; }

        /// <summary>
        /// Gets or sets the verification start template.
        /// </summary>
        [Column("tpl_verif_start")]
        public string? TemplateVerificationStart { get; set; }

        /// <summary>
        /// Gets or sets the verification template.
        /// </summary>
        [Column("tpl_verif")]
        public string? TemplateVerification { get; set; }

        /// <summary>
        /// Gets or sets the verification final template.
        /// </summary>
        [Column("tpl_verif_final")]
        public string? TemplateVerificationFinal { get; set; }

        /// <summary>
        /// Gets or sets the extra template.
        /// </summary>
        [Column("tpl_extra")]
        public string? TemplateExtra { get; set; }

        /// <summary>
        /// Gets or sets the body of knowledge.
        /// </summary>
        [Column("bok")]
        public string? BodyOfKnowledge { get; set; }

        /// <summary>
        /// Configures the entity model builder for EF Core.
        /// </summary>
        /// <param name="modelBuilder">The model builder to configure.</param>
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            // The fluent settings made here win over the [Table] and [Column] attributes on this
            // class. Where both give a value, this block decides the mapping.
            modelBuilder.Entity<UserDocumentLink>(entity =>
            {
                entity.ToTable("doclink_u");
                // The composite key makes a row unique only by allocation, package and link ID
                // together. The same DocumentLinkId may repeat under other allocations or
                // packages. Key order follows the anonymous type, so reordering it changes the
                // primary key column order in migrations.
                entity.HasKey(e => new { e.AllocationCode, e.Package, e.DocumentLinkId });

                entity.Property(e => e.AllocationCode).HasColumnName("alloc").HasMaxLength(4);
                entity.Property(e => e.Package).HasColumnName("package").HasMaxLength(1);
                // The property is an int, but the column holds at most five digits with no
                // fractional part. Values above 99999 fail at the database, not in .NET.
                entity.Property(e => e.DocumentLinkId).HasColumnName("doclink_id").HasColumnType("numeric(5,0)");
                // This column shares its name and nine-character length with the UserNote key. No
                // relationship between the two is configured here, so EF does not enforce any
                // link.
                entity.Property(e => e.FolioNote).HasColumnName("nfolio_note").HasMaxLength(9);
                // Nine template columns are capped at three characters, but TemplateExtra and
                // BodyOfKnowledge below allow nine. A longer code in a three-character column
                // fails on save.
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
}

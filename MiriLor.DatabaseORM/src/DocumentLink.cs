/*
 * Maps each row of the doclink table to a DocumentLink, identified by allocation code, package and
 * link number together, with optional text columns beside them. The attributes name the table and
 * columns, and ConfigureModelBuilder, given the context's ModelBuilder, repeats those names and
 * adds what the attributes here do not: the composite key, the maximum lengths and the numeric
 * type of the link number.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    [Table("doclink")]
    public class DocumentLink
    {
        [Column("alloc")]
        public required string AllocationCode { get; set; }
        [Column("package")]
        public required string Package { get; set; }
        /// <summary>
        /// Third key part; a given link number can recur as long as the allocation code or the
        /// package differs.
        /// </summary>
        [Column("doclink_id")]
        public required int DocumentLinkId { get; set; }
        [Column("nfolio_note")]
        public string? FolioNote { get; set; }
        [Column("tpl_scope")]
        public string? TemplateScope { get; set; }
        [Column("tpl_verif_pre")]
        public string? TemplateVerificationPre { get; set; }
        [Column("tpl_sc")]
        public string? TemplateSubcontract { get; set; }
        [Column("tpl_sc_a")]
        public string? TemplateSubcontractA { get; set; }
        [Column("tpl_sc_b")]
        public string? TemplateSubcontractB { get; set; }
        [Column("tpl_sc_c")]
        public string? TemplateSubcontractC { get; set; }
        [Column("tpl_verif_start")]
        public string? TemplateVerificationStart { get; set; }
        [Column("tpl_verif")]
        public string? TemplateVerification { get; set; }
        [Column("tpl_verif_final")]
        public string? TemplateVerificationFinal { get; set; }
        [Column("tpl_extra")]
        public string? TemplateExtra { get; set; }
        [Column("bok")]
        public string? BodyOfKnowledge { get; set; }

        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<DocumentLink>(entity =>
            {
                entity.ToTable("doclink");
                // Without this call EF Core's naming convention would take DocumentLinkId alone as
                // the key, because it matches the class name plus Id, and rows sharing a link
                // number under different allocations would collide.
                entity.HasKey(e => new { e.AllocationCode, e.Package, e.DocumentLinkId });

                // Maximum lengths are model metadata; EF Core does not check them before saving,
                // so an over-long string is only refused, if at all, by the database.
                entity.Property(e => e.AllocationCode).HasColumnName("alloc").HasMaxLength(4);
                entity.Property(e => e.Package).HasColumnName("package").HasMaxLength(1);
                // numeric(5,0) holds whole numbers of up to five digits, so 99999 fits while
                // 100000 exceeds the column's precision even though it fits in an int.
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
}

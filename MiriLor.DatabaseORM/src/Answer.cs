/*
 * Maps the answers table for Entity Framework Core, with one row for each combination of folio
 * note, template and question. ConfigureModelBuilder sets that three-part key and the length of
 * each column. The key members must be set at construction, while every other string starts as an
 * empty string rather than null.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    [Table("answers")]
    public class Answer
    {
        [Column("nfolio_note")]
        public required string FolioNote { get; set; }

        [Column("q_template_692")]
        public required string QuestionTemplate692 { get; set; }

        [Column("question_id")]
        public required string QuestionId { get; set; }

        /// <summary>
        /// Because these properties default to string.Empty, an Answer created without them writes
        /// empty strings, not nulls, to their columns.
        /// </summary>
        [Column("revision")]
        public string Revision { get; set; } = string.Empty;

        [Column("answer_text")]
        public string AnswerText { get; set; } = string.Empty;

        [Column("answer_type")]
        public string AnswerType { get; set; } = string.Empty;

        [Column("proj")]
        public string Project { get; set; } = string.Empty;

        [Column("alloc")]
        public string Allocation { get; set; } = string.Empty;

        [Column("zendaza_tag")]
        public string ZendazaTag { get; set; } = string.Empty;

        [Column("search_tag")]
        public string SearchTag { get; set; } = string.Empty;
        
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Answer>(entity =>
            {
                entity.ToTable("answers");
                // A row is unique only on all three parts together, so the same question id can
                // appear under many folio notes or templates.
                entity.HasKey(e => new { e.FolioNote, e.QuestionTemplate692, e.QuestionId });

                entity.Property(e => e.FolioNote).HasColumnName("nfolio_note").HasMaxLength(9);
                entity.Property(e => e.QuestionTemplate692).HasColumnName("q_template_692").HasMaxLength(6);
                entity.Property(e => e.QuestionId).HasColumnName("question_id").HasMaxLength(6);
                entity.Property(e => e.Revision).HasColumnName("revision").HasMaxLength(2);
                entity.Property(e => e.AnswerText).HasColumnName("answer_text").HasMaxLength(300);
                entity.Property(e => e.AnswerType).HasColumnName("answer_type").HasMaxLength(1);
                // Project and Allocation use the same lengths, 7 and 4, as the proj and alloc
                // columns in Accrual. No relationship to those tables is configured here.
                entity.Property(e => e.Project).HasColumnName("proj").HasMaxLength(7);
                entity.Property(e => e.Allocation).HasColumnName("alloc").HasMaxLength(4);
                entity.Property(e => e.ZendazaTag).HasColumnName("zendaza_tag").HasMaxLength(25);
                entity.Property(e => e.SearchTag).HasColumnName("search_tag").HasMaxLength(10);
            });
        }
    }
}

/*
 * Maps rows of the questions_m table onto MasterQuestion objects for EF Core, identifying each row
 * by the combination of template, question id and revision. Table and column names come from
 * attributes, while ConfigureModelBuilder sets the composite key, string lengths and numeric
 * types. Unlike the pay-sequence mapping, it does not call ToTable, so the [Table] attribute alone
 * names the table.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Because the fluent configuration sets no table name, removing this attribute would leave EF to
/// name the table by convention.
/// </summary>
[Table("questions_m")]
public class MasterQuestion
{
    /// <summary>
    /// The three required key properties must be set in every object initializer, and together they
    /// form the primary key. No two rows may share all three values, but rows with the same
    /// template and question id can differ by revision.
    /// </summary>
    [Column("q_template_692")]
    public required string QuestionTemplate692 { get; set; }

    [Column("question_id")]
    public required string QuestionId { get; set; }

    [Column("revision")]
    public required string Revision { get; set; }

    /// <summary>
    /// numeric(3,0) holds whole numbers from -999 to 999, and answer_max_length uses the same type.
    /// </summary>
    [Column("seq")]
    public decimal? Sequence { get; set; }

    [Column("question_text")]
    public string? QuestionText { get; set; }

    [Column("answer_type")]
    public string? AnswerType { get; set; }

    [Column("answer_max_length")]
    public decimal? AnswerMaxLength { get; set; }

    [Column("specs")]
    public string? Specifications { get; set; }

    /// <summary>
    /// numeric(1,0) holds a single digit from -9 to 9 with no decimal places, and bypass uses the
    /// same type.
    /// </summary>
    [Column("required")]
    public decimal? Required { get; set; }

    [Column("default_answer")]
    public string? DefaultAnswer { get; set; }

    [Column("clarifier")]
    public string? Clarifier { get; set; }

    [Column("header")]
    public string? Header { get; set; }

    [Column("zendaza_tag")]
    public string? ZendazaTag { get; set; }

    [Column("search_tag")]
    public string? SearchTag { get; set; }

    [Column("code_type")]
    public string? CodeType { get; set; }

    [Column("bypass")]
    public decimal? Bypass { get; set; }

    /// <summary>
    /// Registers MasterQuestion's key, column names, lengths and numeric types with the given
    /// ModelBuilder while the model is built. Revision is not marked IsRequired here, but EF treats
    /// it as required anyway because it is part of the key.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<MasterQuestion>(entity =>
        {
            entity.HasKey(e => new { e.QuestionTemplate692, e.QuestionId, e.Revision });

            // q_template_692 (varchar(6)) -> q_template_692
            entity.Property(e => e.QuestionTemplate692).HasColumnName("q_template_692").HasMaxLength(6).IsRequired();

            // question_id (varchar(6)) -> question_id
            entity.Property(e => e.QuestionId).HasColumnName("question_id").HasMaxLength(6).IsRequired();

            // revision (varchar(2)) -> revision
            entity.Property(e => e.Revision).HasColumnName("revision").HasMaxLength(2);

            // seq (numeric(3,0)) -> seq
            entity.Property(e => e.Sequence).HasColumnName("seq").HasColumnType("numeric(3,0)");

            // question_text (varchar(300)) -> question_text
            entity.Property(e => e.QuestionText).HasColumnName("question_text").HasMaxLength(300);

            // answer_type (varchar(1)) -> answer_type
            entity.Property(e => e.AnswerType).HasColumnName("answer_type").HasMaxLength(1);

            // answer_max_length (numeric(3,0)) -> answer_max_length
            entity.Property(e => e.AnswerMaxLength).HasColumnName("answer_max_length").HasColumnType("numeric(3,0)");

            // specs (varchar(300)) -> specs
            entity.Property(e => e.Specifications).HasColumnName("specs").HasMaxLength(300);

            // required (numeric(1,0)) -> required
            entity.Property(e => e.Required).HasColumnName("required").HasColumnType("numeric(1,0)");

            // default_answer (varchar(300)) -> default_answer
            entity.Property(e => e.DefaultAnswer).HasColumnName("default_answer").HasMaxLength(300);

            // clarifier (varchar(300)) -> clarifier
            entity.Property(e => e.Clarifier).HasColumnName("clarifier").HasMaxLength(300);

            // header (varchar(300)) -> header
            entity.Property(e => e.Header).HasColumnName("header").HasMaxLength(300);

            // zendaza_tag (varchar(25)) -> zendaza_tag
            entity.Property(e => e.ZendazaTag).HasColumnName("zendaza_tag").HasMaxLength(25);

            // search_tag (varchar(10)) -> search_tag
            entity.Property(e => e.SearchTag).HasColumnName("search_tag").HasMaxLength(10);

            // code_type (varchar(3)) -> code_type
            entity.Property(e => e.CodeType).HasColumnName("code_type").HasMaxLength(3);

            // bypass (numeric(1,0)) -> bypass
            entity.Property(e => e.Bypass).HasColumnName("bypass").HasColumnType("numeric(1,0)");
        });
    }
}

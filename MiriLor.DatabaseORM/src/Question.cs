/*
 * Maps rows of the questions table to objects for Entity Framework Core, one object per revision
 * of a question within a template. The column attributes give the names, while
 * ConfigureModelBuilder adds the three-part key, the text length limits and the precision of the
 * numeric columns. The three key properties are C# required members, so any code that creates a
 * Question must set them in its object initializer.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract
{
	[Table("questions")]
	public class Question
	{

		[Column("q_template_692")]
		public required string QuestionTemplate692 { get; set; }

		[Column("question_id")]
		public required string QuestionId { get; set; }

		[Column("revision")]
		public required string Revision { get; set; }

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
		/// Configures the parent model builder for the custom object.
		/// </summary>
		/// <param name="modelBuilder">The parent model builder.</param>
		public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
		{
			modelBuilder.Entity<Question>(entity =>
			{
				// A question is identified by template, id and revision together, so several
				// revisions of one question id can exist side by side.
				entity.HasKey(e => new { e.QuestionTemplate692, e.QuestionId, e.Revision });

				entity.Property(e => e.QuestionTemplate692)
					.HasColumnName("q_template_692")
					.HasMaxLength(6)
					.IsRequired();

				entity.Property(e => e.QuestionId)
					.HasColumnName("question_id")
					.HasMaxLength(6)
					.IsRequired();

				// Revision has no IsRequired call, but as part of the key Entity Framework Core
				// still treats it as non-nullable, and it holds at most two characters.
				entity.Property(e => e.Revision)
					.HasColumnName("revision")
					.HasMaxLength(2);

				// numeric(3,0) keeps whole numbers of up to three digits, so a sequence from -999
				// to 999 fits while 1000 does not.
				entity.Property(e => e.Sequence)
					.HasColumnName("seq")
					.HasColumnType("numeric(3,0)");

				entity.Property(e => e.QuestionText)
					.HasColumnName("question_text")
					.HasMaxLength(300);

				entity.Property(e => e.AnswerType)
					.HasColumnName("answer_type")
					.HasMaxLength(1);

				entity.Property(e => e.AnswerMaxLength)
					.HasColumnName("answer_max_length")
					.HasColumnType("numeric(3,0)");

				entity.Property(e => e.Specifications)
					.HasColumnName("specs")
					.HasMaxLength(300);

				// numeric(1,0) limits the value to a single digit, and the nullable decimal comes
				// back as null when the column holds NULL.
				entity.Property(e => e.Required)
					.HasColumnName("required")
					.HasColumnType("numeric(1,0)");

				entity.Property(e => e.DefaultAnswer)
					.HasColumnName("default_answer")
					.HasMaxLength(300);

				entity.Property(e => e.Clarifier)
					.HasColumnName("clarifier")
					.HasMaxLength(300);

				entity.Property(e => e.Header)
					.HasColumnName("header")
					.HasMaxLength(300);

				entity.Property(e => e.ZendazaTag)
					.HasColumnName("zendaza_tag")
					.HasMaxLength(25);

				entity.Property(e => e.SearchTag)
					.HasColumnName("search_tag")
					.HasMaxLength(10);

				entity.Property(e => e.CodeType)
					.HasColumnName("code_type")
					.HasMaxLength(3);

				entity.Property(e => e.Bypass)
					.HasColumnName("bypass")
					.HasColumnType("numeric(1,0)");
			});
		}
	}
}

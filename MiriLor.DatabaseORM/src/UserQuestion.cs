using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the questions_u table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("questions_u")]
public class UserQuestion
{
    [Column("q_template_692")]
    public required string QuestionTemplate692 { get; set; }

    [Column("question_id")]
    public required string QuestionId { get; set; }

    [Column("revision")]
    public required string Revision { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<UserQuestion>(entity =>
        {
            entity.ToTable("questions_u");
            entity.HasKey(e => new { e.QuestionTemplate692, e.QuestionId, e.Revision });
        });
    }
}

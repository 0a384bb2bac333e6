using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the templates_u table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("templates_u")]
public class UserTemplate
{
    [Column("sent_group_660")]
    public required string SentGroup660 { get; set; }

    [Column("template_id")]
    public required string TemplateId { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<UserTemplate>(entity =>
        {
            entity.ToTable("templates_u");
            entity.HasKey(e => new { e.SentGroup660, e.TemplateId });
        });
    }
}

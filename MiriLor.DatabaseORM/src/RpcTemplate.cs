using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the rpctemplates table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("rpctemplates")]
public class RpcTemplate
{
    [Column("rpc")]
    public required string RpcId { get; set; }

    [Column("template_id")]
    public required string TemplateId { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<RpcTemplate>(entity =>
        {
            entity.ToTable("rpctemplates");
            entity.HasKey(e => new { e.RpcId, e.TemplateId });
        });
    }
}

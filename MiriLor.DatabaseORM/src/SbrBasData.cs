using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the sbrbasdata table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("sbrbasdata")]
public class SbrBasData
{
    [Column("master_id")]
    public required int MasterId { get; set; }

    [Column("revision")]
    public required string Revision { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<SbrBasData>(entity =>
        {
            entity.ToTable("sbrbasdata");
            entity.HasKey(e => new { e.MasterId, e.Revision });
        });
    }
}

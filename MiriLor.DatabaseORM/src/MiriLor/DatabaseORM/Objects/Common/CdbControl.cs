using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Common;

/// <summary>
/// Row of the cdb_controls table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("cdb_controls")]
public class CdbControl
{
    [Column("ctl")]
    public required string Control { get; set; }

    [Column("seq")]
    public required int Sequence { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<CdbControl>(entity =>
        {
            entity.ToTable("cdb_controls");
            entity.HasKey(e => new { e.Control, e.Sequence });
        });
    }
}

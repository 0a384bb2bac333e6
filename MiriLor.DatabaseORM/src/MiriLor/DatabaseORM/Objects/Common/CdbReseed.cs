using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Common;

/// <summary>
/// Row of the cdb_reseed table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("cdb_reseed")]
public class CdbReseed
{
    [Column("program")]
    public required string Program { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<CdbReseed>(entity =>
        {
            entity.ToTable("cdb_reseed");
            entity.HasKey(e => e.Program);
        });
    }
}

using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Common;

/// <summary>
/// Row of the cdb_contracts table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("cdb_contracts")]
public class CdbContract
{
    [Column("contract")]
    public required string ContractNumber { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<CdbContract>(entity =>
        {
            entity.ToTable("cdb_contracts");
            entity.HasKey(e => e.ContractNumber);
        });
    }
}

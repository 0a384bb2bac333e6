using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Common;

/// <summary>
/// Row of the cdb_devices table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("cdb_devices")]
public class CdbDevice
{
    [Column("device")]
    public required string DeviceId { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<CdbDevice>(entity =>
        {
            entity.ToTable("cdb_devices");
            entity.HasKey(e => e.DeviceId);
        });
    }
}

using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Common;

/// <summary>
/// Row of the cdb_userdevices table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("cdb_userdevices")]
public class CdbUserDevice
{
    [Column("rpc")]
    public required string RpcId { get; set; }

    [Column("device")]
    public required string DeviceId { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<CdbUserDevice>(entity =>
        {
            entity.ToTable("cdb_userdevices");
            entity.HasKey(e => new { e.RpcId, e.DeviceId });
        });
    }
}

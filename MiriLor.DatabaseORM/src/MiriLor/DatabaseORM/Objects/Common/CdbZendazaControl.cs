using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Common;

/// <summary>
/// Control values of the common database, shaped like the contract database's mulicontrols
/// (ZendazaControl): one value per control key.
/// </summary>
[Table("cdb_mulicontrols")]
public class CdbZendazaControl
{
    [Column("cert_ctl")]
    public string CertCtl { get; set; } = string.Empty;

    [Column("data_stuff")]
    public string DataStuff { get; set; } = string.Empty;

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<CdbZendazaControl>(entity =>
        {
            entity.ToTable("cdb_mulicontrols");
            entity.HasKey(e => e.CertCtl);

            entity.Property(e => e.CertCtl).HasColumnName("cert_ctl").HasMaxLength(9);
            entity.Property(e => e.DataStuff).HasColumnName("data_stuff").HasMaxLength(200);
        });
    }
}

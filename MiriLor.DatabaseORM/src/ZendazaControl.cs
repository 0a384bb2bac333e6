/*
 * Maps rows of the mulicontrols table, each keyed by CertCtl and carrying one string of up to 200
 * characters. The table name, unlike the class name, is set both by attribute and in
 * ConfigureModelBuilder.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    [Table("mulicontrols")]
    public class ZendazaControl
    {
        [Column("cert_ctl")]
        public string CertCtl { get; set; } = string.Empty;

        [Column("data_stuff")]
        public string DataStuff { get; set; } = string.Empty;

        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<ZendazaControl>(entity =>
            {
                entity.ToTable("mulicontrols");
                entity.HasKey(e => e.CertCtl);

                entity.Property(e => e.CertCtl).HasColumnName("cert_ctl").HasMaxLength(9);
                entity.Property(e => e.DataStuff).HasColumnName("data_stuff").HasMaxLength(200);
            });
        }
    }
}

/*
 * Maps the postcd_aus table of postcodes, towns and optional states through Entity Framework Core,
 * with nullable reference types enabled.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("postcd_aus")]
public class AustralianPostcode
{
    [Column("code")]
    public required string Code { get; set; }

    [Column("town")]
    public required string Town { get; set; }

    [Column("state")]
    public string? State { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<AustralianPostcode>(entity =>
        {
            entity.ToTable("postcd_aus");
            // Code and town together are the key, so one four-character postcode can list several
            // towns and a town can appear under several postcodes.
            entity.HasKey(e => new { e.Code, e.Town });

            entity.Property(e => e.Code).HasColumnName("code").HasMaxLength(4);
            entity.Property(e => e.Town).HasColumnName("town").HasMaxLength(30);
            entity.Property(e => e.State).HasColumnName("state").HasMaxLength(3);
        });
    }
}

/*
 * Maps the updatestatus table, one row per database version and program, with stage, sequence,
 * status and modification details. ConfigureModelBuilder sets the composite key, the numeric
 * column types and a UTC conversion for the timestamp.
 */
namespace MiriLor.DatabaseORM.Objects.Contract;

using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

[Table("updatestatus")]
public class UpdateStatus
{
    /// <summary>
    /// Database update version. E.g. Apply 8.0.0.0 = 80000000
    /// </summary>
    [Column("db_version")]
    public required int DbVersion { get; set; }

    /// <summary>
    /// Program Name
    /// </summary>
    [Column("program")]
    public required string Program { get; set; }

    [Column("seq")]
    public int Seq { get; set; }

    [Column("status_fl")]
    public string? StatusFl { get; set; }

    /// <summary>
    /// 1 = sql, 2 = procs/fns/etc, 3 = data changes
    /// </summary>
    [Column("stage")]
    public int Stage { get; set; }

    /// <summary>
    /// For manual update. Format: yyxxxx
    /// </summary>
    [Column("version")]
    public string? Version { get; set; }

    [Column("des")]
    public string? Description { get; set; }

    [Column("auto_u_mod_date")]
    public DateTime? AutoUModDate { get; set; }

    /// <summary>
    /// Rebuild of rpc file
    /// </summary>
    [Column("rpc_mod")]
    public string? RpcMod { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<UpdateStatus>(entity =>
        {
            // The same program can have one row per db_version.
            entity.HasKey(e => new { e.DbVersion, e.Program });
            // numeric(8,0) allows up to eight digits, which fits 80000000 for 8.0.0.0.
            entity.Property(e => e.DbVersion).HasColumnName("db_version").HasColumnType("numeric(8,0)").IsRequired();
            entity.Property(e => e.Program).HasColumnName("program").HasMaxLength(20).IsRequired();
            // Seq and Stage are numeric(3,0), so they hold at most three digits.
            entity.Property(e => e.Seq).HasColumnName("seq").HasColumnType("numeric(3,0)").IsRequired();
            entity.Property(e => e.StatusFl).HasColumnName("status_fl").HasMaxLength(1);
            entity.Property(e => e.Stage).HasColumnName("stage").HasColumnType("numeric(3,0)").IsRequired();
            entity.Property(e => e.Version).HasColumnName("version").HasMaxLength(6);
            entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(60);
            // On write, UTC values pass through unchanged and others go through ToUniversalTime,
            // which treats Unspecified values as local time. On read, the stored value is only
            // marked as UTC and is not shifted. So 10:00 local at UTC+2 is stored and read back as
            // 08:00 UTC. Null stays null in both directions.
            entity.Property(e => e.AutoUModDate)
                .HasColumnName("auto_u_mod_date")
                .HasColumnType("timestamp without time zone")
                .HasConversion(
                    v => v.HasValue ? v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime() : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);
            entity.Property(e => e.RpcMod).HasColumnName("rpc_mod").HasMaxLength(6);
        });
    }
}

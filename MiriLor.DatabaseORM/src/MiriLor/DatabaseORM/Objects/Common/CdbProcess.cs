using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Common;

/// <summary>
/// One running desktop-application process: who runs it, in which contract database (the single
/// letter after the contract number) and which program.
/// </summary>
[Table("cdb_processes")]
public class CdbProcess
{
    [Column("pid")]
    public long ProcessId { get; set; }

    [Column("rpc")]
    public string? RpcId { get; set; }

    [Column("database")]
    public string? DbId { get; set; }

    [Column("prog")]
    public string? Program { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<CdbProcess>(entity =>
        {
            entity.ToTable("cdb_processes");
            entity.HasKey(e => e.ProcessId);

            entity.Property(e => e.ProcessId).HasColumnName("pid").ValueGeneratedNever();
            entity.Property(e => e.RpcId).HasColumnName("rpc").HasMaxLength(6);
            entity.Property(e => e.DbId).HasColumnName("database").HasMaxLength(1);
            entity.Property(e => e.Program).HasColumnName("prog").HasMaxLength(6);
        });
    }
}

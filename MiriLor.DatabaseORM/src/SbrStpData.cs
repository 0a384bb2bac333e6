/*
 * Maps rows of the sbrstpdata table, each holding one data value and its type label for a master
 * number, revision, rpc and code. Those four columns form the composite key. ConfigureModelBuilder
 * adds the numeric(6,0) master column, length limits and the database default for revision.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("sbrstpdata")]
public class SbrStpData
{
    /// <summary>
    /// Declared as int here but long in the other two entities. numeric(6,0) fits either type,
    /// since its largest value is 999999.
    /// </summary>
    [Column("master_id")]
    public required int MasterId { get; set; }
    
    [Column("revision")]
    public string Revision { get; set; } = "a";
    
    [Column("rpc")]
    public string RpcId { get; set; } = " ";

    // 复合主键其他列
    [Column("zendaza_stp_code")]
    public required string ZendazaStpCode { get; set; }

    [Column("data_field")]
    public string? DataField { get; set; }

    [Column("data_type")]
    public string? DataType { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<SbrStpData>(entity =>
        {
            entity.ToTable("sbrstpdata");
            // 定义复合主键
            entity.HasKey(e => new { e.MasterId, e.Revision, 
                
                e.RpcId,
                e.ZendazaStpCode });
            
            entity.Property(e => e.MasterId)
                .HasColumnName("master_id")
                .HasColumnType("numeric(6,0)");
            entity.Property(e => e.Revision)
                .HasColumnName("revision")
                .HasMaxLength(1)
                .HasDefaultValue("a");
            // Unlike sbrstp2data, rpc gets no database default. The single-space initializer is
            // the only source of its value when callers leave it unset.
            entity.Property(e => e.RpcId)
                .HasColumnName("rpc")
                .HasMaxLength(6);
            entity.Property(e => e.ZendazaStpCode)
                .HasColumnName("zendaza_stp_code")
                .HasMaxLength(5);

            // Same limits as in sbrstp2data: 1024 characters for the value and 20 for its type
            // label.
            entity.Property(e => e.DataField)
                .HasColumnName("data_field")
                .HasMaxLength(1024);

            entity.Property(e => e.DataType)
                .HasColumnName("data_type")
                .HasMaxLength(20);
        });
    }
}

/*
 * Maps the "tranlog" change-log table for EF Core, with one row per change identified by RpcId,
 * time and sequence number. ConfigureModelBuilder adds what the attributes cannot express: the
 * composite key, UTC handling for the timestamp, database generation of Seq, and converters that
 * trim trailing spaces from short code columns on read.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// 異動記錄檔 (Tranlog)
/// </summary>
[Table("tranlog")]
public class Tranlog
{
    /// <summary>辦事櫃檯</summary>
    [Column("rpc")]
    public required string RpcId { get; set; }

    /// <summary>異動時間</summary>
    [Column("auto_i_action_date")]
    public DateTime AutoIActionDate { get; set; }

    /// <summary>同一時間異動序號</summary>
    [Column("seq")]
    public int Seq { get; set; }

    /// <summary>異動時間適用的時區</summary>
    [Column("auto_i_action_date_tz")]
    public string? AutoIActionDateTz { get; set; }

    /// <summary>異動檔案</summary>
    [Column("table_name")]
    public string? TableName { get; set; }

    /// <summary>異動唯一索引鍵</summary>
    [Column("table_key")]
    public string? TableKey { get; set; }

    /// <summary>異動類別</summary>
    [Column("action_type")]
    public string? ActionType { get; set; }

    /// <summary>異動程式</summary>
    [Column("prog")]
    public string? Prog { get; set; }

    /// <summary>重大事件內碼</summary>
    [Column("issue")]
    public string? Issue { get; set; }

    /// <summary>異動人</summary>
    [Column("who")]
    public string? Who { get; set; }

    /// <summary>Project No.</summary>
    [Column("proj")]
    public string? Proj { get; set; }

    /// <summary>Order No.</summary>
    [Column("ord")]
    public string? Ord { get; set; }

    /// <summary>庫檔代號</summary>
    [Column("store_doc")]
    public string? StoreDoc { get; set; }

    /// <summary>異動內容</summary>
    [Column("remark")]
    public string? Remark { get; set; }

    /// <summary>保留異動記錄</summary>
    [Column("keep_201")]
    public string? Keep201 { get; set; }

    /// <summary>是否作為乘載單整入出庫引用</summary>
    [Column("impact_208")]
    public string? Impact208 { get; set; }

    /// <summary>
    /// 配置 EF Core ModelBuilder
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Tranlog>(entity =>
        {
            // Rows are keyed by (RpcId, AutoIActionDate, Seq), so Seq separates entries that share
            // the same RpcId and timestamp.
            entity.HasKey(e => new { e.RpcId, e.AutoIActionDate, e.Seq });

            entity.Property(e => e.RpcId).HasColumnName("rpc").HasMaxLength(6).IsRequired();
            // On write, a Utc value is stored unchanged and any other Kind goes through
            // ToUniversalTime, which treats Unspecified as local time. For example, on a machine
            // at UTC+8, 10:00 Local becomes 02:00 UTC. On read, the Kind is set to Utc without
            // shifting the clock value, so loaded times are always UTC. Because this column is
            // part of the key, the same conversion applies when matching keys.
            entity.Property(e => e.AutoIActionDate)
                .HasColumnName("auto_i_action_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.Kind == DateTimeKind.Utc ? v : v.ToUniversalTime(),
                    v => DateTime.SpecifyKind(v, DateTimeKind.Utc))
                .IsRequired();
            // Seq is generated on insert. A new entity left at 0 gets its value from the database,
            // which is read back after SaveChanges, while a non-zero Seq set by the caller is sent
            // as given.
            entity.Property(e => e.Seq).HasColumnName("seq").ValueGeneratedOnAdd().IsRequired();
            entity.Property(e => e.AutoIActionDateTz).HasColumnName("auto_i_action_date_tz").HasMaxLength(40);
            // These converters pass values through unchanged on write and apply TrimEnd on read,
            // so a padded value stored as "AB   " loads as "AB"; null stays null.
            entity.Property(e => e.TableName).HasColumnName("table_name").HasMaxLength(20)
                .HasConversion(v => v, v => v != null ? v.TrimEnd() : null!);
            entity.Property(e => e.TableKey).HasColumnName("table_key").HasMaxLength(35)
                .HasConversion(v => v, v => v != null ? v.TrimEnd() : null!);
            entity.Property(e => e.ActionType).HasColumnName("action_type").HasMaxLength(1)
                .HasConversion(v => v, v => v != null ? v.TrimEnd() : null!);
            entity.Property(e => e.Prog).HasColumnName("prog").HasMaxLength(6)
                .HasConversion(v => v, v => v != null ? v.TrimEnd() : null!);
            entity.Property(e => e.Issue).HasColumnName("issue").HasMaxLength(5)
                .HasConversion(v => v, v => v != null ? v.TrimEnd() : null!);
            entity.Property(e => e.Who).HasColumnName("who").HasMaxLength(6)
                .HasConversion(v => v, v => v != null ? v.TrimEnd() : null!);
            entity.Property(e => e.Proj).HasColumnName("proj").HasMaxLength(7)
                .HasConversion(v => v, v => v != null ? v.TrimEnd() : null!);
            entity.Property(e => e.Ord).HasColumnName("ord").HasMaxLength(8)
                .HasConversion(v => v, v => v != null ? v.TrimEnd() : null!);
            entity.Property(e => e.StoreDoc).HasColumnName("store_doc").HasMaxLength(11)
                .HasConversion(v => v, v => v != null ? v.TrimEnd() : null!);
            // Remark, like AutoIActionDateTz, has no converter, so any trailing blanks in it are
            // returned as stored.
            entity.Property(e => e.Remark).HasColumnName("remark").HasMaxLength(800);
            entity.Property(e => e.Keep201).HasColumnName("keep_201").HasMaxLength(1)
                .HasConversion(v => v, v => v != null ? v.TrimEnd() : null!);
            entity.Property(e => e.Impact208).HasColumnName("impact_208").HasMaxLength(1)
                .HasConversion(v => v, v => v != null ? v.TrimEnd() : null!);
        });
    }
}

/*
 * Maps rows of the sbrstp2data table. Each row holds one data value and its type label for a
 * combination of master number, revision, rpc, income stream, country code and code. All six of
 * those columns form the primary key, so one master revision can have many rows, one per distinct
 * combination. ConfigureModelBuilder supplies the key, the numeric(6,0) master column, length
 * limits and the database defaults for revision and rpc.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("sbrstp2data")]
public class SbrStp2Data
{
    /// <summary>
    /// Not marked required, so an unset value stays 0. numeric(6,0) accepts 0, so the row is stored
    /// under master 0 rather than raising an error.
    /// </summary>
    [Column("master_id")]
    public long MasterId { get; set; }
    
    [Column("revision")]
    public string Revision { get; set; } = "a";
    
    /// <summary>
    /// Key columns cannot be null, so a single space is used here and as the database default when
    /// no rpc value is given.
    /// </summary>
    [Column("rpc")]
    public string RpcId { get; set; } = " ";

    // 复合主键其他列
    [Column("income_stream_541")]
    public required string IncomeStream541 { get; set; }

    [Column("country_code")]
    public required string CountryCode { get; set; }

    /// <summary>
    /// The key column name is spelled "zendaza", and must match the database exactly.
    /// </summary>
    [Column("zendaza_stp2_code")]
    public required string ZendazaStp2Code { get; set; }

    [Column("data_field")]
    public string? DataField { get; set; }

    [Column("data_type")]
    public string? DataType { get; set; }

    /// <summary>
    /// Declares the six-part key, then pins each column's type or length. The five-character limit
    /// on the code column also bounds that key part.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<SbrStp2Data>(entity =>
        {
            entity.ToTable("sbrstp2data");
            // 定义复合主键
            entity.HasKey(e => new { e.MasterId, e.Revision, 
                
                e.RpcId,
                e.IncomeStream541,
                e.CountryCode,
                e.ZendazaStp2Code });
            
            entity.Property(e => e.MasterId)
                .HasColumnName("master_id")
                .HasColumnType("numeric(6,0)");
            entity.Property(e => e.Revision)
                .HasColumnName("revision")
                .HasMaxLength(1)
                .HasDefaultValue("a");
            entity.Property(e => e.RpcId)
                .HasColumnName("rpc")
                .HasMaxLength(6)
                .HasDefaultValue(" ");
            entity.Property(e => e.IncomeStream541)
                .HasColumnName("income_stream_541")
                .HasMaxLength(3);

            entity.Property(e => e.CountryCode)
                .HasColumnName("country_code")
                .HasMaxLength(2);

            entity.Property(e => e.ZendazaStp2Code)
                .HasColumnName("zendaza_stp2_code")
                .HasMaxLength(5);

            // DataField holds up to 1024 characters and DataType up to 20. Neither is part of the
            // key, so they can be updated in place without changing the row's identity.
            entity.Property(e => e.DataField)
                .HasColumnName("data_field")
                .HasMaxLength(1024);

            entity.Property(e => e.DataType)
                .HasColumnName("data_type")
                .HasMaxLength(20);
        });
    }
}

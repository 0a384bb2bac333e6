/*
 * Maps auth_commit rows, each keyed by a nine-character folio, holding budget, recommended and
 * provided amounts plus creator, modifier and recommendation codes, through Entity Framework Core.
 * ConfigureModelBuilder sets column names, lengths and numeric types, converts the two audit
 * timestamps to UTC, and links each row to a Project through ProjectCode. Text fields default to
 * empty strings, and the two timestamps stay null until set.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("auth_commit")]
public class AuthCommit
{
    [Column("rfolio_risk2do")]
    public required string FolioRisk2do { get; set; }
    
    [Column("proj")]
    public required string ProjectCode { get; set; }
    
    [Column("alloc")]
    public string Allocation { get; set; } = string.Empty;
    
    [Column("elem")]
    public string Element { get; set; } = string.Empty;
    
    [Column("ord")]
    public string Order { get; set; } = string.Empty;
    
    [Column("budget_amount")]
    public decimal BudgetAmount { get; set; }
    
    [Column("recomd_org")]
    public string RecommendedOrganisation { get; set; } = string.Empty;
    
    [Column("recomd_amount")]
    public decimal RecommendedAmount { get; set; }
    
    [Column("rpc_creator")]
    public string RpcCreator { get; set; } = string.Empty;
    
    [Column("auto_i_create_date")]
    public DateTime? AutoICreateDate { get; set; }
    
    [Column("auto_i_create_date_tz")]
    public string AutoICreateDateTz { get; set; } = string.Empty;
    
    [Column("rpc_mod")]
    public string RpcModifier { get; set; } = string.Empty;
    
    [Column("auto_u_mod_date")]
    public DateTime? AutoUModificationDate { get; set; }
    
    [Column("auto_u_mod_date_tz")]
    public string AutoUModificationDateTz { get; set; } = string.Empty;
    
    [Column("keep_201")]
    public string Keep201 { get; set; } = string.Empty;
    
    [Column("rpc_recommend")]
    public string RpcRecommend { get; set; } = string.Empty;
    
    [Column("rpc_recommend_stat_418")]
    public string RpcRecommendStatus418 { get; set; } = string.Empty;
    
    [Column("provided_value")]
    public decimal ProvidedValue { get; set; }
    
    /// <summary>
    /// EF fills this from ProjectCode only when the related Project is loaded, for example with
    /// Include; otherwise it stays null.
    /// </summary>
    public virtual Project Project { get; set; }
    
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<AuthCommit>(entity =>
        {
            entity.ToTable("auth_commit");
            entity.HasKey(e => e.FolioRisk2do);

            entity.Property(e => e.FolioRisk2do).HasColumnName("rfolio_risk2do").HasMaxLength(9);
            entity.Property(e => e.ProjectCode).HasColumnName("proj").HasMaxLength(7);
            entity.Property(e => e.Allocation).HasColumnName("alloc").HasMaxLength(4);
            entity.Property(e => e.Element).HasColumnName("elem").HasMaxLength(4);
            entity.Property(e => e.Order).HasColumnName("ord").HasMaxLength(8);
            // Amounts keep two decimals; a value of 12.345 is rounded to 12.35 by the column.
            entity.Property(e => e.BudgetAmount).HasColumnName("budget_amount").HasColumnType("numeric(20,2)");
            entity.Property(e => e.RecommendedOrganisation).HasColumnName("recomd_org").HasMaxLength(6);
            entity.Property(e => e.RecommendedAmount).HasColumnName("recomd_amount").HasColumnType("numeric(20,2)");
            entity.Property(e => e.RpcCreator).HasColumnName("rpc_creator").HasMaxLength(6);
            // On write a UTC value passes unchanged and any other kind goes through
            // ToUniversalTime, which treats Unspecified as local time; on a machine at UTC+10, a
            // 09:00 local value is stored as 23:00 the previous day. On read the kind is set to
            // UTC, so callers get the UTC instant back rather than the original local clock time.
            entity.Property(e => e.AutoICreateDate).HasColumnName("auto_i_create_date")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? (DateTime?)(DateTimeKind.Utc == v.Value.Kind ? v.Value : v.Value.ToUniversalTime()) : null,
                    v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null)
                .HasColumnType("timestamp with time zone");
            // The time zone text sits in its own column of up to 40 characters; the conversion
            // above neither reads nor writes it.
            entity.Property(e => e.AutoICreateDateTz).HasColumnName("auto_i_create_date_tz").HasMaxLength(40);
            entity.Property(e => e.RpcModifier).HasColumnName("rpc_mod").HasMaxLength(6);
            // Same conversion as the creation timestamp, and a null stays null in both directions.
            entity.Property(e => e.AutoUModificationDate).HasColumnName("auto_u_mod_date")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? (DateTime?)(DateTimeKind.Utc == v.Value.Kind ? v.Value : v.Value.ToUniversalTime()) : null,
                    v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null)
                .HasColumnType("timestamp with time zone");
            entity.Property(e => e.AutoUModificationDateTz).HasColumnName("auto_u_mod_date_tz").HasMaxLength(40);
            entity.Property(e => e.Keep201).HasColumnName("keep_201").HasMaxLength(1);
            entity.Property(e => e.RpcRecommend).HasColumnName("rpc_recommend").HasMaxLength(6);
            entity.Property(e => e.RpcRecommendStatus418).HasColumnName("rpc_recommend_stat_418").HasMaxLength(1);
            entity.Property(e => e.ProvidedValue).HasColumnName("provided_value").HasColumnType("numeric(20,2)");

            // Joins on Project.ProjectCode named as the principal key, which EF treats as a unique
            // key of Project; NoAction leaves it to the database constraint to refuse deleting a
            // Project still referenced here, and EF neither cascades nor clears these rows.
            entity.HasOne(e => e.Project)
                .WithMany()
                .HasForeignKey(e => e.ProjectCode)
                .HasPrincipalKey(p => p.ProjectCode)
                .OnDelete(DeleteBehavior.NoAction);
        });
    }
}

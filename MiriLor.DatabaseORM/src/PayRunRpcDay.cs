using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Pay Run RPC entity representing employee payroll information within a pay run
/// Table: payrunrpcday
/// </summary>
[Table("payrunrpcday")]
public class PayRunRpcDay
{
    /// <summary>
    /// This is the first column of the composite key (rpc, payrun, mday).
    /// </summary>
    [Column("rpc")]
    public required string RpcId { get; set; }               // rpc varchar(6) NOT NULL
    
    /// <summary>
    /// Represents the numerical identifier for a specific pay run, typically used in the context of payroll management systems to track pay-related activities and entitlements.
    /// </summary>
    [Column("payrun")]
    public required int PayRun { get; set; }              // payrun numeric(6,0) NOT NULL
    
    /// <summary>
    /// Represents the day of the month in a numerical format.
    /// </summary>
    [Column("mday")]
    public required int MonthDay { get; set; }            // mday numeric(2,0) NOT NULL
    
    [Column("approver_rpc")]
    public string? ApproverRpc { get; set; }              // approver_rpc varchar(6) NULL
    
    /// <summary>
    /// Represents the date on which a pay run was approved by the approver in the payroll processing system.
    /// </summary>
    [Column("approver_date")]
    public DateTime? ApproverDate { get; set; }           // approver_date timestamp NULL
    
    /// <summary>
    /// Configures pay run day rpc entity
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PayRunRpcDay>(entity =>
        {
            // There is one row per rpc, pay run and day. The key order here sets the column order
            // of the primary key index.
            entity.HasKey(e => new { e.RpcId, e.PayRun, e.MonthDay });
            
            entity.Property(e => e.RpcId)
                .HasColumnName("rpc")
                .HasMaxLength(6)
                .IsRequired();

            entity.Property(e => e.PayRun)
                .HasColumnName("payrun")
                .HasColumnType("numeric(6,0)")
                .IsRequired();

            // numeric(2,0) allows only -99 to 99. Day-of-month limits are not enforced by this
            // mapping.
            entity.Property(e => e.MonthDay)
                .HasColumnName("mday")
                .HasColumnType("numeric(2,0)")
                .IsRequired();

            entity.Property(e => e.ApproverRpc)
                .HasColumnName("approver_rpc")
                .HasMaxLength(6);

            // The UTC conversion matches the approver date on PayRunRpc. Non-UTC values are
            // shifted with ToUniversalTime before they are saved.
            entity.Property(e => e.ApproverDate)
                .HasColumnName("approver_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
        });
    }
}

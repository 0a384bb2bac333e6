/*
 * Maps rows of the payrecharge table to an entity identified by financial year, payroll company,
 * receiving company and receiving profit centre together, with optional project, order and
 * single-character type fields. ConfigureModelBuilder sets the composite key and column lengths
 * but declares no relationship, so project and order values link to other tables only through
 * explicit queries.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("payrecharge")]
public class PayRecharge
{
    [Column("fin_year")]
    public required string FinancialYear { get; set; }         // PK

    [Column("payroll_coy")]
    public required string PayrollCompanyId { get; set; }      // PK

    [Column("receiving_coy")]
    public required string ReceivingCompanyId { get; set; }    // PK

    [Column("receiving_pc")]
    public required string ReceivingProfitCentreId { get; set; } // PK

    [Column("proj")]
    public string? ProjectCode { get; set; }
   
    [Column("ord")]
    public string? OrderNumber { get; set; }

    [Column("responsibility")]
    public string? Responsibility { get; set; }

    [Column("recharge_type")]
    public string? RechargeType { get; set; }

    [Column("charge_out_531")]
    public string? ChargeOut531 { get; set; }

    
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PayRecharge>(entity =>
        {
            // Key column order follows the anonymous type's member order. Two rows may share a
            // year and payroll company if the receiving company or profit centre differs. A
            // duplicate of all four is rejected.
            entity.HasKey(e => new
            {
                e.FinancialYear,
                e.PayrollCompanyId,
                e.ReceivingCompanyId,
                e.ReceivingProfitCentreId
            });

            entity.Property(e => e.FinancialYear)
                .HasColumnName("fin_year")
                .HasMaxLength(4)
                .IsRequired();

            // Each company and profit-centre id is one character, so a full key holds at most 4 +
            // 1 + 1 + 1 = 7 characters.
            entity.Property(e => e.PayrollCompanyId)
                .HasColumnName("payroll_coy")
                .HasMaxLength(1)
                .IsRequired();

            entity.Property(e => e.ReceivingCompanyId)
                .HasColumnName("receiving_coy")
                .HasMaxLength(1)
                .IsRequired();

            entity.Property(e => e.ReceivingProfitCentreId)
                .HasColumnName("receiving_pc")
                .HasMaxLength(1)
                .IsRequired();

            // Widths 7 and 8 match PayOrder's proj and ord columns.
            entity.Property(e => e.ProjectCode)
                .HasColumnName("proj")
                .HasMaxLength(7);

            entity.Property(e => e.OrderNumber)
                .HasColumnName("ord")
                .HasMaxLength(8);

            entity.Property(e => e.Responsibility)
                .HasColumnName("responsibility")
                .HasMaxLength(1);

            entity.Property(e => e.RechargeType)
                .HasColumnName("recharge_type")
                .HasMaxLength(1);

            entity.Property(e => e.ChargeOut531)
                .HasColumnName("charge_out_531")
                .HasMaxLength(1);
        });
    }
}

/*
 * Maps the pcpltable table, where each row holds decimal figures for one combination of calendar
 * year, month, company, allocation code, allocation project and project. The static method
 * registers the six-part key and the widths of the code columns. It also gives every amount
 * property the same fixed numeric type while leaving each one nullable.
 */
namespace MiriLor.DatabaseORM.Objects.Contract;

using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

[Table("pcpltable")]
public class PcPlTable
{
    /// <summary>
    /// All six key parts use the required modifier, so an object initializer must set each of them.
    /// The other strings start as null! and may stay unset in code.
    /// </summary>
    [Column("cal_year")]
    public required string CalYear { get; set; }

    [Column("month")]
    public required string Month { get; set; }

    [Column("company")]
    public required string CompanyId { get; set; }

    [Column("alloc_pl")]
    public required string AllocationPl { get; set; }

    [Column("alloc_proj")]
    public required string AllocationProjectCode { get; set; }

    [Column("proj")]
    public required string ProjectCode { get; set; }

    [Column("seq")]
    public string Sequence { get; set; } = null!;

    [Column("ifrs_seq")]
    public string IfrsSequence { get; set; } = null!;

    /// <summary>
    /// Each amount is nullable, so a missing figure is stored as NULL rather than zero. Sums or
    /// comparisons over these properties have to handle null.
    /// </summary>
    [Column("budget_me")]
    public decimal? BudgetMe { get; set; }

    [Column("committed_me")]
    public decimal? CommittedMe { get; set; }

    [Column("balance_tb")]
    public decimal? BalanceTb { get; set; }

    [Column("paid_tb")]
    public decimal? PaidTb { get; set; }

    [Column("approved_tb")]
    public decimal? ApprovedTb { get; set; }

    [Column("invoice_tb")]
    public decimal? InvoiceTb { get; set; }

    [Column("received_tb")]
    public decimal? ReceivedTb { get; set; }

    [Column("accrual")]
    public decimal? Accrual { get; set; }

    [Column("final_fcst")]
    public decimal? FinalFcst { get; set; }

    [Column("system_org_tb")]
    public decimal? SystemOrgTb { get; set; }

    [Column("status_385")]
    public string Status385 { get; set; } = null!;

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PcPlTable>(entity =>
        {
            entity.ToTable("pcpltable");

            // Key order matters, because DbSet.Find takes the six values in this order: year,
            // month, company, allocation code, allocation project, project. Every part is a string
            // compared as text, so a month stored as "03" is not found by a key value of "3", even
            // though both fit the two-character width.
            entity.HasKey(e => new { e.CalYear, e.Month, e.CompanyId, e.AllocationPl, e.AllocationProjectCode, e.ProjectCode });

            entity.Property(e => e.CalYear).HasColumnName("cal_year").HasMaxLength(4);
            entity.Property(e => e.Month).HasColumnName("month").HasMaxLength(2);
            entity.Property(e => e.CompanyId).HasColumnName("company").HasMaxLength(1);
            entity.Property(e => e.Sequence).HasColumnName("seq").HasMaxLength(3);
            entity.Property(e => e.AllocationPl).HasColumnName("alloc_pl").HasMaxLength(4);
            entity.Property(e => e.AllocationProjectCode).HasColumnName("alloc_proj").HasMaxLength(4);
            entity.Property(e => e.IfrsSequence).HasColumnName("ifrs_seq").HasMaxLength(100);
            entity.Property(e => e.ProjectCode).HasColumnName("proj").HasMaxLength(7);
            // numeric(20,2) keeps two fractional digits and at most eighteen integer digits. So a
            // value such as 12345.678 does not fit the scale exactly, and a magnitude of 10^18 or
            // more cannot be stored.
            entity.Property(e => e.BudgetMe).HasColumnName("budget_me").HasColumnType("numeric(20,2)");
            entity.Property(e => e.CommittedMe).HasColumnName("committed_me").HasColumnType("numeric(20,2)");
            entity.Property(e => e.BalanceTb).HasColumnName("balance_tb").HasColumnType("numeric(20,2)");
            entity.Property(e => e.PaidTb).HasColumnName("paid_tb").HasColumnType("numeric(20,2)");
            entity.Property(e => e.ApprovedTb).HasColumnName("approved_tb").HasColumnType("numeric(20,2)");
            entity.Property(e => e.InvoiceTb).HasColumnName("invoice_tb").HasColumnType("numeric(20,2)");
            entity.Property(e => e.ReceivedTb).HasColumnName("received_tb").HasColumnType("numeric(20,2)");
            entity.Property(e => e.Accrual).HasColumnName("accrual").HasColumnType("numeric(20,2)");
            entity.Property(e => e.FinalFcst).HasColumnName("final_fcst").HasColumnType("numeric(20,2)");
            entity.Property(e => e.SystemOrgTb).HasColumnName("system_org_tb").HasColumnType("numeric(20,2)");
            entity.Property(e => e.Status385).HasColumnName("status_385").HasMaxLength(1);
        });
    }
}

/*
 * Maps the gltable table of amounts per calendar year, month, company and allocation code. Each
 * row also has optional sequence, IFRS sequence and project columns, ten decimal amounts and a
 * one-character status. ConfigureModelBuilder registers the four-part key, the text lengths and
 * numeric(20, 2) for every amount. Unlike glcontrols and glproj, no Company navigation or foreign
 * key is set up here.
 */
using System.ComponentModel.DataAnnotations.Schema;

using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("gltable")]
public class GlTable
{
    /// <summary>
    /// All four key members are required strings compared as text, so month "3" and month "03" make
    /// different rows.
    /// </summary>
    [Column("cal_year")] public required string CalendarYear { get; set; }
    [Column("month")] public required string Month { get; set; }
    [Column("company")] public required string CompanyId { get; set; }
    [Column("alloc")] public required string AllocationCode { get; set; }
    [Column("seq")] public string? Sequence { get; set; }
    [Column("ifrs_seq")] public string? IfrsSequence { get; set; }
    [Column("proj")] public string? ProjectCode { get; set; }
    /// <summary>
    /// The amounts are non-nullable decimals, so an amount that is not set is stored as 0, not
    /// null.
    /// </summary>
    [Column("budget_me")] public decimal BudgetMonthEnd { get; set; }
    [Column("committed_me")] public decimal CommittedMonthEnd { get; set; }
    [Column("balance_tb")] public decimal BalanceTrialBalance { get; set; }
    [Column("paid_tb")] public decimal PaidTrialBalance { get; set; }
    [Column("approved_tb")] public decimal ApprovedTrialBalance { get; set; }
    [Column("invoice_tb")] public decimal InvoiceTrialBalance { get; set; }
    [Column("received_tb")] public decimal ReceivedTrialBalance { get; set; }
    [Column("accrual")] public decimal Accrual { get; set; }
    [Column("final_fcst")] public decimal FinalForecast { get; set; }
    [Column("system_org_tb")] public decimal SystemOrgTrialBalance { get; set; }
    [Column("status_385")] public string? Status385 { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<GlTable>(entity =>
        {
            entity.ToTable("gltable");
            // The key puts year and month before company, so its column order differs from the
            // company-first key of glcontrols.
            entity.HasKey(e => new { e.CalendarYear, e.Month, e.CompanyId, e.AllocationCode });

            entity.Property(e => e.CalendarYear).HasColumnName("cal_year").HasMaxLength(4);
            entity.Property(e => e.Month).HasColumnName("month").HasMaxLength(2);
            entity.Property(e => e.CompanyId).HasColumnName("company").HasMaxLength(1);
            entity.Property(e => e.AllocationCode).HasColumnName("alloc").HasMaxLength(4);
            entity.Property(e => e.Sequence).HasColumnName("seq").HasMaxLength(3);
            // IfrsSequence allows 100 characters, while Sequence allows only 3.
            entity.Property(e => e.IfrsSequence).HasColumnName("ifrs_seq").HasMaxLength(100);
            // ProjectCode allows seven characters, the same width as the oh_proj column of glproj.
            entity.Property(e => e.ProjectCode).HasColumnName("proj").HasMaxLength(7);
            // numeric(20, 2) allows 18 digits before the point and 2 after, the same as the
            // amounts in fx_sum.
            entity.Property(e => e.BudgetMonthEnd).HasColumnName("budget_me").HasColumnType("numeric(20, 2)");
            entity.Property(e => e.CommittedMonthEnd).HasColumnName("committed_me").HasColumnType("numeric(20, 2)");
            entity.Property(e => e.BalanceTrialBalance).HasColumnName("balance_tb").HasColumnType("numeric(20, 2)");
            entity.Property(e => e.PaidTrialBalance).HasColumnName("paid_tb").HasColumnType("numeric(20, 2)");
            entity.Property(e => e.ApprovedTrialBalance).HasColumnName("approved_tb").HasColumnType("numeric(20, 2)");
            entity.Property(e => e.InvoiceTrialBalance).HasColumnName("invoice_tb").HasColumnType("numeric(20, 2)");
            entity.Property(e => e.ReceivedTrialBalance).HasColumnName("received_tb").HasColumnType("numeric(20, 2)");
            entity.Property(e => e.Accrual).HasColumnName("accrual").HasColumnType("numeric(20, 2)");
            entity.Property(e => e.FinalForecast).HasColumnName("final_fcst").HasColumnType("numeric(20, 2)");
            entity.Property(e => e.SystemOrgTrialBalance).HasColumnName("system_org_tb").HasColumnType("numeric(20, 2)");
            entity.Property(e => e.Status385).HasColumnName("status_385").HasMaxLength(1);
        });
    }
}

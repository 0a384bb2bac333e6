/*
 * Maps the glcontrols table, which has one row per company, calendar year and month. Each row
 * holds a financial year and period, a set of one-character flags and a trial balance date.
 * ConfigureModelBuilder registers the key, the text lengths and the nullable date conversion. It
 * also links each row to its Company, so loading that navigation joins on the company code.
 */
using System.ComponentModel.DataAnnotations.Schema;

using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("glcontrols")]
public class GlControl
{
    /// <summary>
    /// CompanyId is both the first key column and the foreign key for the Company navigation
    /// configured below.
    /// </summary>
    [Column("company")] public required string CompanyId { get; set; }
    public virtual Company? Company { get; set; }
    /// <summary>
    /// Year and month are strings, so matching is by text: a month stored as "01" is not found by a
    /// query for "1".
    /// </summary>
    [Column("cal_year")] public required string CalendarYear { get; set; }
    [Column("month")] public required string Month { get; set; }
    [Column("fin_year")] public required string FinancialYear { get; set; }
    [Column("period")] public required string Period { get; set; }
    [Column("archived_fl")] public string? ArchivedFlag { get; set; }
    [Column("budget_updated_fl")] public string? BudgetUpdatedFlag { get; set; }
    [Column("cont_report_385")] public string? ContributionReport385 { get; set; }
    [Column("trialb_385")] public string? TrialBalance385 { get; set; }
    [Column("balanced_fl")] public string? BalancedFlag { get; set; }
    [Column("eoy_trans_fl")] public string? EoyTransactionFlag { get; set; }
    [Column("bas_tagging_fl")] public string? BasTaggingFlag { get; set; }

    [Column("trialb_date")]
    public DateTime? TrialBalanceDate { get; set; }

    [Column("bas_report_fl")] public string? BasReportFlag { get; set; }
    [Column("eom_tb_fl")] public string? EomTbFlag { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<GlControl>(entity =>
        {
            entity.ToTable("glcontrols");
            // The key is company, calendar year and month. FinancialYear and Period are plain
            // columns, so two months may carry the same year and period without a key clash.
            entity.HasKey(e => new { e.CompanyId, e.CalendarYear, e.Month });

            entity.Property(e => e.CompanyId).HasColumnName("company").HasMaxLength(1);
            entity.Property(e => e.CalendarYear).HasColumnName("cal_year").HasMaxLength(4);
            entity.Property(e => e.Month).HasColumnName("month").HasMaxLength(2);
            entity.Property(e => e.FinancialYear).HasColumnName("fin_year").HasMaxLength(4);
            entity.Property(e => e.Period).HasColumnName("period").HasMaxLength(2);
            entity.Property(e => e.ArchivedFlag).HasColumnName("archived_fl").HasMaxLength(1);
            entity.Property(e => e.BudgetUpdatedFlag).HasColumnName("budget_updated_fl").HasMaxLength(1);
            entity.Property(e => e.ContributionReport385).HasColumnName("cont_report_385").HasMaxLength(1);
            entity.Property(e => e.TrialBalance385).HasColumnName("trialb_385").HasMaxLength(1);
            entity.Property(e => e.BalancedFlag).HasColumnName("balanced_fl").HasMaxLength(1);
            entity.Property(e => e.EoyTransactionFlag).HasColumnName("eoy_trans_fl").HasMaxLength(1);
            entity.Property(e => e.BasTaggingFlag).HasColumnName("bas_tagging_fl").HasMaxLength(1);
            // Same UTC handling as a non-null date, with null passed through unchanged in both
            // directions; a local value is marked Utc without shifting, so it keeps its day once
            // the time is dropped.
            entity.Property(e => e.TrialBalanceDate).HasColumnName("trialb_date").HasColumnType("date")
                .HasConversion(v => v.HasValue ? (DateTimeKind.Utc == v.Value.Kind ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            entity.Property(e => e.BasReportFlag).HasColumnName("bas_report_fl").HasMaxLength(1);
            entity.Property(e => e.EomTbFlag).HasColumnName("eom_tb_fl").HasMaxLength(1);

            // WithMany() names no collection on Company, so the link is followed only from this
            // side. HasPrincipalKey joins on Company.CompanyId. NoAction means EF Core deletes or
            // nulls nothing here when a company is removed.
            entity.HasOne(e => e.Company)
                .WithMany()
                .HasForeignKey(e => e.CompanyId)
                .HasPrincipalKey(c => c.CompanyId)
                .OnDelete(DeleteBehavior.NoAction);
        });
    }
}

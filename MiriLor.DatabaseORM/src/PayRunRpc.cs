using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Pay Run RPC entity representing employee payroll information within a pay run
/// Table: payrunrpc
/// </summary>
[Table("payrunrpc")]
public class PayRunRpc
{
    /// <summary>
    /// Represents the numerical identifier for a specific pay run, typically used in the context of payroll management systems to track pay-related activities and entitlements.
    /// </summary>
    [Column("payrun")]
    public int PayRun { get; set; }

    /// <summary>
    /// This is the second part of the composite key together with PayRun, so it cannot be null.
    /// </summary>
    [Column("rpc")]
    public required string RpcId { get; set; }        // rpc varchar(6) NOT NULL

    [Column("status_501")]
    public string? Status501 { get; set; }         // status_501 varchar(1) NULL
    
    [Column("nfolio_note_221")]
    public string? NfolioNote221 { get; set; }     // nfolio_note_221 varchar(9) NULL
    
    /// <summary>
    /// Represents a text note associated with the '221' configuration or identifier in the application.
    /// </summary>
    [Column("note_221_t")]
    public string? Note221T { get; set; }          // note_221_t varchar(40) NULL
    
    [Column("recommend_rpc")]
    public string? RecommendRpc { get; set; }      // recommend_rpc varchar(6) NULL
    
    [Column("recommend_date")]
    public DateTime? RecommendDate { get; set; }   // recommend_date timestamp NULL
    
    [Column("approver_rpc")]
    public string? ApproverRpc { get; set; }       // approver_rpc varchar(6) NULL
    
    /// <summary>
    /// Represents the date on which a pay run was approved by the approver in the payroll processing system.
    /// </summary>
    [Column("approver_date")]
    public DateTime? ApproverDate { get; set; }    // approver_date timestamp NULL
    
    [Column("non_attend_hrs")]
    public decimal? NonAttendanceHours { get; set; }      // non_attend_hrs numeric(10,1) NULL
    
    [Column("duration")]
    public decimal? Duration { get; set; }        // duration numeric(10,0) NULL
    
    /// <summary>
    /// Represents the date up to which payments were made using paid_to_date.
    /// </summary>
    [Column("paid_to_date")]
    public DateTime? PaidToDate { get; set; }      // paid_to_date date NULL
    
    /// <summary>
    /// Indicates whether a record has been printed or not.
    /// </summary>
    [Column("printed_fl")]
    public string? PrintedFlag { get; set; }        // printed_fl varchar(1) NULL
    
    [Column("dd_fl")]
    public string? DirectDepositFlag { get; set; }         // dd_fl varchar(1) NULL
    
    [Column("cheque_fl")]
    public string? ChequeFlag { get; set; }     // cheque_fl varchar(1) NULL
    
    [Column("start_date")]
    public DateTime? StartDate { get; set; }       // start_date date NULL
    
    [Column("sch_cal_451")]
    public string? ScheduleCalendar451 { get; set; }       // sch_cal_451 varchar(3) NULL
    
    [Column("ffolio_accpay")]
    public string? FfolioAccPay { get; set; }      // ffolio_accpay varchar(9) NULL
    
    [Column("chqno")]
    public string? ChequeNumber { get; set; }       // chqno varchar(8) NULL
    
    [Column("hrs")]
    public decimal? Hours { get; set; }       // hrs numeric(10,1) NULL
    
    [Column("charged_hrs")]
    public decimal? ChargedHours { get; set; }    // charged_hrs numeric(10,1) NULL
    
    [Column("gross_pay")]
    public decimal? GrossPay { get; set; }        // gross_pay numeric(20,2) NULL
    
    [Column("gross_cost")]
    public decimal? GrossCost { get; set; }       // gross_cost numeric(20,2) NULL
    
    [Column("region_221")]
    public string? Region221 { get; set; }        // region_221 varchar(2) NULL
    
    [Column("journal_rate")]
    public decimal? JournalRate { get; set; }     // journal_rate numeric(20,2) NULL
    
    /// <summary>
    /// Returns the unique identifier associated with a pay run that has been reversed, allowing payroll systems to track and verify payment transactions.
    /// </summary>
    [Column("reversed_payrun")]
    public decimal? ReversedPayRun { get; set; }  // reversed_payrun numeric(6,0) NULL
    
    /// <summary>
    /// Represents the sum of income associated with a specific pay rate, typically used in payroll history and settlement reports.
    /// </summary>
    [Column("inc_accum")]
    public decimal? IncomeAccumulator { get; set; }       // inc_accum numeric(20,2) NULL
    
    [Column("tax_accum")]
    public decimal? TaxAccumulator { get; set; }      // tax_accum numeric(20,2) NULL
    
    /// <summary>
    /// represents the accumulated superannuation contributions associated with an employee's pay rate in a payroll system.
    /// </summary>
    [Column("sup_accum")]
    public decimal? SuperannuationAccumulator { get; set; }       // sup_accum numeric(20,2) NULL
    
    [Column("oth_accum")]
    public decimal? OtherAccumulator { get; set; }        // oth_accum numeric(20,2) NULL
    
    [Column("ave_rate")]
    public decimal? AverageRate { get; set; }     // ave_rate numeric(20,2) NULL
    
    [Column("rego_point_225")]
    public string? RegistrationPoint225 { get; set; }       // rego_point_225 varchar(2) NULL
    
    [Column("ss_q_pay")]
    public decimal? SsQPay { get; set; }   // ss_q_pay numeric(20,2) NULL
    
    /// <summary>
    /// Represents the gross amount subject to exclusion in payroll calculations, typically used for reconciling gross-to-net adjustments.
    /// </summary>
    [Column("gross_exclusions")]
    public decimal? GrossExclusions { get; set; } // gross_exclusions numeric(20,2) NULL

    /// <summary>
    /// Configures pay_run_ rpc entity
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // Fluent API settings made here override the [Column] attributes on the properties, so if
        // a column name changes it has to be changed in both places or the two will disagree.
        modelBuilder.Entity<PayRunRpc>(entity =>
        {
            // The key is composite: a row is unique per pair of pay run and rpc. Saving a second
            // row with the same pair in one context makes EF Core throw before any SQL is sent.
            entity.HasKey(e => new { e.PayRun, e.RpcId });
            
            // The CLR type is int but the column is numeric(6,0), so stored values run from
            // -999999 to 999999. Npgsql converts int to and from numeric when reading and writing.
            entity.Property(e => e.PayRun)
                .HasColumnName("payrun")
                .HasColumnType("numeric(6,0)")
                .IsRequired();

            // MaxLength 6 matches varchar(6). It is checked by the database, not by EF Core when
            // saving.
            entity.Property(e => e.RpcId)
                .HasColumnName("rpc")
                .HasMaxLength(6)
                .IsRequired();

            entity.Property(e => e.Status501)
                .HasColumnName("status_501")
                .HasMaxLength(1);

            entity.Property(e => e.NfolioNote221)
                .HasColumnName("nfolio_note_221")
                .HasMaxLength(9);

            entity.Property(e => e.Note221T)
                .HasColumnName("note_221_t")
                .HasMaxLength(40);

            entity.Property(e => e.RecommendRpc)
                .HasColumnName("recommend_rpc")
                .HasMaxLength(6);

            // The timestamp with time zone column only accepts UTC DateTime values through Npgsql.
            // Local or Unspecified values are converted with ToUniversalTime, which treats
            // Unspecified as local time. On read, the value is marked as UTC again.
            entity.Property(e => e.RecommendDate)
                .HasColumnName("recommend_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);

            entity.Property(e => e.ApproverRpc)
                .HasColumnName("approver_rpc")
                .HasMaxLength(6);

            // This uses the same UTC round trip as RecommendDate. For example, 09:00 local at
            // UTC+10 is stored as 23:00 UTC on the previous day.
            entity.Property(e => e.ApproverDate)
                .HasColumnName("approver_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);

            // One decimal place is kept, and the database rounds extra digits. For example, 7.25
            // is stored as 7.3.
            entity.Property(e => e.NonAttendanceHours)
                .HasColumnName("non_attend_hrs")
                .HasColumnType("numeric(10,1)");

            // No decimal places are kept, so fractional durations are rounded to whole units on
            // save.
            entity.Property(e => e.Duration)
                .HasColumnName("duration")
                .HasColumnType("numeric(10,0)");

            // A date column keeps no time of day. A local or unspecified value keeps its calendar
            // day and is only marked as UTC before it is stored. For example, 1 March 00:00 at
            // UTC+10 is stored as 1 March.
            entity.Property(e => e.PaidToDate)
                .HasColumnName("paid_to_date")
                .HasColumnType("date")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);

            // The three single-character flag columns only enforce length. The values they may
            // hold are not checked here.
            entity.Property(e => e.PrintedFlag)
                .HasColumnName("printed_fl")
                .HasMaxLength(1);

            entity.Property(e => e.DirectDepositFlag)
                .HasColumnName("dd_fl")
                .HasMaxLength(1);

            entity.Property(e => e.ChequeFlag)
                .HasColumnName("cheque_fl")
                .HasMaxLength(1);

            // The same calendar-day rule as PaidToDate applies, so a local or unspecified start
            // date keeps its day when stored.
            entity.Property(e => e.StartDate)
                .HasColumnName("start_date")
                .HasColumnType("date")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);

            entity.Property(e => e.ScheduleCalendar451)
                .HasColumnName("sch_cal_451")
                .HasMaxLength(3);

            entity.Property(e => e.FfolioAccPay)
                .HasColumnName("ffolio_accpay")
                .HasMaxLength(9);

            entity.Property(e => e.ChequeNumber)
                .HasColumnName("chqno")
                .HasMaxLength(8);

            entity.Property(e => e.Hours)
                .HasColumnName("hrs")
                .HasColumnType("numeric(10,1)");

            entity.Property(e => e.ChargedHours)
                .HasColumnName("charged_hrs")
                .HasColumnType("numeric(10,1)");

            // Two decimal places cover money amounts. numeric(20,2) allows up to 18 whole digits.
            entity.Property(e => e.GrossPay)
                .HasColumnName("gross_pay")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.GrossCost)
                .HasColumnName("gross_cost")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.Region221)
                .HasColumnName("region_221")
                .HasMaxLength(2);

            entity.Property(e => e.JournalRate)
                .HasColumnName("journal_rate")
                .HasColumnType("numeric(20,2)");

            // This column is numeric(6,0) like payrun, but it maps to decimal?, so comparing it
            // with PayRun needs a cast.
            entity.Property(e => e.ReversedPayRun)
                .HasColumnName("reversed_payrun")
                .HasColumnType("numeric(6,0)");

            entity.Property(e => e.IncomeAccumulator)
                .HasColumnName("inc_accum")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.TaxAccumulator)
                .HasColumnName("tax_accum")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.SuperannuationAccumulator)
                .HasColumnName("sup_accum")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.OtherAccumulator)
                .HasColumnName("oth_accum")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.AverageRate)
                .HasColumnName("ave_rate")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.RegistrationPoint225)
                .HasColumnName("rego_point_225")
                .HasMaxLength(2);

            entity.Property(e => e.SsQPay)
                .HasColumnName("ss_q_pay")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.GrossExclusions)
                .HasColumnName("gross_exclusions")
                .HasColumnType("numeric(20,2)");
        });
    }
}

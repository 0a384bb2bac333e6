/*
 * Maps the hist_payments table for Entity Framework Core. Each row records one payment run for a
 * bank, with company, profit-centre and range selections, cheque number ranges, printers, the
 * total amount and two dates. ConfigureModelBuilder sets the composite key, text lengths and
 * numeric types, and adds value converters. The converters give both date properties Utc kind when
 * read back.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// The column attributes name the same columns as ConfigureModelBuilder, but only the fluent
/// settings add lengths, numeric types and date conversions.
/// </summary>
[Table("hist_payments")]
public class HistoricalPayment
{
    [Column("bank_id")]
    public required string BankId { get; set; }

    [Column("seq")]
    public long Sequence { get; set; }

    [Column("company_combo")]
    public string? CompanyCombo { get; set; }

    [Column("company")]
    public string? CompanyId { get; set; }

    [Column("pc_combo")]
    public string? ProfitCentreCombo { get; set; }

    [Column("pc")]
    public string? ProfitCentreId { get; set; }

    [Column("acc_processing_pt_230_combo")]
    public string? AccProcessingPt230Combo { get; set; }

    [Column("acc_processing_pt_230_from")]
    public string? AccProcessingPt230From { get; set; }

    [Column("acc_processing_pt_230_to")]
    public string? AccProcessingPt230To { get; set; }

    [Column("org_combo")]
    public string? OrgCombo { get; set; }

    [Column("org_from")]
    public string? OrgFrom { get; set; }

    [Column("org_to")]
    public string? OrgTo { get; set; }

    [Column("payment_method")]
    public string? PaymentMethod { get; set; }

    [Column("advice_method")]
    public string? AdviceMethod { get; set; }

    [Column("wfolio_opendoc_from")]
    public string? WfolioOpendocFrom { get; set; }

    [Column("revision")]
    public string? Revision { get; set; }

    [Column("chqno_start")]
    public string? ChequeNumberStart { get; set; }

    [Column("chqno_end")]
    public string? ChequeNumberEnd { get; set; }

    [Column("xchqno_start")]
    public string? XChequeNumberStart { get; set; }

    [Column("xchqno_end")]
    public string? XChequeNumberEnd { get; set; }

    [Column("amount")]
    public decimal Amount { get; set; }

    [Column("rem_printer")]
    public string? RemittancePrinter { get; set; }

    [Column("chq_printer")]
    public string? ChequePrinter { get; set; }

    [Column("remit_date")]
    public DateTime? RemittanceDate { get; set; }

    [Column("payrun")]
    public decimal Payrun { get; set; }

    [Column("auto_i_create_date")]
    public DateTime? AutoICreateDate { get; set; }

    [Column("rpc_creator")]
    public string? RpcCreator { get; set; }

    [Column("wfolio_opendoc_to")]
    public string? WfolioOpendocTo { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<HistoricalPayment>(entity =>
        {
            entity.ToTable("hist_payments");

            // Rows are identified by bank and sequence together, so the same Sequence value may
            // appear once under each BankId.
            entity.HasKey(e => new { e.BankId, e.Sequence });

            entity.Property(e => e.BankId).HasColumnName("bank_id").HasMaxLength(2);
            // No value generation is configured here, and EF Core does not generate values by
            // convention for part of a composite key. Sequence must therefore be set before
            // insert, or every new row for a bank gets 0 and a second such row collides on the
            // key.
            entity.Property(e => e.Sequence).HasColumnName("seq");
            entity.Property(e => e.CompanyCombo).HasColumnName("company_combo").HasMaxLength(40);
            // CompanyId and ProfitCentreId each hold a single character. The matching combo
            // columns allow 40 and 6 characters.
            entity.Property(e => e.CompanyId).HasColumnName("company").HasMaxLength(1);
            entity.Property(e => e.ProfitCentreCombo).HasColumnName("pc_combo").HasMaxLength(6);
            entity.Property(e => e.ProfitCentreId).HasColumnName("pc").HasMaxLength(1);
            entity.Property(e => e.AccProcessingPt230Combo).HasColumnName("acc_processing_pt_230_combo").HasMaxLength(5);
            entity.Property(e => e.AccProcessingPt230From).HasColumnName("acc_processing_pt_230_from").HasMaxLength(3);
            entity.Property(e => e.AccProcessingPt230To).HasColumnName("acc_processing_pt_230_to").HasMaxLength(3);
            entity.Property(e => e.OrgCombo).HasColumnName("org_combo").HasMaxLength(5);
            entity.Property(e => e.OrgFrom).HasColumnName("org_from").HasMaxLength(6);
            entity.Property(e => e.OrgTo).HasColumnName("org_to").HasMaxLength(6);
            entity.Property(e => e.PaymentMethod).HasColumnName("payment_method").HasMaxLength(40);
            entity.Property(e => e.AdviceMethod).HasColumnName("advice_method").HasMaxLength(40);
            entity.Property(e => e.WfolioOpendocFrom).HasColumnName("wfolio_opendoc_from").HasMaxLength(9);
            entity.Property(e => e.Revision).HasColumnName("revision").HasMaxLength(2);
            entity.Property(e => e.ChequeNumberStart).HasColumnName("chqno_start").HasMaxLength(8);
            entity.Property(e => e.ChequeNumberEnd).HasColumnName("chqno_end").HasMaxLength(8);
            entity.Property(e => e.XChequeNumberStart).HasColumnName("xchqno_start").HasMaxLength(8);
            entity.Property(e => e.XChequeNumberEnd).HasColumnName("xchqno_end").HasMaxLength(8);
            // numeric(20, 2) keeps two decimal places and up to 18 digits before the point.
            entity.Property(e => e.Amount).HasColumnName("amount").HasColumnType("numeric(20, 2)");
            entity.Property(e => e.RemittancePrinter).HasColumnName("rem_printer").HasMaxLength(3);
            entity.Property(e => e.ChequePrinter).HasColumnName("chq_printer").HasMaxLength(3);
            // The date column drops the time part. On write, the calendar day of the value is kept
            // as given, whatever its kind: 2024-03-01 00:30 local at UTC+2 is stored as
            // the 1st of March. On read the kind is set to Utc.
            entity.Property(e => e.RemittanceDate).HasColumnName("remit_date").HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value.Date, DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);
            // Payrun holds whole numbers only, at most six digits, although the property is a
            // decimal.
            entity.Property(e => e.Payrun).HasColumnName("payrun").HasColumnType("numeric(6, 0)");
            // Before writing, a Utc value passes through unchanged and a Local or Unspecified
            // value is shifted to UTC by ToUniversalTime, which treats Unspecified as local time.
            // For example, 10:00 Unspecified on a machine at UTC+2 is stored as 08:00 UTC. On read
            // the kind is set to Utc without shifting, and null stays null in both directions.
            entity.Property(e => e.AutoICreateDate).HasColumnName("auto_i_create_date").HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);
            entity.Property(e => e.RpcCreator).HasColumnName("rpc_creator").HasMaxLength(6);
            entity.Property(e => e.WfolioOpendocTo).HasColumnName("wfolio_opendoc_to").HasMaxLength(9);
        });
    }
}

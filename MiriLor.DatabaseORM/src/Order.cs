/*
 * Maps each row of the orders table to an Order entity for Entity Framework Core, with one
 * property per column. The Column attributes name the columns, and ConfigureModelBuilder restates
 * those names while adding what the attributes here do not carry: string lengths, numeric
 * precision, UTC handling of dates, the four-part key and the link to Project. None of that key,
 * sizing or conversion applies until ConfigureModelBuilder has run against the context's
 * ModelBuilder while the model is built. Amounts are non-nullable decimals and dates are nullable
 * DateTime values, so an unset amount saves as zero while an unset date saves as null.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// The table name is given both here and in ToTable, and the fluent call takes precedence when both
/// are set, so renaming the table means changing both places to keep them consistent.
/// </summary>
[Table("orders")]
public class Order
{
  /// <summary>
  /// Part of the composite key and limited to 8 characters; longer values fail on save.
  /// </summary>
  [Column("ord")] public required string OrderNumber { get; set; }

  /// <summary>
  /// The initializer is overridden by the required member, which every construction must set; the
  /// empty default only applies if a caller passes it explicitly.
  /// </summary>
  [Column("proj")] public required string ProjectCode { get; set; } = string.Empty;

  /// <summary>
  /// Second key part, capped at 4 characters. The empty default counts as a real key value, so
  /// orders saved without an allocation all share that same key part.
  /// </summary>
  [Column("alloc")] public string Allocation { get; set; } = string.Empty;
  /// <summary>
  /// Capped at 4 characters like Allocation, but not part of the key, so it can be changed on a
  /// tracked order.
  /// </summary>
  [Column("stage")] public string Stage { get; set; } = string.Empty;
  /// <summary>
  /// Last key part, capped at 6 characters. EF Core does not let a key value change on an order the
  /// context already tracks, so moving an order to another org means removing it and adding a new
  /// one.
  /// </summary>
  [Column("org")] public string OrgId { get; set; } = string.Empty;

  /// <summary>
  /// Left unset by the constructor; it is null until loaded or assigned, even though the type is
  /// declared non-nullable.
  /// </summary>
  public virtual Project Project { get; set; }

  /// <summary>
  /// Nullable, so a row with no order date reads back as null; both converters pass null through
  /// unchanged.
  /// </summary>
  [Column("ord_date")] public DateTime? OrderDate { get; set; }

  /// <summary>
  /// Like every decimal amount here, it starts at zero, so an order built without it saves 0.00.
  /// </summary>
  [Column("amd_budget")] public decimal AmendedBudget { get; set; }

  /// <summary>
  /// Paired with AccrualDate below, and the one amount given the narrower numeric(15,2) column.
  /// </summary>
  [Column("accrual")] public decimal Accrual { get; set; }

  [Column("acc_date")] public DateTime? AccrualDate { get; set; }

  [Column("amd_commit")] public decimal AmendedCommitment { get; set; }

  /// <summary>
  /// The AP amounts from here on, along with the AR ones, share numeric(20,2) unless noted
  /// otherwise.
  /// </summary>
  [Column("ap_approved")] public decimal ApApproved { get; set; }

  [Column("ap_paid")] public decimal ApPaid { get; set; }

  [Column("ar_invoiced")] public decimal ArInvoiced { get; set; }

  [Column("ar_received")] public decimal ArReceived { get; set; }

  [Column("ap_retention")] public decimal ApRetention { get; set; }

  [Column("ap_wthtax")] public decimal ApWithholdingTax { get; set; }

  [Column("provision")] public decimal Provision { get; set; }

  [Column("ap_vat_input")] public decimal ApVatInput { get; set; }

  /// <summary>
  /// A one-character code; a second character fails the save.
  /// </summary>
  [Column("terms_281")] public string Terms281 { get; set; } = string.Empty;

  /// <summary>
  /// Stored as numeric(5,2): for example, 12.345 is rounded to 12.35 on save, and 1000 does not
  /// fit.
  /// </summary>
  [Column("discount")] public decimal Discount { get; set; }

  [Column("retention_282")] public string Retention282 { get; set; } = string.Empty;

  /// <summary>
  /// Shares the numeric(5,2) limit of Discount, so at most 999.99.
  /// </summary>
  [Column("retn_max")] public decimal RetentionMax { get; set; }

  [Column("retn_ovl")] public decimal RetentionOverall { get; set; }

  [Column("fin_cert_st_275")] public string FinalCertificateStatus275 { get; set; } = string.Empty;

  [Column("next_amend")] public string NextAmendment { get; set; } = string.Empty;

  [Column("ap_vat_319")] public string ApVat319 { get; set; } = string.Empty;

  [Column("ar_vat_321")] public string ArVat321 { get; set; } = string.Empty;

  [Column("rpc_creator")] public string RpcCreator { get; set; } = string.Empty;

  [Column("rpc_pay")] public string RpcPay { get; set; } = string.Empty;

  [Column("rem_stop")] public string RemittanceStop { get; set; } = string.Empty;

  [Column("h_subc")] public string HSubcontract { get; set; } = string.Empty;

  [Column("signed")] public string Signed { get; set; } = string.Empty;

  [Column("display_com_fl")] public string DisplayComFlag { get; set; } = string.Empty;

  [Column("amend_signed")] public string AmendmentSigned { get; set; } = string.Empty;

  [Column("wms_date")] public DateTime? WmsDate { get; set; }

  [Column("work_method")] public string WorkMethod { get; set; } = string.Empty;

  [Column("claim_fl")] public string ClaimFlag { get; set; } = string.Empty;

  [Column("serial_xref")] public string SerialXref { get; set; } = string.Empty;

  /// <summary>
  /// Held as a decimal even though its column keeps no decimal places and stops at 999.
  /// </summary>
  [Column("claim_no")] public decimal ClaimNo { get; set; }

  /// <summary>
  /// A whole-number column despite the decimal type, unlike the neighbouring worksheet amounts.
  /// </summary>
  [Column("previous_claimed")] public decimal PreviousClaimed { get; set; }

  [Column("prev_claim_date")] public DateTime? PreviousClaimDate { get; set; }

  [Column("worksheet_value")] public decimal WorksheetValue { get; set; }

  [Column("worksheet_outstanding")] public decimal WorksheetOutstanding { get; set; }

  [Column("worksheet_expected_date")] public DateTime? WorksheetExpectedDate { get; set; }

  [Column("nfolio_note_211")] public string NfolioNote211 { get; set; } = string.Empty;

  [Column("note_211_t")] public string Note211t { get; set; } = string.Empty;

  [Column("projected_start_date")] public DateTime? ProjectedStartDate { get; set; }

  [Column("projected_finish_date")] public DateTime? ProjectedFinishDate { get; set; }

  [Column("orgs_reference")] public string OrgsReference { get; set; } = string.Empty;

  [Column("package")] public string Package { get; set; } = string.Empty;

  [Column("old_order")] public string OldOrder { get; set; } = string.Empty;

  [Column("old_db")] public string OldDatabase { get; set; } = string.Empty;

  [Column("system_forecast")] public decimal SystemForecast { get; set; }

  [Column("fx_type_223")] public string FxType223 { get; set; } = string.Empty;

  /// <summary>
  /// The Fx amounts from here on keep three decimal places in the database, one more than the local
  /// amounts.
  /// </summary>
  [Column("fx_amd_commit")] public decimal FxAmendedCommitment { get; set; }

  [Column("fx_approved")] public decimal FxApproved { get; set; }

  [Column("fx_paid")] public decimal FxPaid { get; set; }

  [Column("fx_paid_variance")] public decimal FxPaidVariance { get; set; }

  [Column("fx_future_variance")] public decimal FxFutureVariance { get; set; }

  [Column("fx_recalc_date")] public DateTime? FxRecalculationDate { get; set; }

  [Column("fc_review_fl")] public string FcReviewFlag { get; set; } = string.Empty;

  [Column("terms_formula")] public string TermsFormula { get; set; } = string.Empty;

  /// <summary>
  /// The AR deposit, retention and withholding amounts use the same two-place columns as their AP
  /// counterparts.
  /// </summary>
  [Column("ar_deposit")] public decimal ArDeposit { get; set; }

  [Column("ar_retention")] public decimal ArRetention { get; set; }

  [Column("ar_wthtax")] public decimal ArWithholdingTax { get; set; }

  [Column("credit_type_324")] public string CreditType324 { get; set; } = string.Empty;

  [Column("discount_322")] public string Discount322 { get; set; } = string.Empty;

  [Column("fx_payment_value")] public decimal FxPaymentValue { get; set; }

  [Column("ap_otheramt")] public decimal ApOtherAmount { get; set; }

  [Column("ar_oncost")] public decimal ArOncost { get; set; }

  [Column("status_242")] public string Status242 { get; set; } = string.Empty;

  [Column("worksheet_retention")] public decimal WorksheetRetention { get; set; }

  [Column("worksheet_deposit")] public decimal WorksheetDeposit { get; set; }

  [Column("worksheet_claim_date")] public DateTime? WorksheetClaimDate { get; set; }

  [Column("claim_process_no")] public decimal ClaimProcessNo { get; set; }

  [Column("worksheet_process_no")] public decimal WorksheetProcessNo { get; set; }

  /// <summary>
  /// Previous AR forecast, its date and its six-character code are three separate columns; nothing
  /// in the mapping ties them together.
  /// </summary>
  [Column("prev_ar_fcst")] public decimal PreviousArForecast { get; set; }

  [Column("prev_ar_date")] public DateTime? PreviousArDate { get; set; }

  [Column("prev_ar_rpc")] public string PreviousArRpc { get; set; } = string.Empty;

  [Column("amended_start_date")] public DateTime? AmendedStartDate { get; set; }

  [Column("amended_finish_date")] public DateTime? AmendedFinishDate { get; set; }

  [Column("ap_unapproved")] public decimal ApUnapproved { get; set; }

  /// <summary>
  /// Registers the Order mapping on the given builder. It keeps no state and only records
  /// configuration, so it has to be called once while the model is being built; the fluent settings
  /// it makes take precedence over the Table and Column attributes above.
  /// </summary>
  public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
  {
    // Every setting sits inside this single Entity callback, so all of them apply to the same
    // entity type builder.
    modelBuilder.Entity<Order>(entity =>
    {
      entity.ToTable("orders");
      // The key is the four-part tuple, so two orders may share an order number when project,
      // allocation or org differ. Because Allocation and OrgId default to an empty string, an
      // order saved without them still has a key, and a second such order under the same project
      // and number collides.
      entity.HasKey(e => new { e.ProjectCode, e.Allocation, e.OrderNumber, e.OrgId });

      // Max lengths here must match the column sizes, since PostgreSQL rejects longer strings
      // rather than truncating them.
      entity.Property(e => e.OrderNumber).HasColumnName("ord").HasMaxLength(8);
      // ProjectCode is both a key part and the foreign key to Project, so its 7-character limit
      // also caps which project codes an order can refer to.
      entity.Property(e => e.ProjectCode).HasColumnName("proj").HasMaxLength(7);
      // The four key parts together span at most 7 + 4 + 8 + 6 = 25 characters.
      entity.Property(e => e.Allocation).HasColumnName("alloc").HasMaxLength(4);
      // Stage has the same 4-character cap as Allocation, but since it is not a key part, it can
      // change without replacing the row.
      entity.Property(e => e.Stage).HasColumnName("stage").HasMaxLength(4);
      entity.Property(e => e.OrgId).HasColumnName("org").HasMaxLength(6);

      // Only the date part is stored, so the time of day is dropped on save. A local value is
      // marked UTC without shifting, so its calendar date is kept as given. Values read back are
      // marked UTC with midnight as the time.
      entity.Property(e => e.OrderDate).HasColumnName("ord_date").HasColumnType("date")
        .HasConversion(
          v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : v,
          v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : v);
      // Two decimal places are kept; a decimal with more places is rounded by the database on
      // save, so a value read back may differ from the one written.
      entity.Property(e => e.AmendedBudget).HasColumnName("amd_budget").HasColumnType("numeric(20,2)");
      // Accrual allows fewer digits than the other amounts, so values of 10^13 or more overflow
      // the column.
      entity.Property(e => e.Accrual).HasColumnName("accrual").HasColumnType("numeric(15,2)");
      // Uses the same converter pair as OrderDate. On write, a Utc value passes through as it is,
      // while a Local or Unspecified value is relabelled Utc with its ticks unchanged, so a local
      // 23:30 keeps its calendar day. All twelve nullable date properties repeat these lambdas, so
      // any change to the rule has to be made in every copy.
      entity.Property(e => e.AccrualDate).HasColumnName("acc_date").HasColumnType("date")
        .HasConversion(
          v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : v,
          v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : v);
      // Commitment and the AP and AR totals use numeric(20,2), which allows up to 18 digits before
      // the decimal point.
      entity.Property(e => e.AmendedCommitment).HasColumnName("amd_commit").HasColumnType("numeric(20,2)");
      entity.Property(e => e.ApApproved).HasColumnName("ap_approved").HasColumnType("numeric(20,2)");
      entity.Property(e => e.ApPaid).HasColumnName("ap_paid").HasColumnType("numeric(20,2)");
      entity.Property(e => e.ArInvoiced).HasColumnName("ar_invoiced").HasColumnType("numeric(20,2)");
      entity.Property(e => e.ArReceived).HasColumnName("ar_received").HasColumnType("numeric(20,2)");
      entity.Property(e => e.ApRetention).HasColumnName("ap_retention").HasColumnType("numeric(20,2)");
      entity.Property(e => e.ApWithholdingTax).HasColumnName("ap_wthtax").HasColumnType("numeric(20,2)");
      entity.Property(e => e.Provision).HasColumnName("provision").HasColumnType("numeric(20,2)");
      entity.Property(e => e.ApVatInput).HasColumnName("ap_vat_input").HasColumnType("numeric(20,2)");
      // The suffix numbers in these names are kept as they stand; each of these single-character
      // columns takes one character only.
      entity.Property(e => e.Terms281).HasColumnName("terms_281").HasMaxLength(1);
      // numeric(5,2) holds at most 999.99, so a percentage-style value above that fails on save.
      entity.Property(e => e.Discount).HasColumnName("discount").HasColumnType("numeric(5,2)");
      entity.Property(e => e.Retention282).HasColumnName("retention_282").HasMaxLength(1);
      entity.Property(e => e.RetentionMax).HasColumnName("retn_max").HasColumnType("numeric(5,2)");
      entity.Property(e => e.RetentionOverall).HasColumnName("retn_ovl").HasColumnType("numeric(5,2)");
      entity.Property(e => e.FinalCertificateStatus275).HasColumnName("fin_cert_st_275").HasMaxLength(1);
      // Allows two characters, unlike the one-character flags around it.
      entity.Property(e => e.NextAmendment).HasColumnName("next_amend").HasMaxLength(2);
      // The AP and AR VAT codes are both three characters.
      entity.Property(e => e.ApVat319).HasColumnName("ap_vat_319").HasMaxLength(3);
      entity.Property(e => e.ArVat321).HasColumnName("ar_vat_321").HasMaxLength(3);
      // Both codes are six characters, the same length as PreviousArRpc further down.
      entity.Property(e => e.RpcCreator).HasColumnName("rpc_creator").HasMaxLength(6);
      entity.Property(e => e.RpcPay).HasColumnName("rpc_pay").HasMaxLength(6);
      entity.Property(e => e.RemittanceStop).HasColumnName("rem_stop").HasMaxLength(1);
      entity.Property(e => e.HSubcontract).HasColumnName("h_subc").HasMaxLength(1);
      entity.Property(e => e.Signed).HasColumnName("signed").HasMaxLength(1);
      entity.Property(e => e.DisplayComFlag).HasColumnName("display_com_fl").HasMaxLength(1);
      entity.Property(e => e.AmendmentSigned).HasColumnName("amend_signed").HasMaxLength(1);
      entity.Property(e => e.WorkMethod).HasColumnName("work_method").HasMaxLength(1);
      // Another date-only column with the shared UTC relabelling on write and read.
      entity.Property(e => e.WmsDate).HasColumnName("wms_date").HasColumnType("date")
        .HasConversion(
          v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : v,
          v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : v);
      entity.Property(e => e.ClaimFlag).HasColumnName("claim_fl").HasMaxLength(1);
      // Up to 10 characters.
      entity.Property(e => e.SerialXref).HasColumnName("serial_xref").HasMaxLength(10);
      // numeric(3,0) limits the value to 999 and drops any fractional part on save.
      entity.Property(e => e.ClaimNo).HasColumnName("claim_no").HasColumnType("numeric(3,0)");
      // No decimal places are kept here, unlike the other amounts, so cents are rounded away.
      entity.Property(e => e.PreviousClaimed).HasColumnName("previous_claimed").HasColumnType("numeric(20,0)");
      // Null when no earlier claim date is held, since the converters leave null untouched.
      entity.Property(e => e.PreviousClaimDate).HasColumnName("prev_claim_date").HasColumnType("date")
        .HasConversion(
          v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : v,
          v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : v);
      // Worksheet value and outstanding amount keep two places, unlike PreviousClaimed above.
      entity.Property(e => e.WorksheetValue).HasColumnName("worksheet_value").HasColumnType("numeric(20,2)");
      entity.Property(e => e.WorksheetOutstanding).HasColumnName("worksheet_outstanding")
        .HasColumnType("numeric(20,2)");
      entity.Property(e => e.WorksheetExpectedDate).HasColumnName("worksheet_expected_date").HasColumnType("date")
        .HasConversion(
          v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : v,
          v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : v);
      // A 9-character value whose 40-character companion is configured on the next line.
      entity.Property(e => e.NfolioNote211).HasColumnName("nfolio_note_211").HasMaxLength(9);
      // At 40 characters, the longest string column on the entity.
      entity.Property(e => e.Note211t).HasColumnName("note_211_t").HasMaxLength(40);
      // The projected start and finish dates each use the shared conversion, and the amended pair
      // further down mirrors them.
      entity.Property(e => e.ProjectedStartDate).HasColumnName("projected_start_date").HasColumnType("date")
        .HasConversion(
          v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : v,
          v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : v);
      entity.Property(e => e.ProjectedFinishDate).HasColumnName("projected_finish_date").HasColumnType("date")
        .HasConversion(
          v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : v,
          v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : v);
      // Up to 13 characters, the widest of the short reference codes.
      entity.Property(e => e.OrgsReference).HasColumnName("orgs_reference").HasMaxLength(13);
      entity.Property(e => e.Package).HasColumnName("package").HasMaxLength(1);
      // The old order and old database references both fit in six characters, two fewer than
      // OrderNumber allows.
      entity.Property(e => e.OldOrder).HasColumnName("old_order").HasMaxLength(6);
      entity.Property(e => e.OldDatabase).HasColumnName("old_db").HasMaxLength(6);
      entity.Property(e => e.SystemForecast).HasColumnName("system_forecast").HasColumnType("numeric(20,2)");
      // A three-character code, capped like the VAT codes.
      entity.Property(e => e.FxType223).HasColumnName("fx_type_223").HasMaxLength(3);
      // Foreign-currency amounts keep three decimal places where local amounts keep two; copying
      // between the two kinds can lose the third place.
      entity.Property(e => e.FxAmendedCommitment).HasColumnName("fx_amd_commit").HasColumnType("numeric(20,3)");
      // With numeric(20,3), a value of 1.2345 saves as 1.235, while a local two-place column would
      // hold 1.23.
      entity.Property(e => e.FxApproved).HasColumnName("fx_approved").HasColumnType("numeric(20,3)");
      entity.Property(e => e.FxPaid).HasColumnName("fx_paid").HasColumnType("numeric(20,3)");
      entity.Property(e => e.FxPaidVariance).HasColumnName("fx_paid_variance").HasColumnType("numeric(20,3)");
      entity.Property(e => e.FxFutureVariance).HasColumnName("fx_future_variance").HasColumnType("numeric(20,3)");
      // The recalculation date for the Fx amounts uses the same date-only conversion.
      entity.Property(e => e.FxRecalculationDate).HasColumnName("fx_recalc_date").HasColumnType("date")
        .HasConversion(
          v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : v,
          v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : v);
      // A one-character flag.
      entity.Property(e => e.FcReviewFlag).HasColumnName("fc_review_fl").HasMaxLength(1);
      // Up to four characters.
      entity.Property(e => e.TermsFormula).HasColumnName("terms_formula").HasMaxLength(4);
      entity.Property(e => e.ArDeposit).HasColumnName("ar_deposit").HasColumnType("numeric(20,2)");
      entity.Property(e => e.ArRetention).HasColumnName("ar_retention").HasColumnType("numeric(20,2)");
      entity.Property(e => e.ArWithholdingTax).HasColumnName("ar_wthtax").HasColumnType("numeric(20,2)");
      entity.Property(e => e.CreditType324).HasColumnName("credit_type_324").HasMaxLength(1);
      entity.Property(e => e.Discount322).HasColumnName("discount_322").HasMaxLength(1);
      // Another three-place foreign-currency amount, configured here alongside the AR fields
      // rather than with the other Fx columns.
      entity.Property(e => e.FxPaymentValue).HasColumnName("fx_payment_value").HasColumnType("numeric(20,3)");
      // The other AP amount and the AR oncost keep two places.
      entity.Property(e => e.ApOtherAmount).HasColumnName("ap_otheramt").HasColumnType("numeric(20,2)");
      entity.Property(e => e.ArOncost).HasColumnName("ar_oncost").HasColumnType("numeric(20,2)");
      entity.Property(e => e.Status242).HasColumnName("status_242").HasMaxLength(1);
      // Worksheet retention and deposit keep two places, while the process numbers below keep
      // none.
      entity.Property(e => e.WorksheetRetention).HasColumnName("worksheet_retention").HasColumnType("numeric(20,2)");
      entity.Property(e => e.WorksheetDeposit).HasColumnName("worksheet_deposit").HasColumnType("numeric(20,2)");
      // The worksheet claim date uses the same UTC relabelling as the other dates.
      entity.Property(e => e.WorksheetClaimDate).HasColumnName("worksheet_claim_date").HasColumnType("date")
        .HasConversion(
          v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : v,
          v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : v);
      // Both process numbers are capped at 999 like ClaimNo.
      entity.Property(e => e.ClaimProcessNo).HasColumnName("claim_process_no").HasColumnType("numeric(3,0)");
      entity.Property(e => e.WorksheetProcessNo).HasColumnName("worksheet_process_no").HasColumnType("numeric(3,0)");
      // Two places, like the current AR amounts.
      entity.Property(e => e.PreviousArForecast).HasColumnName("prev_ar_fcst").HasColumnType("numeric(20,2)");
      entity.Property(e => e.PreviousArDate).HasColumnName("prev_ar_date").HasColumnType("date")
        .HasConversion(
          v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : v,
          v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : v);
      // A six-character code, matching RpcCreator and RpcPay.
      entity.Property(e => e.PreviousArRpc).HasColumnName("prev_ar_rpc").HasMaxLength(6);
      // The amended start date uses the shared date-only conversion.
      entity.Property(e => e.AmendedStartDate).HasColumnName("amended_start_date").HasColumnType("date")
        .HasConversion(
          v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : v,
          v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : v);
      entity.Property(e => e.AmendedFinishDate).HasColumnName("amended_finish_date").HasColumnType("date")
        .HasConversion(
          v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : v,
          v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : v);
      // The unapproved AP amount keeps two places, like the approved and paid AP amounts.
      entity.Property(e => e.ApUnapproved).HasColumnName("ap_unapproved").HasColumnType("numeric(20,2)");

      // The foreign key points at Project.ProjectCode as a principal key rather than at the
      // project's primary key, so that column must be unique on projects. NoAction means deleting
      // a project with orders fails in the database instead of removing the orders.
      entity.HasOne(d => d.Project)
        .WithMany()
        .HasForeignKey(d => d.ProjectCode)
        .HasPrincipalKey(p => p.ProjectCode)
        .OnDelete(DeleteBehavior.NoAction);
    });
  }
}

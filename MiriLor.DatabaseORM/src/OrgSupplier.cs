/*
 * Maps a supplier settings table onto an EF Core entity. The Column attributes name each column,
 * and ConfigureModelBuilder names them again and adds the composite key, the required link to
 * Organisation, string widths, decimal precision and a UTC-stamping converter on every nullable
 * date. The context's model setup must call ConfigureModelBuilder. The class has no Key attribute
 * and no property that EF Core's convention would pick as a key (neither Id nor OrgSupplierId), so
 * without the call, model building fails for lack of a primary key. Once configured, loads and
 * saves pass through the converters, so dates enter and leave the database stamped as UTC.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// One supplier record per organisation, company and profit centre. String columns default to an
/// empty string rather than null, so an unset field is written as an empty value. The lengths set
/// in ConfigureModelBuilder are the limits that writes must fit within.
/// </summary>
[Table("orgsupp")]
public class OrgSupplier
{
    /// <summary>
    /// First part of the composite key and also the foreign key to Organisation.Id. The model
    /// therefore expects every row's OrgId to match an organisation's Id, and the mapping limits it
    /// to six characters.
    /// </summary>
    [Column("org")]
    public string OrgId { get; set; } = string.Empty;

    /// <summary>
    /// Company and ProfitCentre are the other two key parts, one character each. Because they
    /// default to an empty string rather than null, a record that never sets them still has a
    /// complete key. For example, two new records for OrgId A1 left this way both get the key (A1,
    /// empty, empty), and the second cannot be saved alongside the first.
    /// </summary>
    [Column("company")]
    public string Company { get; set; } = string.Empty;

    [Column("pc")]
    public string ProfitCentre { get; set; } = string.Empty;

    /// <summary>
    /// Stored as a one-character string rather than a bool. Nothing in this class restricts which
    /// character is written, so readers and writers must agree on the codes used.
    /// </summary>
    [Column("gst_exempt")]
    public string GstExempt { get; set; } = string.Empty;

    /// <summary>
    /// Non-nullable, so a new record holds 0 until set, and a stored 0 reads the same as a rate
    /// that was never entered.
    /// </summary>
    [Column("witholding_rate")]
    public decimal WithholdingRate { get; set; }

    [Column("terms_281")]
    public string Terms281 { get; set; } = string.Empty;

    [Column("retention_282")]
    public string Retention282 { get; set; } = string.Empty;

    [Column("rpc_qa")]
    public string RpcQa { get; set; } = string.Empty;

    [Column("qa_status_237")]
    public string QaStatus237 { get; set; } = string.Empty;

    [Column("pref_usage_231")]
    public string PreferredUsage231 { get; set; } = string.Empty;

    [Column("rpc_email")]
    public string RpcEmail { get; set; } = string.Empty;

    /// <summary>
    /// Unlike the string columns, the dates have no empty default. Null here is saved as a database
    /// null and read back as null.
    /// </summary>
    [Column("contract_end_date")]
    public DateTime? ContractEndDate { get; set; }

    [Column("contract_document")]
    public string ContractDocument { get; set; } = string.Empty;

    [Column("direct_deposit")]
    public string DirectDeposit { get; set; } = string.Empty;

    [Column("account_name")]
    public string AccountName { get; set; } = string.Empty;

    [Column("deposit_new_fl")]
    public string DepositNewFlag { get; set; } = string.Empty;

    [Column("rpc_supp")]
    public string RpcSupplier { get; set; } = string.Empty;

    [Column("nfolio_note_101")]
    public string NfolioNote101 { get; set; } = string.Empty;

    [Column("note_101_t")]
    public string Note101t { get; set; } = string.Empty;

    [Column("rcti")]
    public string Rcti { get; set; } = string.Empty;

    [Column("rcti_date")]
    public DateTime? RctiDate { get; set; }

    /// <summary>
    /// This and the other nullable dates pass through the UTC converter in ConfigureModelBuilder. A
    /// non-null value loaded from the database therefore has Kind Utc and a midnight time.
    /// </summary>
    [Column("last_rem_date")]
    public DateTime? LastRemittanceDate { get; set; }

    [Column("rem_warn")]
    public string RemittanceWarning { get; set; } = string.Empty;

    [Column("rem_cert2_date")]
    public DateTime? RemittanceCert2Date { get; set; }

    [Column("lodgement_ref")]
    public string LodgementReference { get; set; } = string.Empty;

    /// <summary>
    /// The a, b and c check groups each have five columns: a type, company, policy, expiry date and
    /// value. The value is text of up to twenty characters, so no numeric formatting or rounding is
    /// applied to it.
    /// </summary>
    [Column("checka_type_235")]
    public string CheckaType235 { get; set; } = string.Empty;

    [Column("checka_company")]
    public string CheckaCompany { get; set; } = string.Empty;

    [Column("checka_policy")]
    public string CheckaPolicy { get; set; } = string.Empty;

    [Column("checka_expiry_date")]
    public DateTime? CheckaExpiryDate { get; set; }

    [Column("checka_value")]
    public string CheckaValue { get; set; } = string.Empty;

    [Column("checkb_type_235")]
    public string CheckbType235 { get; set; } = string.Empty;

    [Column("checkb_company")]
    public string CheckbCompany { get; set; } = string.Empty;

    [Column("checkb_policy")]
    public string CheckbPolicy { get; set; } = string.Empty;

    [Column("checkb_expiry_date")]
    public DateTime? CheckbExpiryDate { get; set; }

    [Column("checkb_value")]
    public string CheckbValue { get; set; } = string.Empty;

    [Column("checkc_type_235")]
    public string CheckcType235 { get; set; } = string.Empty;

    [Column("checkc_company")]
    public string CheckcCompany { get; set; } = string.Empty;

    [Column("checkc_policy")]
    public string CheckcPolicy { get; set; } = string.Empty;

    [Column("checkc_expiry_date")]
    public DateTime? CheckcExpiryDate { get; set; }

    [Column("checkc_value")]
    public string CheckcValue { get; set; } = string.Empty;

    /// <summary>
    /// The d and e groups differ from a, b and c. Each has a one-character type, a description
    /// instead of company and policy, no value column, and a registration column declared
    /// separately below.
    /// </summary>
    [Column("checkd_type_236")]
    public string CheckdType236 { get; set; } = string.Empty;

    [Column("checkd_desc")]
    public string CheckdDescription { get; set; } = string.Empty;

    [Column("checkd_expiry_date")]
    public DateTime? CheckdExpiryDate { get; set; }

    [Column("checke_type_236")]
    public string CheckeType236 { get; set; } = string.Empty;

    [Column("checke_desc")]
    public string CheckeDescription { get; set; } = string.Empty;

    [Column("checke_expiry_date")]
    public DateTime? CheckeExpiryDate { get; set; }

    /// <summary>
    /// InsurancesRequiredFlag, RpcInsuranceOff and InsuranceOffDate are separate columns, and
    /// nothing in this class keeps them consistent with one another.
    /// </summary>
    [Column("insurances_req_fl")]
    public string InsurancesRequiredFlag { get; set; } = string.Empty;

    [Column("rpc_ins_off")]
    public string RpcInsuranceOff { get; set; } = string.Empty;

    [Column("ins_off_date")]
    public DateTime? InsuranceOffDate { get; set; }

    [Column("checkd_rego")]
    public string CheckdRegistration { get; set; } = string.Empty;

    [Column("checke_rego")]
    public string CheckeRegistration { get; set; } = string.Empty;

    [Column("ex_contractor_return")]
    public string ExContractorReturn { get; set; } = string.Empty;

    [Column("ex_dup_inv_val_search")]
    public string ExcludeDuplicateInvoiceValueSearch { get; set; } = string.Empty;

    [Column("credit_account_fl")]
    public string CreditAccountFlag { get; set; } = string.Empty;

    /// <summary>
    /// Held as text rather than a number, so leading zeros and any letters in the account number
    /// survive a round trip.
    /// </summary>
    [Column("cr_account_number")]
    public string CreditAccountNumber { get; set; } = string.Empty;

    /// <summary>
    /// Non-nullable like WithholdingRate, so an account with no limit set is saved as 0.
    /// </summary>
    [Column("cr_account_limit")]
    public decimal CreditAccountLimit { get; set; }

    [Column("payment_times_233")]
    public string PaymentTimes233 { get; set; } = string.Empty;

    [Column("bb_id")]
    public string BbId { get; set; } = string.Empty;

    [Column("account_id")]
    public string AccountId { get; set; } = string.Empty;

    [Column("ird_no")]
    public string IrdNo { get; set; } = string.Empty;

    [Column("iban_no")]
    public string IbanNo { get; set; } = string.Empty;

    [Column("swift_bic")]
    public string SwiftBic { get; set; } = string.Empty;

    /// <summary>
    /// FxType223 is the last mapped column. The Organisation navigation that follows has no column
    /// of its own and is filled through OrgId.
    /// </summary>
    [Column("fx_type_223")]
    public string FxType223 { get; set; } = string.Empty;

    /// <summary>
    /// Navigation to the owning organisation, joined on OrgId. The null-forgiving default only
    /// holds once the entity has been loaded with this navigation included.
    /// </summary>
    public virtual Organisation Organisation { get; set; } = null!;

    /// <summary>
    /// Maps the entity's key, relationship, column sizes and date conversions. Call it once from
    /// the context's model setup. The Column attributes above repeat the names set here, so a
    /// rename has to be made in both places.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // Everything for the entity is set in this one callback, on the builder the context
        // supplies. Every scalar property of the class has an entry below, and a property with
        // only a Column attribute would still map, but without a width or type. WithMany() has no
        // argument, so Organisation gets no collection of suppliers and the link can only be
        // followed from the supplier side. NoAction means deleting an organisation does not remove
        // these rows, and a row still pointing at it blocks the delete at the database.
        modelBuilder.Entity<OrgSupplier>(entity =>
        {
            // This repeats the Table attribute. Both names must stay the same, or whichever one EF
            // Core applies last wins.
            entity.ToTable("orgsupp");

            // Define the primary key as a composite key of org, company, and pc
            entity.HasKey(e => new { e.OrgId, e.Company, e.ProfitCentre });

            // Configure relationship with Organisation entity
            entity.HasOne(os => os.Organisation)
                  .WithMany()
                  .HasForeignKey(os => os.OrgId)
                  .HasPrincipalKey(org => org.Id)
                  .OnDelete(DeleteBehavior.NoAction);

            // Configure properties with specific constraints
            entity.Property(e => e.OrgId)
                  .HasColumnName("org")
                  .HasMaxLength(6);

            // Key values are passed to DbSet.Find in the order HasKey lists them: OrgId, Company,
            // then ProfitCentre. Company and ProfitCentre each allow one character, and an empty
            // string is a valid value for both.
            entity.Property(e => e.Company)
                  .HasColumnName("company")
                  .HasMaxLength(1);

            entity.Property(e => e.ProfitCentre)
                  .HasColumnName("pc")
                  .HasMaxLength(1);

            entity.Property(e => e.GstExempt)
                  .HasColumnName("gst_exempt")
                  .HasMaxLength(1);

            // numeric(5,2) holds values up to 999.99 and rounds to two decimal places. For
            // example, 12.345 is stored as 12.35.
            entity.Property(e => e.WithholdingRate)
                  .HasColumnName("witholding_rate")
                  .HasColumnType("numeric(5,2)");

            // Terms281, Retention282, QaStatus237, PreferredUsage231 and the other one-character
            // columns share this width. The mapping does not shorten a value, so one of two or
            // more characters exceeds the limit.
            entity.Property(e => e.Terms281)
                  .HasColumnName("terms_281")
                  .HasMaxLength(1);

            entity.Property(e => e.Retention282)
                  .HasColumnName("retention_282")
                  .HasMaxLength(1);

            // RpcQa, RpcEmail, RpcSupplier, RpcInsuranceOff and BbId all take the same
            // six-character width as OrgId.
            entity.Property(e => e.RpcQa)
                  .HasColumnName("rpc_qa")
                  .HasMaxLength(6);

            entity.Property(e => e.QaStatus237)
                  .HasColumnName("qa_status_237")
                  .HasMaxLength(1);

            entity.Property(e => e.PreferredUsage231)
                  .HasColumnName("pref_usage_231")
                  .HasMaxLength(1);

            entity.Property(e => e.RpcEmail)
                  .HasColumnName("rpc_email")
                  .HasMaxLength(6);

            // Writes stamp a non-UTC value as UTC without shifting it, so the calendar date entered
            // is the date stored. Reads stamp the result as UTC without shifting it, so a stored
            // date comes back as midnight UTC. The same converter is repeated on every date column
            // below, and all of them must change together.
            entity.Property(e => e.ContractEndDate)
                .HasColumnName("contract_end_date")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null)
                .HasColumnType("date");

            // ContractDocument, NfolioNote101, RemittanceWarning and IrdNo share a nine-character
            // width.
            entity.Property(e => e.ContractDocument)
                  .HasColumnName("contract_document")
                  .HasMaxLength(9);

            entity.Property(e => e.DirectDeposit)
                  .HasColumnName("direct_deposit")
                  .HasMaxLength(1);

            // AccountName allows 32 characters, and the mapping does not cut a longer name down.
            entity.Property(e => e.AccountName)
                  .HasColumnName("account_name")
                  .HasMaxLength(32);

            entity.Property(e => e.DepositNewFlag)
                  .HasColumnName("deposit_new_fl")
                  .HasMaxLength(1);

            entity.Property(e => e.RpcSupplier)
                  .HasColumnName("rpc_supp")
                  .HasMaxLength(6);

            entity.Property(e => e.NfolioNote101)
                  .HasColumnName("nfolio_note_101")
                  .HasMaxLength(9);

            entity.Property(e => e.Note101t)
                  .HasColumnName("note_101_t")
                  .HasMaxLength(40);

            entity.Property(e => e.Rcti)
                  .HasColumnName("rcti")
                  .HasMaxLength(1);

            // Same UTC converter as ContractEndDate. Because the column type is date, any time of
            // day left after the conversion is dropped on write.
            entity.Property(e => e.RctiDate)
                .HasColumnName("rcti_date")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null)
                .HasColumnType("date");

            // Worked example for this converter: a value at 14:30 with Kind Local is written as
            // the same day at 14:30 stamped UTC, with no hour shift. The date column keeps only
            // the day, and reading gives that day at 00:00 with Kind Utc.
            entity.Property(e => e.LastRemittanceDate)
                .HasColumnName("last_rem_date")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null)
                .HasColumnType("date");

            entity.Property(e => e.RemittanceWarning)
                  .HasColumnName("rem_warn")
                  .HasMaxLength(9);

            // A value that is already UTC passes through unchanged before the column drops its
            // time. So a 23:00 Local value and a 23:00 UTC value with the same calendar day store
            // the same date, because neither is converted to the other's zone.
            entity.Property(e => e.RemittanceCert2Date)
                .HasColumnName("rem_cert2_date")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null)
                .HasColumnType("date");

            entity.Property(e => e.LodgementReference)
                  .HasColumnName("lodgement_ref")
                  .HasMaxLength(18);

            // The three insurance check groups, a, b and c, share the same column sizes, and each
            // type field allows two characters. Keep the three groups in step when any one of them
            // changes.
            entity.Property(e => e.CheckaType235)
                  .HasColumnName("checka_type_235")
                  .HasMaxLength(2);

            entity.Property(e => e.CheckaCompany)
                  .HasColumnName("checka_company")
                  .HasMaxLength(30);

            entity.Property(e => e.CheckaPolicy)
                  .HasColumnName("checka_policy")
                  .HasMaxLength(30);

            entity.Property(e => e.CheckaExpiryDate)
                .HasColumnName("checka_expiry_date")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null)
                .HasColumnType("date");

            entity.Property(e => e.CheckaValue)
                  .HasColumnName("checka_value")
                  .HasMaxLength(20);

            entity.Property(e => e.CheckbType235)
                  .HasColumnName("checkb_type_235")
                  .HasMaxLength(2);

            entity.Property(e => e.CheckbCompany)
                  .HasColumnName("checkb_company")
                  .HasMaxLength(30);

            entity.Property(e => e.CheckbPolicy)
                  .HasColumnName("checkb_policy")
                  .HasMaxLength(30);

            entity.Property(e => e.CheckbExpiryDate)
                .HasColumnName("checkb_expiry_date")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null)
                .HasColumnType("date");

            entity.Property(e => e.CheckbValue)
                  .HasColumnName("checkb_value")
                  .HasMaxLength(20);

            entity.Property(e => e.CheckcType235)
                  .HasColumnName("checkc_type_235")
                  .HasMaxLength(2);

            entity.Property(e => e.CheckcCompany)
                  .HasColumnName("checkc_company")
                  .HasMaxLength(30);

            entity.Property(e => e.CheckcPolicy)
                  .HasColumnName("checkc_policy")
                  .HasMaxLength(30);

            entity.Property(e => e.CheckcExpiryDate)
                .HasColumnName("checkc_expiry_date")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null)
                .HasColumnType("date");

            entity.Property(e => e.CheckcValue)
                  .HasColumnName("checkc_value")
                  .HasMaxLength(20);

            // The d and e check groups take a one-character type, not two. Their registration
            // fields are configured further down, next to the insurance-off columns.
            entity.Property(e => e.CheckdType236)
                  .HasColumnName("checkd_type_236")
                  .HasMaxLength(1);

            entity.Property(e => e.CheckdDescription)
                  .HasColumnName("checkd_desc")
                  .HasMaxLength(30);

            entity.Property(e => e.CheckdExpiryDate)
                .HasColumnName("checkd_expiry_date")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null)
                .HasColumnType("date");

            entity.Property(e => e.CheckeType236)
                  .HasColumnName("checke_type_236")
                  .HasMaxLength(1);

            entity.Property(e => e.CheckeDescription)
                  .HasColumnName("checke_desc")
                  .HasMaxLength(30);

            entity.Property(e => e.CheckeExpiryDate)
                .HasColumnName("checke_expiry_date")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null)
                .HasColumnType("date");

            entity.Property(e => e.InsurancesRequiredFlag)
                  .HasColumnName("insurances_req_fl")
                  .HasMaxLength(1);

            entity.Property(e => e.RpcInsuranceOff)
                  .HasColumnName("rpc_ins_off")
                  .HasMaxLength(6);

            entity.Property(e => e.InsuranceOffDate)
                .HasColumnName("ins_off_date")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null)
                .HasColumnType("date");

            // The d and e registration columns allow 20 characters, the same as the a, b and c
            // value columns.
            entity.Property(e => e.CheckdRegistration)
                  .HasColumnName("checkd_rego")
                  .HasMaxLength(20);

            entity.Property(e => e.CheckeRegistration)
                  .HasColumnName("checke_rego")
                  .HasMaxLength(20);

            entity.Property(e => e.ExContractorReturn)
                  .HasColumnName("ex_contractor_return")
                  .HasMaxLength(1);

            entity.Property(e => e.ExcludeDuplicateInvoiceValueSearch)
                  .HasColumnName("ex_dup_inv_val_search")
                  .HasMaxLength(1);

            // CreditAccountFlag, CreditAccountNumber and CreditAccountLimit are independent
            // columns, and a limit of 0 is saved whether or not the flag is set.
            entity.Property(e => e.CreditAccountFlag)
                  .HasColumnName("credit_account_fl")
                  .HasMaxLength(1);

            entity.Property(e => e.CreditAccountNumber)
                  .HasColumnName("cr_account_number")
                  .HasMaxLength(20);

            // numeric(20,2) allows up to 18 digits before the decimal point. Values are rounded to
            // cents on write.
            entity.Property(e => e.CreditAccountLimit)
                  .HasColumnName("cr_account_limit")
                  .HasColumnType("numeric(20,2)");

            entity.Property(e => e.PaymentTimes233)
                  .HasColumnName("payment_times_233")
                  .HasMaxLength(1);

            entity.Property(e => e.BbId)
                  .HasColumnName("bb_id")
                  .HasMaxLength(6);

            entity.Property(e => e.AccountId)
                  .HasColumnName("account_id")
                  .HasMaxLength(10);

            // IrdNo is text of up to nine characters, so a leading zero is kept.
            entity.Property(e => e.IrdNo)
                  .HasColumnName("ird_no")
                  .HasMaxLength(9);

            // Forty characters leaves room beyond the 34-character IBAN maximum, for example a
            // formatted IBAN with spaces.
            entity.Property(e => e.IbanNo)
                  .HasColumnName("iban_no")
                  .HasMaxLength(40);

            // Eleven characters holds an eight-character BIC plus an optional three-character
            // branch code.
            entity.Property(e => e.SwiftBic)
                  .HasColumnName("swift_bic")
                  .HasMaxLength(11);

            // Three characters, the same width as an ISO currency code.
            entity.Property(e => e.FxType223)
                  .HasColumnName("fx_type_223")
                  .HasMaxLength(3);
        });
    }
}

/*
 * Maps one row of the project_accums table to an Entity Framework Core entity keyed by a project
 * code, holding nullable decimal figures, nullable dates and short text fields. Each column name
 * is given twice: once in the attribute on its property, and again in ConfigureModelBuilder.
 * ConfigureModelBuilder also sets the key, string lengths, numeric precision, the date conversion
 * and the one-to-one link to Project. Fluent settings take precedence over attributes, so a
 * renamed column must be changed in both places to keep them in step. All eleven DateTime?
 * properties pass through the same pair of conversion lambdas.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    /// <summary>
    /// Accumulated project financial data. One row per project.
    /// </summary>
    [Table("project_accums")]
    public class ProjectAccumulation
    {
        /// <summary>
        /// ProjectCode is both the primary key and the foreign key to Project, which is what limits
        /// the table to at most one row per project. The fluent mapping caps it at seven characters
        /// and marks it required. It starts as an empty string rather than null, so the
        /// non-nullable property never holds null before a code is assigned.
        /// </summary>
        [Column("proj")]
        public string ProjectCode { get; set; } = string.Empty;

        /// <summary>
        /// This navigation is filled only when the related project is loaded, so null here does not
        /// mean the key is missing. Being virtual lets EF Core lazy-loading proxies override it if
        /// they are enabled. The relationship is configured with WithOne() and no argument, so
        /// Project has no navigation back to this entity.
        /// </summary>
        public virtual Project? Project { get; set; }

        // --- Group 1: Header & core financial ---

        /// <summary>CONTVALR</summary>
        [Column("contract_revised")]
        public decimal? ContractRevised { get; set; }

        /// <summary>CLAIMORD</summary>
        [Column("claim_order")]
        public string? ClaimOrder { get; set; }

        /// <summary>ALLOW_ADIT</summary>
        [Column("allow_adit")]
        public string? AllowAdditional { get; set; }

        /// <summary>ORDRSADIT</summary>
        [Column("orders_adit")]
        public decimal? OrdersAdditional { get; set; }

        /// <summary>APBUD</summary>
        [Column("ap_budget")]
        public decimal? ApBudget { get; set; }

        /// <summary>APCOMIT</summary>
        [Column("ap_committed")]
        public decimal? ApCommitted { get; set; }

        /// <summary>APAPP</summary>
        [Column("ap_approved")]
        public decimal? ApApproved { get; set; }

        /// <summary>APDIS</summary>
        [Column("ap_discount")]
        public decimal? ApDiscount { get; set; }

        /// <summary>APPAID</summary>
        [Column("ap_paid")]
        public decimal? ApPaid { get; set; }

        /// <summary>APRETAIN</summary>
        [Column("ap_retention")]
        public decimal? ApRetention { get; set; }

        /// <summary>ARINV</summary>
        [Column("ar_invoiced")]
        public decimal? ArInvoiced { get; set; }

        /// <summary>ARINVADIT</summary>
        [Column("ar_invoiced_adit")]
        public decimal? ArInvoicedAdditional { get; set; }

        /// <summary>ARREC</summary>
        [Column("ar_received")]
        public decimal? ArReceived { get; set; }

        /// <summary>ARRECADIT</summary>
        [Column("ar_received_adit")]
        public decimal? ArReceivedAdditional { get; set; }

        /// <summary>ARRET</summary>
        [Column("ar_retention")]
        public decimal? ArRetention { get; set; }

        /// <summary>MGTCONT</summary>
        [Column("mgt_cont_final")]
        public decimal? ManagementContributionFinal { get; set; }

        /// <summary>MCONTEARN</summary>
        [Column("mgt_cont_earned")]
        public decimal? ManagementContributionEarned { get; set; }

        /// <summary>MGTCDATE</summary>
        [Column("mgt_cont_date")]
        public DateTime? ManagementContributionDate { get; set; }

        /// <summary>MTURN</summary>
        [Column("mgt_turn")]
        public decimal? ManagementTurn { get; set; }

        /// <summary>H_ORD</summary>
        [Column("h_ord")]
        public string? HOrder { get; set; }

        // --- Group 2: EOT fields ---

        /// <summary>EOT_APPROV_DATE</summary>
        [Column("eot_approv_date")]
        public DateTime? EotApprovedDate { get; set; }

        /// <summary>EOT_SUBMIT_DATE</summary>
        [Column("eot_submit_date")]
        public DateTime? EotSubmitDate { get; set; }

        /// <summary>EOT_BALLPARK_DATE</summary>
        [Column("eot_ballpark_date")]
        public DateTime? EotBallparkDate { get; set; }

        /// <summary>EOT_BALLPARK</summary>
        [Column("eot_ballpark")]
        public decimal? EotBallpark { get; set; }

        /// <summary>EOT_SUBMITTED</summary>
        [Column("eot_submitted")]
        public decimal? EotSubmitted { get; set; }

        /// <summary>EOT_APPROVED</summary>
        [Column("eot_approved")]
        public decimal? EotApproved { get; set; }

        /// <summary>EOT_FINISH_DATE</summary>
        [Column("eot_finish_date")]
        public DateTime? EotFinishDate { get; set; }

        /// <summary>EOT_DEF_FINISH_DATE</summary>
        [Column("eot_def_finish_date")]
        public DateTime? EotDefectsFinishDate { get; set; }

        /// <summary>PRAC_COM_DAYS</summary>
        [Column("prac_com_days")]
        public decimal? PracticalCompletionDays { get; set; }

        // --- Group 3: Final Account, Recoveries & Post-Completion ---

        /// <summary>R_AND_F</summary>
        [Column("r_and_f")]
        public decimal? RiseAndFall { get; set; }

        /// <summary>CLCONT</summary>
        [Column("client_contingency")]
        public decimal? ClientContingency { get; set; }

        /// <summary>CUR_CONT_CALC</summary>
        [Column("cur_cont_calc")]
        public decimal? CurrentContributionCalculated { get; set; }

        /// <summary>TURNOVER_FYE</summary>
        [Column("turnover_fye")]
        public decimal? TurnoverFye { get; set; }

        /// <summary>AR_FORECAST_CLAIM_VAL</summary>
        [Column("ar_forecast_claim_val")]
        public decimal? ArForecastClaimValue { get; set; }

        /// <summary>ACCRUAL_DATE</summary>
        [Column("accrual_date")]
        public DateTime? AccrualDate { get; set; }

        /// <summary>SYSTEM_FORECAST</summary>
        [Column("system_forecast")]
        public decimal? SystemForecast { get; set; }

        /// <summary>SYSTEM_FC_FDATE</summary>
        [Column("system_fc_fdate")]
        public DateTime? SystemFcForecastDate { get; set; }

        /// <summary>FC_COMPLETE</summary>
        [Column("fc_complete")]
        public string? ForecastComplete { get; set; }

        /// <summary>FC_REVIEW_DATE</summary>
        [Column("fc_review_date")]
        public DateTime? ForecastReviewDate { get; set; }

        /// <summary>GROUPINCOME</summary>
        [Column("group_income")]
        public decimal? GroupIncome { get; set; }

        /// <summary>ARINV1000</summary>
        [Column("ar_invoiced_1000")]
        public decimal? ArInvoiced1000 { get; set; }

        /// <summary>ARREC1000</summary>
        [Column("ar_received_1000")]
        public decimal? ArReceived1000 { get; set; }

        /// <summary>ARBUD</summary>
        [Column("ar_budget")]
        public decimal? ArBudget { get; set; }

        /// <summary>ARCOMIT</summary>
        [Column("ar_committed")]
        public decimal? ArCommitted { get; set; }

        /// <summary>APPAID_ACCRUED</summary>
        [Column("ap_order_accrued")]
        public decimal? ApOrderAccrued { get; set; }

        /// <summary>APPROVED_VARIES</summary>
        [Column("approved_varies")]
        public decimal? ApprovedVaries { get; set; }

        /// <summary>APPROVED_VARIES_1000</summary>
        [Column("approved_varies_1000")]
        public decimal? ApprovedVaries1000 { get; set; }

        /// <summary>ARDEP</summary>
        [Column("ar_deposit")]
        public decimal? ArDeposit { get; set; }

        /// <summary>ARFREIGHT</summary>
        [Column("ar_freight")]
        public decimal? ArFreight { get; set; }

        /// <summary>ARWTHTAX</summary>
        [Column("ar_wthtax")]
        public decimal? ArWithholdingTax { get; set; }

        /// <summary>ARONCOST</summary>
        [Column("ar_oncosts")]
        public decimal? ArOncosts { get; set; }

        /// <summary>SUBMITTED_VARIES</summary>
        [Column("submitted_varies")]
        public decimal? SubmittedVaries { get; set; }

        /// <summary>SUBMITTED_VARIES_1000</summary>
        [Column("submitted_varies_1000")]
        public decimal? SubmittedVaries1000 { get; set; }

        /// <summary>BALLPARK_VARIES</summary>
        [Column("ballpark_varies")]
        public decimal? BallparkVaries { get; set; }

        /// <summary>BALLPARK_VARIES_1000</summary>
        [Column("ballpark_varies_1000")]
        public decimal? BallparkVaries1000 { get; set; }

        /// <summary>SAFE_VAL_VARIES</summary>
        [Column("safe_val_varies")]
        public decimal? SafeValueVaries { get; set; }

        /// <summary>SAFE_VAL_VARIES_1000</summary>
        [Column("safe_val_varies_1000")]
        public decimal? SafeValueVaries1000 { get; set; }

        /// <summary>APVAT</summary>
        [Column("ap_vat_input")]
        public decimal? ApVatInput { get; set; }

        /// <summary>APOTHERAMT</summary>
        [Column("ap_otheramt")]
        public decimal? ApOtherAmount { get; set; }

        /// <summary>FCST_INCOME_ADDIT</summary>
        [Column("fcst_income_addit")]
        public decimal? ForecastIncomeAdditional { get; set; }

        /// <summary>FC_INIT_DATE</summary>
        [Column("fc_init_date")]
        public DateTime? ForecastInitializeDate { get; set; }

        /// <summary>SOP_TO_DATE</summary>
        [Column("sop_to_date")]
        public DateTime? SopToDate { get; set; }

        // --- Model builder configuration ---

        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            // Configures this entity on the given builder and does nothing until the model is
            // built. The calls in this lambda repeat the column names from the attributes and add
            // what attributes here do not carry: the key, lengths, numeric precision and scale,
            // date conversions and the relationship. Nothing in the method depends on the order of
            // the Property calls.
            modelBuilder.Entity<ProjectAccumulation>(entity =>
            {
                // The key must be declared explicitly because ProjectCode matches neither the "Id"
                // nor the "ProjectAccumulationId" naming convention. Without this call EF Core
                // finds no key and model building fails.
                entity.HasKey(e => e.ProjectCode);
                // HasMaxLength(7) limits the code to seven characters in the schema. IsRequired
                // keeps the column not-null, as it must be for a primary key.
                entity.Property(e => e.ProjectCode).HasColumnName("proj").HasMaxLength(7).IsRequired();

                // --- Group 1: Header & core financial ---
                entity.Property(e => e.ContractRevised).HasColumnName("contract_revised").HasColumnType("numeric(20,2)");
                // ClaimOrder is the widest free-text column after the key, at eight characters.
                entity.Property(e => e.ClaimOrder).HasColumnName("claim_order").HasMaxLength(8);
                // This is a one-character text column, so only a single character such as "Y"
                // fits. Longer input does not fit the column.
                entity.Property(e => e.AllowAdditional).HasColumnName("allow_adit").HasMaxLength(1);
                // numeric(4,0) has no decimal places and at most four digits, so it holds whole
                // values up to 9999 in magnitude. A decimal such as 12.6 cannot be stored with its
                // fraction, and 10000 is out of range.
                entity.Property(e => e.OrdersAdditional).HasColumnName("orders_adit").HasColumnType("numeric(4,0)");
                // numeric(20,2) allows eighteen digits before the point and two after, so the
                // largest magnitude is 999999999999999999.99. A value such as 1500.5 is kept as
                // 1500.50, and extra decimals beyond the second are not kept. The AP amounts that
                // follow share this type.
                entity.Property(e => e.ApBudget).HasColumnName("ap_budget").HasColumnType("numeric(20,2)");
                entity.Property(e => e.ApCommitted).HasColumnName("ap_committed").HasColumnType("numeric(20,2)");
                entity.Property(e => e.ApApproved).HasColumnName("ap_approved").HasColumnType("numeric(20,2)");
                entity.Property(e => e.ApDiscount).HasColumnName("ap_discount").HasColumnType("numeric(20,2)");
                entity.Property(e => e.ApPaid).HasColumnName("ap_paid").HasColumnType("numeric(20,2)");
                entity.Property(e => e.ApRetention).HasColumnName("ap_retention").HasColumnType("numeric(20,2)");
                // AR invoiced and received amounts use the same numeric(20,2) type as the AP
                // amounts above, so sums taken across both groups share the same scale.
                entity.Property(e => e.ArInvoiced).HasColumnName("ar_invoiced").HasColumnType("numeric(20,2)");
                entity.Property(e => e.ArInvoicedAdditional).HasColumnName("ar_invoiced_adit").HasColumnType("numeric(20,2)");
                entity.Property(e => e.ArReceived).HasColumnName("ar_received").HasColumnType("numeric(20,2)");
                entity.Property(e => e.ArReceivedAdditional).HasColumnName("ar_received_adit").HasColumnType("numeric(20,2)");
                entity.Property(e => e.ArRetention).HasColumnName("ar_retention").HasColumnType("numeric(20,2)");
                // The two management contribution amounts are decimals of the same type. The date
                // that belongs with them is mapped separately, with the date converter.
                entity.Property(e => e.ManagementContributionFinal).HasColumnName("mgt_cont_final").HasColumnType("numeric(20,2)");
                entity.Property(e => e.ManagementContributionEarned).HasColumnName("mgt_cont_earned").HasColumnType("numeric(20,2)");
                // Non-UTC values are only marked Utc before saving, without shifting their clock.
                // The column is a plain date, so only the calendar day survives, and the stored
                // date is the day given. Values already marked Utc are stored unchanged, and null
                // stays null in both directions.
                entity.Property(e => e.ManagementContributionDate).HasColumnName("mgt_cont_date").HasColumnType("date")
                    .HasConversion<DateTime?>(
                        v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
                // ManagementTurn is stored as numeric(20,2) like the other money-sized figures,
                // not with the smaller numeric(6,1) type used by the EOT figures.
                entity.Property(e => e.ManagementTurn).HasColumnName("mgt_turn").HasColumnType("numeric(20,2)");
                // HOrder is a single-character text column, mapped the same way as
                // AllowAdditional.
                entity.Property(e => e.HOrder).HasColumnName("h_ord").HasMaxLength(1);

                // --- Group 2: EOT fields ---
                entity.Property(e => e.EotApprovedDate).HasColumnName("eot_approv_date").HasColumnType("date")
                    .HasConversion<DateTime?>(
                        v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
                // Uses the same converter pair as the dates above. When read back, the value
                // arrives with Kind Utc. Because the column stores no time of day, the value comes
                // back at midnight. For example, a value written at 23:30 Local returns as
                // midnight of that same day, marked Utc.
                entity.Property(e => e.EotSubmitDate).HasColumnName("eot_submit_date").HasColumnType("date")
                    .HasConversion<DateTime?>(
                        v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
                // Uses the same conversion as the other EOT dates. No time-zone shift is applied
                // in either direction.
                entity.Property(e => e.EotBallparkDate).HasColumnName("eot_ballpark_date").HasColumnType("date")
                    .HasConversion<DateTime?>(
                        v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
                // numeric(6,1) keeps one decimal place and five digits before it, so values up to
                // 99999.9 fit. A value of 42.5 is stored exactly, while 100000 overflows the
                // column.
                entity.Property(e => e.EotBallpark).HasColumnName("eot_ballpark").HasColumnType("numeric(6,1)");
                // EotSubmitted uses the same numeric(6,1) type as EotBallpark.
                entity.Property(e => e.EotSubmitted).HasColumnName("eot_submitted").HasColumnType("numeric(6,1)");
                // EotApproved also uses numeric(6,1). The ballpark, submitted and approved figures
                // can therefore be compared without any rescaling.
                entity.Property(e => e.EotApproved).HasColumnName("eot_approved").HasColumnType("numeric(6,1)");
                // This is a date column with the same converter. Any time of day set on the
                // property is not kept.
                entity.Property(e => e.EotFinishDate).HasColumnName("eot_finish_date").HasColumnType("date")
                    .HasConversion<DateTime?>(
                        v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
                // This column is mapped identically to EotFinishDate: a date type with the same
                // converter pair.
                entity.Property(e => e.EotDefectsFinishDate).HasColumnName("eot_def_finish_date").HasColumnType("date")
                    .HasConversion<DateTime?>(
                        v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
                // PracticalCompletionDays shares the numeric(6,1) type of the EOT figures, so it
                // has one decimal place and a maximum of 99999.9.
                entity.Property(e => e.PracticalCompletionDays).HasColumnName("prac_com_days").HasColumnType("numeric(6,1)");

                // --- Group 3: Final Account, Recoveries & Post-Completion ---
                entity.Property(e => e.RiseAndFall).HasColumnName("r_and_f").HasColumnType("numeric(20,2)");
                // From here to ForecastIncomeAdditional, every decimal property uses
                // numeric(20,2). Only the date properties and the one-character ForecastComplete
                // differ from that type.
                entity.Property(e => e.ClientContingency).HasColumnName("client_contingency").HasColumnType("numeric(20,2)");
                // Like every figure in this entity, this is a nullable decimal, so null means no
                // value was stored. Null is not treated as zero.
                entity.Property(e => e.CurrentContributionCalculated).HasColumnName("cur_cont_calc").HasColumnType("numeric(20,2)");
                // TurnoverFye is mapped exactly like the other two-decimal amounts, with no extra
                // conversion.
                entity.Property(e => e.TurnoverFye).HasColumnName("turnover_fye").HasColumnType("numeric(20,2)");
                // ArForecastClaimValue is a numeric(20,2) amount.
                entity.Property(e => e.ArForecastClaimValue).HasColumnName("ar_forecast_claim_val").HasColumnType("numeric(20,2)");
                // This uses the shared converter, so non-UTC input keeps its calendar day here too.
                entity.Property(e => e.AccrualDate).HasColumnName("accrual_date").HasColumnType("date")
                    .HasConversion<DateTime?>(
                        v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
                // SystemForecast is kept at two decimal places. Its matching date comes next and
                // is mapped as a date column.
                entity.Property(e => e.SystemForecast).HasColumnName("system_forecast").HasColumnType("numeric(20,2)");
                // This date uses the shared converter. Both the write side and the read side give
                // a value with Kind Utc and an unchanged clock reading.
                entity.Property(e => e.SystemFcForecastDate).HasColumnName("system_fc_fdate").HasColumnType("date")
                    .HasConversion<DateTime?>(
                        v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
                // ForecastComplete is a single-character text column, the third one after
                // AllowAdditional and HOrder.
                entity.Property(e => e.ForecastComplete).HasColumnName("fc_complete").HasMaxLength(1);
                // The review date follows the same write and read rules as the other dates: only
                // the day is stored, and the value is marked Utc when read.
                entity.Property(e => e.ForecastReviewDate).HasColumnName("fc_review_date").HasColumnType("date")
                    .HasConversion<DateTime?>(
                        v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
                // GroupIncome is mapped as numeric(20,2).
                entity.Property(e => e.GroupIncome).HasColumnName("group_income").HasColumnType("numeric(20,2)");
                // This column and its neighbours keep the names as they stand. Each is only a
                // column name plus the numeric(20,2) type.
                entity.Property(e => e.ArInvoiced1000).HasColumnName("ar_invoiced_1000").HasColumnType("numeric(20,2)");
                entity.Property(e => e.ArReceived1000).HasColumnName("ar_received_1000").HasColumnType("numeric(20,2)");
                // ArBudget and ArCommitted are mapped like their AP counterparts ApBudget and
                // ApCommitted. All four use the same precision.
                entity.Property(e => e.ArBudget).HasColumnName("ar_budget").HasColumnType("numeric(20,2)");
                entity.Property(e => e.ArCommitted).HasColumnName("ar_committed").HasColumnType("numeric(20,2)");
                // Here the property name, not the XML summary above it, decides the mapping. The
                // value goes to the ap_order_accrued column.
                entity.Property(e => e.ApOrderAccrued).HasColumnName("ap_order_accrued").HasColumnType("numeric(20,2)");
                // The approved, submitted, ballpark and safe-value figures, each with a _1000
                // partner, are plain two-decimal columns. They are independent of each other, and
                // nothing in this mapping keeps any pair in agreement.
                entity.Property(e => e.ApprovedVaries).HasColumnName("approved_varies").HasColumnType("numeric(20,2)");
                entity.Property(e => e.ApprovedVaries1000).HasColumnName("approved_varies_1000").HasColumnType("numeric(20,2)");
                // ArDeposit, ArFreight, ArWithholdingTax and ArOncosts are independent
                // numeric(20,2) columns.
                entity.Property(e => e.ArDeposit).HasColumnName("ar_deposit").HasColumnType("numeric(20,2)");
                entity.Property(e => e.ArFreight).HasColumnName("ar_freight").HasColumnType("numeric(20,2)");
                entity.Property(e => e.ArWithholdingTax).HasColumnName("ar_wthtax").HasColumnType("numeric(20,2)");
                entity.Property(e => e.ArOncosts).HasColumnName("ar_oncosts").HasColumnType("numeric(20,2)");
                // SubmittedVaries and SubmittedVaries1000 are mapped with identical types. Each
                // can be null on its own.
                entity.Property(e => e.SubmittedVaries).HasColumnName("submitted_varies").HasColumnType("numeric(20,2)");
                entity.Property(e => e.SubmittedVaries1000).HasColumnName("submitted_varies_1000").HasColumnType("numeric(20,2)");
                // The ballpark pair is mapped the same way as the submitted pair above.
                entity.Property(e => e.BallparkVaries).HasColumnName("ballpark_varies").HasColumnType("numeric(20,2)");
                entity.Property(e => e.BallparkVaries1000).HasColumnName("ballpark_varies_1000").HasColumnType("numeric(20,2)");
                // The safe-value pair uses the same two-decimal type as the other _1000 pairs.
                entity.Property(e => e.SafeValueVaries).HasColumnName("safe_val_varies").HasColumnType("numeric(20,2)");
                entity.Property(e => e.SafeValueVaries1000).HasColumnName("safe_val_varies_1000").HasColumnType("numeric(20,2)");
                // ApVatInput is stored with two decimal places like the other AP amounts.
                entity.Property(e => e.ApVatInput).HasColumnName("ap_vat_input").HasColumnType("numeric(20,2)");
                // ApOtherAmount is mapped as numeric(20,2).
                entity.Property(e => e.ApOtherAmount).HasColumnName("ap_otheramt").HasColumnType("numeric(20,2)");
                // ForecastIncomeAdditional is the last decimal column. The entries after it are
                // the last two dates, followed by the relationship.
                entity.Property(e => e.ForecastIncomeAdditional).HasColumnName("fcst_income_addit").HasColumnType("numeric(20,2)");
                // The shared converter is applied here as well. A null property value is written
                // as a database null and read back as null.
                entity.Property(e => e.ForecastInitializeDate).HasColumnName("fc_init_date").HasColumnType("date")
                    .HasConversion<DateTime?>(
                        v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
                // This is the last date column using the shared converter. Any new date property
                // needs the same pair added, or its values will not be marked Utc.
                entity.Property(e => e.SopToDate).HasColumnName("sop_to_date").HasColumnType("date")
                    .HasConversion<DateTime?>(
                        v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);

                // --- Relationships ---
                entity.HasOne(e => e.Project)
                    .WithOne()
                    .HasForeignKey<ProjectAccumulation>(e => e.ProjectCode)
                    .OnDelete(DeleteBehavior.NoAction);
            });
        }
    }
}

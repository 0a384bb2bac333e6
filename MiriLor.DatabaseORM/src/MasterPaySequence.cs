/*
 * Maps rows of the payseqs_m table onto MasterPaySequence objects for Entity Framework Core, keyed
 * by the four-character payseq code. Column names are declared twice: once by the [Table] and
 * [Column] attributes on the class and its properties, and again in ConfigureModelBuilder, which
 * also fixes string lengths and numeric precision. EF Core gives the fluent calls precedence over
 * the attributes, so the two have to be changed together to keep the model readable from either
 * place. The mapping takes effect only once ConfigureModelBuilder is given the ModelBuilder of a
 * context whose model is being built.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// ToTable inside ConfigureModelBuilder repeats this table name, and when that method is applied
/// its value wins, so renaming only here has no effect.
/// </summary>
[Table("payseqs_m")]
public class MasterPaySequence
{
    /// <summary>
    /// This is the sole primary key column. The null! initializer silences the nullable warning for
    /// a property that EF fills on load. Because the type is non-nullable, EF treats the column as
    /// required, so a new row needs Value set before it is saved.
    /// </summary>
    [Column("payseq")]
    public string Value { get; set; } = null!;

    [Column("des")]
    public string? Description { get; set; }

    [Column("nfolio_note_501")]
    public string? NfolioNote501 { get; set; }

    [Column("note_501_t")]
    public string? Note501T { get; set; }

    /// <summary>
    /// Mapped as numeric(10,2), this allows up to eight digits before the point and two after, so
    /// 12345678.99 is the largest value that fits.
    /// </summary>
    [Column("normal_quantity")]
    public decimal? NormalQuantity { get; set; }

    [Column("base_payseq")]
    public string? BasePaySequence { get; set; }

    /// <summary>
    /// This and the other numeric(10,3) columns keep three decimal places and up to seven integer
    /// digits, for example 1234567.125.
    /// </summary>
    [Column("base_factor_adj")]
    public decimal? BaseFactorAdjustment { get; set; }

    [Column("base_value_adj")]
    public decimal? BaseValueAdjustment { get; set; }

    /// <summary>
    /// numeric(11,4) allows four decimal places with seven integer digits, such as 1234567.8901.
    /// </summary>
    [Column("base_rate")]
    public decimal? BaseRate { get; set; }

    [Column("quantity_seq")]
    public string? QuantitySequence { get; set; }

    /// <summary>
    /// Like the other *_fl and numbered code columns configured with length 1, this holds a single
    /// character, and null is allowed because the property is nullable.
    /// </summary>
    [Column("quantity_ext_fl")]
    public string? QuantityExtFlag { get; set; }

    [Column("quantity_factor_adj")]
    public decimal? QuantityFactorAdjustment { get; set; }

    [Column("income_fl")]
    public string? IncomeFlag { get; set; }

    [Column("tax_fl")]
    public string? TaxFlag { get; set; }

    [Column("super_fl")]
    public string? SuperFlag { get; set; }

    [Column("other_fl")]
    public string? OtherFlag { get; set; }

    [Column("linkage_523")]
    public string? Linkage523 { get; set; }

    [Column("payg_summary_522")]
    public string? PaygSummary522 { get; set; }

    [Column("print_fl")]
    public string? PrintFlag { get; set; }

    [Column("timesheet_537")]
    public string? Timesheet537 { get; set; }

    [Column("usage_control_200")]
    public string? UsageControl200 { get; set; }

    /// <summary>
    /// This is configured with length 2, one more than the single-character flag columns around it.
    /// </summary>
    [Column("unit_proc_524")]
    public string? UnitProc524 { get; set; }

    [Column("old_allow")]
    public string? OldAllow { get; set; }

    [Column("alloc")]
    public string? AllocationCode { get; set; }

    [Column("payseq_lorder")]
    public string? PaySequenceLorder { get; set; }

    /// <summary>
    /// The l_hrs_accrued, l_max_hrs and l_anniv_entitlement columns share numeric(10,1), which
    /// gives one decimal place and up to nine integer digits. So 7.5 is stored exactly, while 7.25
    /// has more places than the column keeps.
    /// </summary>
    [Column("l_hrs_accrued")]
    public decimal? LHrsAccrued { get; set; }

    [Column("l_period")]
    public string? LPeriod { get; set; }

    [Column("l_max_hrs")]
    public decimal? LMaxHrs { get; set; }

    [Column("l_anniv_entitlement")]
    public decimal? LAnnivEntitlement { get; set; }

    [Column("l_dft_recover_prov_payseq")]
    public string? LDftRecoverProvPaySequence { get; set; }

    [Column("sbr_526")]
    public string? Sbr526 { get; set; }

    [Column("employee_base_fl")]
    public string? EmployeeBaseFlag { get; set; }

    [Column("duration_value_fl")]
    public string? DurationValueFlag { get; set; }

    /// <summary>
    /// d_min and d_max use numeric(20,2), the widest precision in this entity, which leaves
    /// eighteen digits before the point.
    /// </summary>
    [Column("d_min")]
    public decimal? DMin { get; set; }

    [Column("d_max")]
    public decimal? DMax { get; set; }

    [Column("d_code_539")]
    public string? DCode539 { get; set; }

    [Column("etp_527")]
    public string? Etp527 { get; set; }

    /// <summary>
    /// Both zendaza code columns are limited to five characters.
    /// </summary>
    [Column("zendaza_stp_code")]
    public string? ZendazaStpCode { get; set; }

    [Column("zendaza_stp2_code")]
    public string? ZendazaStp2Code { get; set; }

    [Column("stp_usage_fl")]
    public string? StpUsageFlag { get; set; }

    /// <summary>
    /// Registers MasterPaySequence with the given ModelBuilder, setting its table, key, column
    /// names, maximum string lengths and numeric column types, so it has to run while the model is
    /// being built. The string properties get only a maximum length, so the store type used for
    /// them is the provider's default for a bounded string.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<MasterPaySequence>(entity =>
        {
            entity.ToTable("payseqs_m");
            // This is a single-column key, so payseq values are unique across the table. EF does
            // not allow the key of a tracked entity to be changed, so moving a row to a different
            // code takes a delete and an insert rather than an update.
            entity.HasKey(e => e.Value);

            // payseq (char(4)) -> payseq
            entity.Property(e => e.Value).HasColumnName("payseq").HasMaxLength(4);

            // des (varchar(30)) -> des
            entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(30);

            // nfolio_note_501 (varchar(9)) -> nfolio_note_501
            entity.Property(e => e.NfolioNote501).HasColumnName("nfolio_note_501").HasMaxLength(9);

            // note_501_t (varchar(40)) -> note_501_t
            entity.Property(e => e.Note501T).HasColumnName("note_501_t").HasMaxLength(40);

            // normal_quantity (numeric(10,2)) -> normal_quantity
            entity.Property(e => e.NormalQuantity).HasColumnName("normal_quantity").HasColumnType("numeric(10,2)");

            // base_payseq (char(4)) -> base_payseq
            entity.Property(e => e.BasePaySequence).HasColumnName("base_payseq").HasMaxLength(4);

            // base_factor_adj (numeric(10,3)) -> base_factor_adj
            entity.Property(e => e.BaseFactorAdjustment).HasColumnName("base_factor_adj").HasColumnType("numeric(10,3)");

            // base_value_adj (numeric(10,3)) -> base_value_adj
            entity.Property(e => e.BaseValueAdjustment).HasColumnName("base_value_adj").HasColumnType("numeric(10,3)");

            // base_rate (numeric(11,4)) -> base_rate
            entity.Property(e => e.BaseRate).HasColumnName("base_rate").HasColumnType("numeric(11,4)");

            // quantity_seq (char(4)) -> quantity_seq
            entity.Property(e => e.QuantitySequence).HasColumnName("quantity_seq").HasMaxLength(4);

            // quantity_ext_fl (char(1)) -> quantity_ext_fl
            entity.Property(e => e.QuantityExtFlag).HasColumnName("quantity_ext_fl").HasMaxLength(1);

            // quantity_factor_adj (numeric(10,3)) -> quantity_factor_adj
            entity.Property(e => e.QuantityFactorAdjustment).HasColumnName("quantity_factor_adj").HasColumnType("numeric(10,3)");

            // income_fl (char(1)) -> income_fl
            entity.Property(e => e.IncomeFlag).HasColumnName("income_fl").HasMaxLength(1);

            // tax_fl (char(1)) -> tax_fl
            entity.Property(e => e.TaxFlag).HasColumnName("tax_fl").HasMaxLength(1);

            // super_fl (char(1)) -> super_fl
            entity.Property(e => e.SuperFlag).HasColumnName("super_fl").HasMaxLength(1);

            // other_fl (char(1)) -> other_fl
            entity.Property(e => e.OtherFlag).HasColumnName("other_fl").HasMaxLength(1);

            // linkage_523 (char(1)) -> linkage_523
            entity.Property(e => e.Linkage523).HasColumnName("linkage_523").HasMaxLength(1);

            // payg_summary_522 (char(1)) -> payg_summary_522
            entity.Property(e => e.PaygSummary522).HasColumnName("payg_summary_522").HasMaxLength(1);

            // print_fl (char(1)) -> print_fl
            entity.Property(e => e.PrintFlag).HasColumnName("print_fl").HasMaxLength(1);

            // timesheet_537 (char(1)) -> timesheet_537
            entity.Property(e => e.Timesheet537).HasColumnName("timesheet_537").HasMaxLength(1);

            // usage_control_200 (char(1)) -> usage_control_200
            entity.Property(e => e.UsageControl200).HasColumnName("usage_control_200").HasMaxLength(1);

            // unit_proc_524 (char(2)) -> unit_proc_524
            entity.Property(e => e.UnitProc524).HasColumnName("unit_proc_524").HasMaxLength(2);

            // old_allow (char(4)) -> old_allow
            entity.Property(e => e.OldAllow).HasColumnName("old_allow").HasMaxLength(4);

            // alloc (char(4)) -> alloc
            entity.Property(e => e.AllocationCode).HasColumnName("alloc").HasMaxLength(4);

            // payseq_lorder (char(4)) -> payseq_lorder
            entity.Property(e => e.PaySequenceLorder).HasColumnName("payseq_lorder").HasMaxLength(4);

            // l_hrs_accrued (numeric(10,1)) -> l_hrs_accrued
            entity.Property(e => e.LHrsAccrued).HasColumnName("l_hrs_accrued").HasColumnType("numeric(10,1)");

            // l_period (char(1)) -> l_period
            entity.Property(e => e.LPeriod).HasColumnName("l_period").HasMaxLength(1);

            // l_max_hrs (numeric(10,1)) -> l_max_hrs
            entity.Property(e => e.LMaxHrs).HasColumnName("l_max_hrs").HasColumnType("numeric(10,1)");

            // l_anniv_entitlement (numeric(10,1)) -> l_anniv_entitlement
            entity.Property(e => e.LAnnivEntitlement).HasColumnName("l_anniv_entitlement").HasColumnType("numeric(10,1)");

            // l_dft_recover_prov_payseq (char(4)) -> l_dft_recover_prov_payseq
            entity.Property(e => e.LDftRecoverProvPaySequence).HasColumnName("l_dft_recover_prov_payseq").HasMaxLength(4);

            // sbr_526 (char(1)) -> sbr_526
            entity.Property(e => e.Sbr526).HasColumnName("sbr_526").HasMaxLength(1);

            // employee_base_fl (char(1)) -> employee_base_fl
            entity.Property(e => e.EmployeeBaseFlag).HasColumnName("employee_base_fl").HasMaxLength(1);

            // duration_value_fl (char(1)) -> duration_value_fl
            entity.Property(e => e.DurationValueFlag).HasColumnName("duration_value_fl").HasMaxLength(1);

            // d_min (numeric(20,2)) -> d_min
            entity.Property(e => e.DMin).HasColumnName("d_min").HasColumnType("numeric(20,2)");

            // d_max (numeric(20,2)) -> d_max
            entity.Property(e => e.DMax).HasColumnName("d_max").HasColumnType("numeric(20,2)");

            // d_code_539 (char(1)) -> d_code_539
            entity.Property(e => e.DCode539).HasColumnName("d_code_539").HasMaxLength(1);

            // etp_527 (char(1)) -> etp_527
            entity.Property(e => e.Etp527).HasColumnName("etp_527").HasMaxLength(1);

            // zendaza_stp_code (char(5)) -> zendaza_stp_code
            entity.Property(e => e.ZendazaStpCode).HasColumnName("zendaza_stp_code").HasMaxLength(5);

            // zendaza_stp2_code (char(5)) -> zendaza_stp2_code
            entity.Property(e => e.ZendazaStp2Code).HasColumnName("zendaza_stp2_code").HasMaxLength(5);

            // stp_usage_fl (char(1)) -> stp_usage_fl
            entity.Property(e => e.StpUsageFlag).HasColumnName("stp_usage_fl").HasMaxLength(1);
        });
    }
}

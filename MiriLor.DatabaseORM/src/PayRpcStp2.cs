using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Maps to table [payrpcstp2]
/// </summary>
[Table("payrpcstp2")]
public class PayRpcStp2
{
    /// <summary>
    /// Payroll official reference key for the tax file number declaration SuperStream file record ID_Count Text attribute.  <br />Original Database Column Name: rpc
    /// </summary>
    [Column("rpc")]
    public required string RpcId { get; set; }

    /// <summary>
    /// Pay inform earnings &amp; deductions pay start id.  <br />Original Database Column Name: start_id
    /// </summary>
    [Column("start_id")]
    public required int StartId { get; set; }

    /// <summary>
    /// Payroll sequence key for the pay earnings &amp; deductions pay start id PayGroup.  <br />Original Database Column Name: seq
    /// </summary>
    [Column("seq")]
    public required int Sequence { get; set; }

    /// <summary>
    /// ATO taxation office 'income stream' Superstream taxation declaration element Taxpayer tax file number income stream category code.  
	/// <br />Original Database Column Name: income_stream_541
    /// </summary>
    [Column("income_stream_541")]
    public required string IncomeStream541 { get; set; }

    /// <summary>
    /// ATO taxation office ' country code' Superstream taxation declaration element Taxpayer tax file number declaration element two 
	/// digit country code.  <br />Original Database Column Name: country_code
    /// </summary>
    [Column("country_code")]
    public string? CountryCode { get; set; }

    /// <summary>
    /// The starting effective date of 'active indicator'.  <br />Original Database Column Name: active_start_date
    /// </summary>
    [Column("active_start_date")]
    public DateTime? ActiveStartDate { get; set; }

    /// <summary>
    /// The ending effective date of 'active indicator'.  <br />Original Database Column Name: active_end_date
    /// </summary>
    [Column("active_end_date")]
    public DateTime? ActiveEndDate { get; set; }

    /// <summary>
    /// ATO taxation office 'resident flag' Superstream taxation declaration element Taxpayer tax treatment resident flag.  <br />Original Database Column Name: resident_fl
    /// </summary>
    [Column("resident_fl")]
    public string? ResidentFlag { get; set; }

    /// <summary>
    /// Reserved for future use: Superstream taxation declaration element Taxpayer tax file number declaration element tax treatment code.  
	/// <br />Original Database Column Name: tax_treatment_542
    /// </summary>
    [Column("tax_treatment_542")]
    public string? TaxTreatment542 { get; set; }

    /// <summary>
    /// ATO taxation office 'tax free threshold' Superstream taxation declaration element Taxpayer tax treatment tax free threshold.  
	/// <br />Original Database Column Name: tax_free_threshold_fl
    /// </summary>
    [Column("tax_free_threshold_fl")]
    public string? TaxFreeThresholdFlag { get; set; }

    /// <summary>
    /// ATO taxation office 'non english speaking [family benefit]' Superstream taxation declaration element Taxpayer tax treatment 
	/// non english speaking [family benefit].  <br />Original Database Column Name: family_benefit_fl
    /// </summary>
    [Column("family_benefit_fl")]
    public string? FamilyBenefitFlag { get; set; }

    /// <summary>
    /// ATO taxation office 'medicare exemption' Superstream taxation declaration element Taxpayer tax treatment medicare exemption.  
	/// <br />Original Database Column Name: medicare_fl
    /// </summary>
    [Column("medicare_fl")]
    public string? MedicareFlag { get; set; }

    /// <summary>
    /// ATO taxation office 'income tax rate code' Superstream taxation declaration element payer payer tax type in superstream compliant 
	/// text.  <br />Original Database Column Name: tax_type_512
    /// </summary>
    [Column("tax_type_512")]
    public string? TaxType512 { get; set; }

    /// <summary>
    /// ATO taxation office Superstream taxation declaration element payer payer tax type STS agreement Not implemented.  
	/// <br />Original Database Column Name: stsl_fl
    /// </summary>
    [Column("stsl_fl")]
    public string? StslFlag { get; set; }

    /// <summary>
    /// ATO taxation office 'senior australian exemption' Superstream taxation declaration element Taxpayer tax free threshold senior 
	/// australian exemption.  <br />Original Database Column Name: senior_aust_fl
    /// </summary>
    [Column("senior_aust_fl")]
    public string? SeniorAustralianFlag { get; set; }

    /// <summary>
    /// ATO taxation office 'zone/more than 20 hours a week' Superstream taxation declaration element Contractor not implemented zone 
	/// exemption.  <br />Original Database Column Name: zone_fl
    /// </summary>
    [Column("zone_fl")]
    public string? ZoneFlag { get; set; }

    /// <summary>
    /// ATO taxation office Superstream taxation declaration element payer payer tax type financial support Not Implemented.  
	/// <br />Original Database Column Name: fin_sup_fl
    /// </summary>
    [Column("fin_sup_fl")]
    public string? FinancialSupportFlag { get; set; }

    /// <summary>
    /// Not Implemented.  <br />Original Database Column Name: medi_increase_fl
    /// </summary>
    [Column("medi_increase_fl")]
    public string? MedicareIncreaseFlag { get; set; }

    /// <summary>
    /// Not Implemented.  <br />Original Database Column Name: medi_full_exempt_fl
    /// </summary>
    [Column("medi_full_exempt_fl")]
    public string? MedicareFullExemptFlag { get; set; }

    /// <summary>
    /// ATO taxation office 'medicare levy half exemption' Superstream taxation declaration element Taxpayer tax treatment medicare levy 
	/// half exemption.  <br />Original Database Column Name: medi_half_exempt_fl
    /// </summary>
    [Column("medi_half_exempt_fl")]
    public string? MedicareHalfExemptFlag { get; set; }

    /// <summary>
    /// ATO taxation office 'medicare reduction' Superstream taxation declaration element Taxpayer tax treatment medicare reduction.  
	/// <br />Original Database Column Name: medi_reduction_fl
    /// </summary>
    [Column("medi_reduction_fl")]
    public string? MedicareReductionFlag { get; set; }

    /// <summary>
    /// Not Implemented.  <br />Original Database Column Name: spouse_fl
    /// </summary>
    [Column("spouse_fl")]
    public string? SpouseFlag { get; set; }

    /// <summary>
    /// Not Implemented.  <br />Original Database Column Name: medi_income_fl
    /// </summary>
    [Column("medi_income_fl")]
    public string? MedicareIncomeFlag { get; set; }

    /// <summary>
    /// ATO taxation office 'dependent children' Superstream taxation declaration element Taxpayer tax treatment number of dependent 
	/// children.  <br />Original Database Column Name: children
    /// </summary>
    [Column("children")]
    public decimal? Children { get; set; }

    /// <summary>
    /// Reserved for future use: Superstream declaration document attachments.  <br />Original Database Column Name: tax_offset_amount
    /// </summary>
    [Column("tax_offset_amount")]
    public decimal? TaxOffsetAmount { get; set; }

    /// <summary>
    /// ATO taxation office 'declaration date' Superstream taxation declaration element Taxpayer tax file number declaration date.  
	/// <br />Original Database Column Name: declar_date
    /// </summary>
    [Column("declar_date")]
    public DateTime? DeclarationDate { get; set; }

    /// <summary>
    /// ATO taxation office 'medicare declaration date' Superstream taxation declaration element Taxpayer tax file number declaration 
	/// date.  <br />Original Database Column Name: medi_declar_date
    /// </summary>
    [Column("medi_declar_date")]
    public DateTime? MedicareDeclarationDate { get; set; }

    /// <summary>
    /// Not Implemented.  <br />Original Database Column Name: tax_ave_fl
    /// </summary>
    [Column("tax_ave_fl")]
    public string? TaxAverageFlag { get; set; }

    /// <summary>
    /// Not Implemented.  <br />Original Database Column Name: dependent_spouse_fl
    /// </summary>
    [Column("dependent_spouse_fl")]
    public string? DependentSpouseFlag { get; set; }

    /// <summary>
    /// Not Implemented.  <br />Original Database Column Name: invalid_fl
    /// </summary>
    [Column("invalid_fl")]
    public string? InvalidFlag { get; set; }

    /// <summary>
    /// ATO taxation office 'overseas forces' Superstream taxation declaration element Taxpayer tax treatment overseas forces category.  
	/// <br />Original Database Column Name: os_forces_fl
    /// </summary>
    [Column("os_forces_fl")]
    public string? OverseasForcesFlag { get; set; }

    /// <summary>
    /// Not Implemented.  <br />Original Database Column Name: tfn_declar_id
    /// </summary>
    [Column("tfn_declar_id")]
    public decimal? TfnDeclarationId { get; set; }

    /// <summary>
    /// Not Implemented.  <br />Original Database Column Name: medi_declar_id
    /// </summary>
    [Column("medi_declar_id")]
    public decimal? MedicareDeclarationId { get; set; }

    /// <summary>
    /// ATO taxation office 'tfn declaration signed' Superstream taxation declaration element Taxpayer onboarding tfn declaration signed 
	/// flag.  <br />Original Database Column Name: tfn_onboard_signed_fl
    /// </summary>
    [Column("tfn_onboard_signed_fl")]
    public string? TfnOnboardSignedFlag { get; set; }

    /// <summary>
    /// ATO taxation office 'tax treatment code' Superstream taxation declaration element Taxpayer payroll tax treatment (*oty) code.  
	/// <br />Original Database Column Name: tax_treatment_code
    /// </summary>
    [Column("tax_treatment_code")]
    public string? TaxTreatmentCode { get; set; }

    /// <summary>
    /// ATO taxation office 'tax payg percentage' Superstream taxation declaration element Taxpayer payroll tax treatment tax payg 
	/// (*tax) percentage.  <br />Original Database Column Name: tax_payg_percentage
    /// </summary>
    [Column("tax_payg_percentage")]
    public decimal? TaxPaygPercentage { get; set; }

    /// <summary>
    /// ATO taxation office 'voluntary abn on tfn declaration' Superstream taxation declaration element Taxpayer voluntary abn.  
	/// <br />Original Database Column Name: vol_abn
    /// </summary>
    [Column("vol_abn")]
    public string? VoluntaryAbn { get; set; }

    /// <summary>
    /// This column records the date at which a row is created. MiriLor Administration special column NOT USER MODIFIABLE and 
	/// carries over from previous record creation.  <br />Original Database Column Name: auto_i_create_date
    /// </summary>
    [Column("auto_i_create_date")]
    public DateTime? AutoICreateDate { get; set; }

    /// <summary>
    /// MiriLor Administration special column NOT USER MODIFIABLE and carries over from previous age.  
	/// <br />Original Database Column Name: auto_i_create_date_tz
    /// </summary>
    [Column("auto_i_create_date_tz")]
    public string? AutoICreateDateTz { get; set; }

    /// <summary>
    /// This column records the date at which a row is last modified. MiriLor Administration special column NOT USER MODIFIABLE and 
	/// carries over from previous record modification.  <br />Original Database Column Name: auto_u_mod_date
    /// </summary>
    [Column("auto_u_mod_date")]
    public DateTime? AutoUmodDate { get; set; }

    /// <summary>
    /// MiriLor Administration special column NOT USER MODIFIABLE and carries over from previous age.  
	/// <br />Original Database Column Name: auto_u_mod_date_tz
    /// </summary>
    [Column("auto_u_mod_date_tz")]
    public string? AutoUmodDateTz { get; set; }

    /// <summary>
    /// Configures the EF Core model builder for PayRpcStp2.
    /// </summary>
    /// <param name="modelBuilder">Model builder instance.</param>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // This must be called from the context's model configuration, otherwise the composite key
        // is never set and EF Core cannot map the entity, because the class has no single key
        // property.
        modelBuilder.Entity<PayRpcStp2>(entity =>
        {
            // The key is the combination of rpc, start_id and seq, in that order, so one rpc value
            // can hold many rows that differ only by start id or sequence. Adding the same three
            // values twice fails on save, and EF Core cannot track two instances with the same key
            // in one context. Changing the order changes the order of the key columns in any
            // schema EF Core generates.
            entity.HasKey(e => new { e.RpcId, e.StartId, e.Sequence }); // Composite Primary Key

            // These fluent settings override the [Column] attributes on the properties, so a
            // column rename has to be made in both places to keep them in agreement. The rpc value
            // is limited to 6 characters and is part of the key, so it can never be null.
            entity.Property(e => e.RpcId).HasColumnName("rpc").HasMaxLength(6).IsRequired();
            // numeric(2,0) allows whole numbers from -99 to 99. A StartId outside that range is
            // rejected by the database when saved, not when the property is set.
            entity.Property(e => e.StartId).HasColumnName("start_id").IsRequired().HasColumnType("numeric(2,0)");
            // numeric(3,0) allows whole numbers from -999 to 999 for the sequence.
            entity.Property(e => e.Sequence).HasColumnName("seq").IsRequired().HasColumnType("numeric(3,0)");
            // This is the only required text column outside the key, so a row cannot be saved with
            // a null income stream. It allows up to 3 characters.
            entity.Property(e => e.IncomeStream541).HasColumnName("income_stream_541").HasMaxLength(3).IsRequired();
            // This allows at most 2 characters, matching the two-character country code the
            // property describes.
            entity.Property(e => e.CountryCode).HasColumnName("country_code").HasMaxLength(2);
            // Writing marks a Local or Unspecified value as Utc with SpecifyKind, which does not
            // shift its clock time, and leaves a Utc value as it is. Because the column is "date",
            // only the calendar day of the value is stored. For example, local midnight on a
            // machine at UTC+10 keeps its day, so that same day is what gets saved. Reading does
            // not shift the value. It only marks the stored midnight as Utc, so a value comes back
            // on the same day as the one passed in. Null passes through unchanged in both
            // directions.
            entity.Property(e => e.ActiveStartDate).HasColumnName("active_start_date").HasColumnType("date").HasConversion(
				v => v.HasValue 
					? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) 
					: (DateTime?)null, 
				v => v.HasValue 
					? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) 
					: (DateTime?)null);
            // This uses the same conversion as active_start_date. Comparisons between the start
            // and end dates therefore see values of the same kind.
            entity.Property(e => e.ActiveEndDate).HasColumnName("active_end_date").HasColumnType("date").HasConversion(
				v => v.HasValue 
					? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) 
					: (DateTime?)null, 
				v => v.HasValue 
					? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) 
					: (DateTime?)null);
            // Each flag column from here on is limited to a single character, and null is allowed.
            entity.Property(e => e.ResidentFlag).HasColumnName("resident_fl").HasMaxLength(1);
            entity.Property(e => e.TaxTreatment542).HasColumnName("tax_treatment_542").HasMaxLength(1);
            entity.Property(e => e.TaxFreeThresholdFlag).HasColumnName("tax_free_threshold_fl").HasMaxLength(1);
            entity.Property(e => e.FamilyBenefitFlag).HasColumnName("family_benefit_fl").HasMaxLength(1);
            entity.Property(e => e.MedicareFlag).HasColumnName("medicare_fl").HasMaxLength(1);
            entity.Property(e => e.TaxType512).HasColumnName("tax_type_512").HasMaxLength(1);
            entity.Property(e => e.StslFlag).HasColumnName("stsl_fl").HasMaxLength(1);
            entity.Property(e => e.SeniorAustralianFlag).HasColumnName("senior_aust_fl").HasMaxLength(1);
            entity.Property(e => e.ZoneFlag).HasColumnName("zone_fl").HasMaxLength(1);
            entity.Property(e => e.FinancialSupportFlag).HasColumnName("fin_sup_fl").HasMaxLength(1);
            entity.Property(e => e.MedicareIncreaseFlag).HasColumnName("medi_increase_fl").HasMaxLength(1);
            entity.Property(e => e.MedicareFullExemptFlag).HasColumnName("medi_full_exempt_fl").HasMaxLength(1);
            entity.Property(e => e.MedicareHalfExemptFlag).HasColumnName("medi_half_exempt_fl").HasMaxLength(1);
            entity.Property(e => e.MedicareReductionFlag).HasColumnName("medi_reduction_fl").HasMaxLength(1);
            entity.Property(e => e.SpouseFlag).HasColumnName("spouse_fl").HasMaxLength(1);
            entity.Property(e => e.MedicareIncomeFlag).HasColumnName("medi_income_fl").HasMaxLength(1);
            // numeric(2,0) stores whole numbers from -99 to 99. The property is decimal, so
            // fractional values are possible in memory; how they are handled depends on the
            // database when the row is saved.
            entity.Property(e => e.Children).HasColumnName("children").HasColumnType("numeric(2,0)");
            // numeric(20,2) keeps two decimal places and up to 18 digits before the point.
            entity.Property(e => e.TaxOffsetAmount).HasColumnName("tax_offset_amount").HasColumnType("numeric(20,2)");
            // This uses the same date-only UTC conversion as active_start_date, so the stored day
            // matches the day of a local input value.
            entity.Property(e => e.DeclarationDate).HasColumnName("declar_date").HasColumnType("date").HasConversion(
				v => v.HasValue 
					? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) 
					: (DateTime?)null, 
				v => v.HasValue 
					? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) 
					: (DateTime?)null);
            // This also uses the date-only UTC conversion described for active_start_date.
            entity.Property(e => e.MedicareDeclarationDate).HasColumnName("medi_declar_date").HasColumnType("date").HasConversion(
				v => v.HasValue 
					? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) 
					: (DateTime?)null, 
				v => v.HasValue 
					? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) 
					: (DateTime?)null);
            entity.Property(e => e.TaxAverageFlag).HasColumnName("tax_ave_fl").HasMaxLength(1);
            entity.Property(e => e.DependentSpouseFlag).HasColumnName("dependent_spouse_fl").HasMaxLength(1);
            entity.Property(e => e.InvalidFlag).HasColumnName("invalid_fl").HasMaxLength(1);
            entity.Property(e => e.OverseasForcesFlag).HasColumnName("os_forces_fl").HasMaxLength(1);
            // numeric(20,0) holds up to 20 digits, which is more than a long can hold, so the
            // value is mapped to decimal.
            entity.Property(e => e.TfnDeclarationId).HasColumnName("tfn_declar_id").HasColumnType("numeric(20,0)");
            // This has the same range as tfn_declar_id: whole numbers of up to 20 digits.
            entity.Property(e => e.MedicareDeclarationId).HasColumnName("medi_declar_id").HasColumnType("numeric(20,0)");
            entity.Property(e => e.TfnOnboardSignedFlag).HasColumnName("tfn_onboard_signed_fl").HasMaxLength(1);
            // This allows up to 6 characters.
            entity.Property(e => e.TaxTreatmentCode).HasColumnName("tax_treatment_code").HasMaxLength(6);
            // numeric(5,3) keeps three decimal places and at most two digits before the point, so
            // the largest value is 99.999. A value such as 12.5 is stored as 12.500.
            entity.Property(e => e.TaxPaygPercentage).HasColumnName("tax_payg_percentage").HasColumnType("numeric(5,3)");
            // This allows up to 11 characters, matching the length of an ABN.
            entity.Property(e => e.VoluntaryAbn).HasColumnName("vol_abn").HasMaxLength(11);
            // Npgsql accepts only DateTime values of kind Utc for "timestamp with time zone", so
            // the write side converts Local and Unspecified values first. On read, the value is
            // marked Utc without shifting, so callers always get kind Utc. Null stays null.
            entity.Property(e => e.AutoICreateDate).HasColumnName("auto_i_create_date").HasColumnType("timestamp with time zone")
				.HasConversion(
				v => v.HasValue 
					? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) 
					: (DateTime?)null, 
				v => v.HasValue 
					? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) 
					: (DateTime?)null);
            // This holds the time zone text that goes with auto_i_create_date, up to 40
            // characters. The timestamp itself is stored as UTC, so any local wall time has to be
            // rebuilt from this column.
            entity.Property(e => e.AutoICreateDateTz).HasColumnName("auto_i_create_date_tz").HasMaxLength(40);
            // This uses the same UTC conversion as auto_i_create_date, so modified and created
            // timestamps can be compared directly.
            entity.Property(e => e.AutoUmodDate).HasColumnName("auto_u_mod_date").HasColumnType("timestamp with time zone").HasConversion(
				v => v.HasValue 
					? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) 
					: (DateTime?)null, 
				v => v.HasValue 
					? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) 
					: (DateTime?)null);
            // This holds the time zone text that goes with auto_u_mod_date, up to 40 characters.
            entity.Property(e => e.AutoUmodDateTz).HasColumnName("auto_u_mod_date_tz").HasMaxLength(40);
        });
    }
}

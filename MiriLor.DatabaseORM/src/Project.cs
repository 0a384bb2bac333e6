/*
 * Maps one row of the project table to a plain entity for Entity Framework Core, and
 * ConfigureModelBuilder records the same column names plus key, length limits, numeric precision,
 * date handling, defaults and the organisation link in the model. The attributes and the fluent
 * calls name the same columns, so a rename has to change both. The date properties go through a
 * converter that changes the DateTime kind on the way to and from the database.
 * ConfigureModelBuilder is static, so none of its settings apply until a context passes its
 * ModelBuilder to it while the model is built.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Represents the Project entity mapped from the 'project' table.
/// </summary>
[Table("project")]
public class Project
{
    /// <summary>
    /// Primary key, limited to seven characters below. The required modifier makes every object
    /// initializer set it. The empty-string initializer keeps it non-null when an instance is
    /// created another way, for example when EF sets properties after construction.
    /// </summary>
    [Column("proj")]
    public required string ProjectCode { get; set; } = string.Empty;

    [Column("des")]
    public string? Description { get; set; }

    [Column("short_name")]
    public string? ShortName { get; set; }

    // Foreign key to organisation (org)
    [Column("org")]
    public string? OrgId { get; set; }

    /// <summary>
    /// Navigation for OrgId, wired up by the HasOne call at the end of ConfigureModelBuilder. It is
    /// virtual, so a lazy-loading proxy can override it if the context turns proxies on. Otherwise
    /// it stays null until loaded, for example with Include.
    /// </summary>
    public virtual Organisation? Organisation { get; set; }

    [Column("contract_240")]
    public string? Contract240 { get; set; }

    /// <summary>
    /// Like every nullable DateTime here, this is stored as a date column through the converter set
    /// up in ConfigureModelBuilder, and a null passes through unchanged.
    /// </summary>
    [Column("f_t_date")]
    public DateTime? FirstTransactionDate { get; set; }

    [Column("l_t_date")]
    public DateTime? LastTransactionDate { get; set; }

    /// <summary>
    /// Stored as numeric(20,2), so the value is kept to two decimal places.
    /// </summary>
    [Column("contract_value")]
    public decimal? ContractValue { get; set; }

    [Column("address1")]
    public string? Address1 { get; set; }

    [Column("address2")]
    public string? Address2 { get; set; }

    [Column("address3")]
    public string? Address3 { get; set; }

    [Column("geo_type_224")]
    public string? GeoType224 { get; set; }

    [Column("geo_location")]
    public string? GeoLocation { get; set; }

    [Column("account_241")]
    public string? Account241 { get; set; }

    [Column("status_242")]
    public string? Status242 { get; set; }

    [Column("est_proj")]
    public string? EstimateProject { get; set; }

    [Column("est_vary")]
    public string? EstimateVariation { get; set; }

    [Column("region_221")]
    public string? Region221 { get; set; }

    [Column("service_652")]
    public string? Service652 { get; set; }

    [Column("sector_650")]
    public string? Sector650 { get; set; }

    [Column("mktg_647")]
    public string? Marketing647 { get; set; }

    [Column("area_m_square")]
    public string? AreaMSquare { get; set; }

    [Column("featurea_244")]
    public string? FeatureA244 { get; set; }

    [Column("featureb_244")]
    public string? FeatureB244 { get; set; }

    [Column("featurec_244")]
    public string? FeatureC244 { get; set; }

    [Column("featured_244")]
    public string? FeatureD244 { get; set; }

    [Column("gstnet_flag")]
    public string? GstNetFlag { get; set; }

    /// <summary>
    /// Held as text of up to six characters, not as a number.
    /// </summary>
    [Column("no_widgets")]
    public string? NoWidgets { get; set; }

    [Column("cashf_org")]
    public string? CashflowOrgId { get; set; }

    [Column("orig_start_date")]
    public DateTime? OriginalStartDate { get; set; }

    [Column("orig_finish_date")]
    public DateTime? OriginalFinishDate { get; set; }

    [Column("ach_pract_comp_date")]
    public DateTime? AchievedPracticalCompletionDate { get; set; }

    [Column("for_pract_comp_date")]
    public DateTime? ForecastPracticalCompletionDate { get; set; }

    [Column("for_offsite_date")]
    public DateTime? ForecastOffsiteDate { get; set; }

    [Column("for_paper_finish_date")]
    public DateTime? ForecastPaperFinishDate { get; set; }

    [Column("nfolio_note_201")]
    public string? NfolioNote201 { get; set; }

    [Column("note_201_t")]
    public string? Note201T { get; set; }

    [Column("signed")]
    public string? Signed { get; set; }

    /// <summary>
    /// Stored as numeric(6,1): one decimal place and at most five digits before it.
    /// </summary>
    [Column("defect_dur")]
    public decimal? DefectDuration { get; set; }

    [Column("digital_1")]
    public string? Digital1 { get; set; }

    [Column("digital_2")]
    public string? Digital2 { get; set; }

    [Column("digital_3")]
    public string? Digital3 { get; set; }

    [Column("old_proj")]
    public string? OldProject { get; set; }

    [Column("old_database")]
    public string? OldDatabase { get; set; }

    [Column("letterhead")]
    public string? Letterhead { get; set; }

    [Column("profile_proj")]
    public string? ProfileProject { get; set; }

    [Column("profile_loaded")]
    public string? ProfileLoaded { get; set; }

    [Column("fx_type_223")]
    public string? FxType223 { get; set; }

    /// <summary>
    /// Stored as numeric(1,0): a single whole digit.
    /// </summary>
    [Column("wbs_fl")]
    public decimal? WbsFlag { get; set; }

    [Column("acc_processing_pt_230")]
    public string? AccountProcessingPoint230 { get; set; }

    [Column("sch_cal_451")]
    public string? ScheduleCalendar451 { get; set; }

    [Column("ar_retention_282")]
    public string? ArRetention282 { get; set; }

    [Column("progress_658")]
    public string? Progress658 { get; set; }

    /// <summary>
    /// Stored as numeric(3,0): whole numbers of up to three digits.
    /// </summary>
    [Column("budget_load_counter")]
    public decimal? BudgetLoadCounter { get; set; }

    [Column("division_651")]
    public string? Division651 { get; set; }

    [Column("mktg_method_654")]
    public string? MarketingMethod654 { get; set; }

    [Column("complement_proj")]
    public string? ComplementaryProject { get; set; }

    [Column("comp_proj_type")]
    public string? ComplementaryProjectType { get; set; }

    [Column("accounting_finish_date")]
    public DateTime? AccountingFinishDate { get; set; }

    [Column("completion_date")]
    public DateTime? CompletionDate { get; set; }

    /// <summary>
    /// Given a database default of 'N' in ConfigureModelBuilder, so an insert that leaves this null
    /// stores 'N'.
    /// </summary>
    [Column("email_storage_fl")]
    public string? EmailStorageFlag { get; set; }

    /// <summary>
    /// Given a database default of 'Y' in ConfigureModelBuilder, the opposite default to
    /// EmailStorageFlag.
    /// </summary>
    [Column("sml_job_org_fl")]
    public string? SmallJobOrganisationFlag { get; set; }

    [Column("quality_standard_801")]
    public string? QualityStandard801 { get; set; }

    /// <summary>
    /// Adds the project entity to the model: key, column names, string length limits, numeric
    /// column types, date conversions, defaults and the optional many-to-one link to Organisation.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // All settings sit in one builder callback, so they apply to the single Project entity
        // type.
        modelBuilder.Entity<Project>(entity =>
        {
            // ProjectCode is the only key column, so two projects with the same code cannot both
            // be tracked or stored.
            entity.HasKey(e => e.ProjectCode);
            // The fluent column name matches the Column attribute. If the two were ever to differ,
            // the fluent setting takes precedence in EF Core.
            entity.Property(e => e.ProjectCode).HasColumnName("proj").HasMaxLength(7).IsRequired();
            entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(30);
            entity.Property(e => e.ShortName).HasColumnName("short_name").HasMaxLength(15);
            // Six characters, and used as the foreign key to Organisation in the relationship at
            // the end of this method.
            entity.Property(e => e.OrgId).HasColumnName("org").HasMaxLength(6);
            // Lengths set with HasMaxLength are limits on the column. A longer string is not cut
            // short here and is left for the database to accept or reject.
            entity.Property(e => e.Contract240).HasColumnName("contract_240").HasMaxLength(2);
            // Dates are stored in a PostgreSQL date column, so the time of day is dropped on
            // write. The value keeps its own calendar date and is marked Unspecified, because
            // Npgsql rejects a UTC-kind DateTime for a column that is not timestamptz. A local
            // 2024-03-05 09:00 at UTC+10 is stored as 2024-03-05, so the calendar day does not
            // shift in any time zone.
            entity.Property(e => e.FirstTransactionDate).HasColumnName("f_t_date").HasColumnType("date").HasConversion<DateTime?>(
            v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Unspecified) : null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            // On reading, the converter marks each date as Utc rather than Unspecified. The clock
            // value is unchanged, so a stored day comes back as midnight of that day with kind
            // Utc. Any later ToLocalTime call shifts it by the local offset. The same write and
            // read pair is repeated for every date property below.
            entity.Property(e => e.LastTransactionDate).HasColumnName("l_t_date").HasColumnType("date").HasConversion<DateTime?>(
            v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Unspecified) : null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            // numeric(20,2) allows 18 digits before the point and 2 after. A value with more
            // decimals, such as 1234.567, is rounded to two places by the database.
            entity.Property(e => e.ContractValue).HasColumnName("contract_value").HasColumnType("numeric(20,2)");
            entity.Property(e => e.Address1).HasColumnName("address1").HasMaxLength(40);
            entity.Property(e => e.Address2).HasColumnName("address2").HasMaxLength(40);
            entity.Property(e => e.Address3).HasColumnName("address3").HasMaxLength(40);
            entity.Property(e => e.GeoType224).HasColumnName("geo_type_224").HasMaxLength(3);
            entity.Property(e => e.GeoLocation).HasColumnName("geo_location").HasMaxLength(20);
            // A one-character column; the same limit applies to the flag and status columns that
            // use HasMaxLength(1) further down.
            entity.Property(e => e.Account241).HasColumnName("account_241").HasMaxLength(1);
            entity.Property(e => e.Status242).HasColumnName("status_242").HasMaxLength(1);
            // Seven characters, the same length as the ProjectCode key, as are ProfileProject and
            // ComplementaryProject.
            entity.Property(e => e.EstimateProject).HasColumnName("est_proj").HasMaxLength(7);
            entity.Property(e => e.EstimateVariation).HasColumnName("est_vary").HasMaxLength(5);
            entity.Property(e => e.Region221).HasColumnName("region_221").HasMaxLength(2);
            entity.Property(e => e.Service652).HasColumnName("service_652").HasMaxLength(2);
            entity.Property(e => e.Sector650).HasColumnName("sector_650").HasMaxLength(2);
            entity.Property(e => e.Marketing647).HasColumnName("mktg_647").HasMaxLength(2);
            entity.Property(e => e.AreaMSquare).HasColumnName("area_m_square").HasMaxLength(15);
            entity.Property(e => e.FeatureA244).HasColumnName("featurea_244").HasMaxLength(2);
            entity.Property(e => e.FeatureB244).HasColumnName("featureb_244").HasMaxLength(2);
            entity.Property(e => e.FeatureC244).HasColumnName("featurec_244").HasMaxLength(2);
            entity.Property(e => e.FeatureD244).HasColumnName("featured_244").HasMaxLength(2);
            entity.Property(e => e.GstNetFlag).HasColumnName("gstnet_flag").HasMaxLength(1);
            entity.Property(e => e.NoWidgets).HasColumnName("no_widgets").HasMaxLength(6);
            // Five characters, one shorter than OrgId, so not every OrgId value fits here.
            entity.Property(e => e.CashflowOrgId).HasColumnName("cashf_org").HasMaxLength(5);
            // The original start and finish dates and the forecast and achieved dates below all
            // use the same date column type and kind conversion.
            entity.Property(e => e.OriginalStartDate).HasColumnName("orig_start_date").HasColumnType("date").HasConversion<DateTime?>(
            v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Unspecified) : null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            entity.Property(e => e.OriginalFinishDate).HasColumnName("orig_finish_date").HasColumnType("date").HasConversion<DateTime?>(
            v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Unspecified) : null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            entity.Property(e => e.AchievedPracticalCompletionDate).HasColumnName("ach_pract_comp_date").HasColumnType("date").HasConversion<DateTime?>(
            v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Unspecified) : null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            entity.Property(e => e.ForecastPracticalCompletionDate).HasColumnName("for_pract_comp_date").HasColumnType("date").HasConversion<DateTime?>(
            v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Unspecified) : null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            entity.Property(e => e.ForecastOffsiteDate).HasColumnName("for_offsite_date").HasColumnType("date").HasConversion<DateTime?>(
            v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Unspecified) : null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            entity.Property(e => e.ForecastPaperFinishDate).HasColumnName("for_paper_finish_date").HasColumnType("date").HasConversion<DateTime?>(
            v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Unspecified) : null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            entity.Property(e => e.NfolioNote201).HasColumnName("nfolio_note_201").HasMaxLength(9);
            entity.Property(e => e.Note201T).HasColumnName("note_201_t").HasMaxLength(40);
            entity.Property(e => e.Signed).HasColumnName("signed").HasMaxLength(1);
            // numeric(6,1) holds values from -99999.9 to 99999.9. For example, 12.25 is stored
            // with a single decimal place.
            entity.Property(e => e.DefectDuration).HasColumnName("defect_dur").HasColumnType("numeric(6,1)");
            entity.Property(e => e.Digital1).HasColumnName("digital_1").HasMaxLength(15);
            entity.Property(e => e.Digital2).HasColumnName("digital_2").HasMaxLength(15);
            entity.Property(e => e.Digital3).HasColumnName("digital_3").HasMaxLength(15);
            // OldProject is six characters, one shorter than ProjectCode.
            entity.Property(e => e.OldProject).HasColumnName("old_proj").HasMaxLength(6);
            entity.Property(e => e.OldDatabase).HasColumnName("old_database").HasMaxLength(6);
            entity.Property(e => e.Letterhead).HasColumnName("letterhead").HasMaxLength(15);
            entity.Property(e => e.ProfileProject).HasColumnName("profile_proj").HasMaxLength(7);
            entity.Property(e => e.ProfileLoaded).HasColumnName("profile_loaded").HasMaxLength(1);
            entity.Property(e => e.FxType223).HasColumnName("fx_type_223").HasMaxLength(3);
            // numeric(1,0) holds whole numbers from -9 to 9. A fractional value such as 0.6 is
            // rounded by the database to a whole digit.
            entity.Property(e => e.WbsFlag).HasColumnName("wbs_fl").HasColumnType("numeric(1,0)");
            entity.Property(e => e.AccountProcessingPoint230).HasColumnName("acc_processing_pt_230").HasMaxLength(3);
            entity.Property(e => e.ScheduleCalendar451).HasColumnName("sch_cal_451").HasMaxLength(3);
            entity.Property(e => e.ArRetention282).HasColumnName("ar_retention_282").HasMaxLength(1);
            entity.Property(e => e.Progress658).HasColumnName("progress_658").HasMaxLength(2);
            // numeric(3,0) holds whole numbers from -999 to 999. An increment past 999 is rejected
            // by the database as out of range.
            entity.Property(e => e.BudgetLoadCounter).HasColumnName("budget_load_counter").HasColumnType("numeric(3,0)");
            entity.Property(e => e.Division651).HasColumnName("division_651").HasMaxLength(1);
            entity.Property(e => e.MarketingMethod654).HasColumnName("mktg_method_654").HasMaxLength(4);
            entity.Property(e => e.ComplementaryProject).HasColumnName("complement_proj").HasMaxLength(7);
            entity.Property(e => e.ComplementaryProjectType).HasColumnName("comp_proj_type").HasMaxLength(1);
            entity.Property(e => e.AccountingFinishDate).HasColumnName("accounting_finish_date").HasColumnType("date").HasConversion<DateTime?>(
            v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Unspecified) : null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            entity.Property(e => e.CompletionDate).HasColumnName("completion_date").HasColumnType("date").HasConversion<DateTime?>(
            v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Unspecified) : null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            // With a SQL default, EF omits this column from the INSERT when the property is still
            // null. The database then writes 'N', so a project saved with a null EmailStorageFlag
            // reads back as 'N', not null.
            entity.Property(e => e.EmailStorageFlag).HasColumnName("email_storage_fl").HasMaxLength(1).HasDefaultValueSql("'N'");
            // Same default mechanism as EmailStorageFlag, but the stored value is 'Y'. Setting the
            // property to null before an insert therefore still yields 'Y'.
            entity.Property(e => e.SmallJobOrganisationFlag).HasColumnName("sml_job_org_fl").HasMaxLength(1).HasDefaultValueSql("'Y'");
            entity.Property(e => e.QualityStandard801).HasColumnName("quality_standard_801").HasMaxLength(1);
            // Optional link from each project to one organisation, matched on the organisation's
            // Id through OrgId. WithMany has no argument, so Organisation gets no collection of
            // projects. NoAction means no cascading delete is configured for this foreign key, so
            // deleting an organisation does not remove its projects.
            entity.HasOne(e => e.Organisation)
                .WithMany()
                .HasForeignKey(e => e.OrgId)
                .HasPrincipalKey(o => o.Id)
                .OnDelete(DeleteBehavior.NoAction);
        });
    }
}

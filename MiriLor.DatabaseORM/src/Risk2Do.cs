/*
 * Maps one row of the risk2do table to a class and tells Entity Framework Core how each column is
 * stored. The Column attributes name the columns, and ConfigureModelBuilder repeats those names
 * through the fluent API while adding the key, string lengths, numeric precision, date converters
 * and the link to Project. Date values follow three patterns: request_date keeps only the calendar
 * day, the other date columns relabel the value as Utc without moving its clock, and the timestamp
 * with time zone columns shift non-Utc values to UTC before saving. On load, all of them come back
 * labelled Utc.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// One row of the project risk and task register, tied to a parent Project through ProjectCode.
/// Strings carry length limits, decimals carry fixed precision, and every DateTime is written with
/// Utc kind and read back marked Utc.
/// </summary>
[Table("risk2do")]
public class Risk2Do
{
    /// <summary>
    /// Sole key of the row, set by HasKey in ConfigureModelBuilder and limited there to 9
    /// characters. The required modifier makes every object initializer set it, so a new row cannot
    /// be built without a key value.
    /// </summary>
    [Column("rfolio_risk2do")]
    public required string RfolioRisk2Do { get; set; }

    [Column("nfolio_note_161")]
    public string? NfolioNote161 { get; set; }

    [Column("note_161_t")]
    public string? Note161T { get; set; }

    /// <summary>
    /// Foreign key to Project. It is matched against Project.ProjectCode, not against Project's own
    /// key, as set up at the end of ConfigureModelBuilder, and is limited to 7 characters.
    /// </summary>
    [Column("proj")]
    public required string ProjectCode { get; set; }

    /// <summary>
    /// Navigation to the owning Project. It is filled when the row is loaded with Include or when
    /// the relationship is fixed up in the same context. Being virtual, it can also be overridden
    /// by lazy-loading proxies if the context turns them on. The relationship is configured with no
    /// collection on the Project side.
    /// </summary>
    public virtual Project Project { get; set; }

    [Column("alloc")]
    public string? AllocationCode { get; set; }

    [Column("stage")]
    public string? Stage { get; set; }

    [Column("elem")]
    public string? Element { get; set; }

    [Column("ord")]
    public string? OrderNumber { get; set; }

    /// <summary>
    /// Holds a value of the same 9-character length as RfolioRisk2Do, but ConfigureModelBuilder
    /// sets up no relationship for it. Nothing in this model checks that it matches an existing
    /// row.
    /// </summary>
    [Column("rfolio_risk2do_master")]
    public string? RfolioRisk2DoMaster { get; set; }

    [Column("org")]
    public string? OrgId { get; set; }

    [Column("rpc_requester")]
    public string? RpcRequester { get; set; }

    /// <summary>
    /// Stored as the calendar date as given, with no conversion to UTC, so any time of day is
    /// dropped.
    /// </summary>
    [Column("request_date")]
    public DateTime? RequestDate { get; set; }

    [Column("reason_400")]
    public string? Reason400 { get; set; }

    [Column("who_doer")]
    public string? WhoDoer { get; set; }

    /// <summary>
    /// StartDate and FinishDate are both date columns with the relabel-only converter. Nothing in
    /// this model requires FinishDate to be on or after StartDate.
    /// </summary>
    [Column("start_date")]
    public DateTime? StartDate { get; set; }

    [Column("finish_date")]
    public DateTime? FinishDate { get; set; }

    [Column("change_409")]
    public string? Change409 { get; set; }

    [Column("vary")]
    public string? Variation { get; set; }

    [Column("amend")]
    public string? Amendment { get; set; }

    [Column("list_pay")]
    public string? ListPay { get; set; }

    [Column("rev_prior")]
    public string? RevisionPrior { get; set; }

    [Column("rev_fin")]
    public string? RevisionFinal { get; set; }

    [Column("risk_button")]
    public string? RiskButton { get; set; }

    [Column("likelihood_402")]
    public string? Likelihood402 { get; set; }

    [Column("consequence_403")]
    public string? Consequence403 { get; set; }

    [Column("risk_level_404")]
    public string? RiskLevel404 { get; set; }

    [Column("opportunity_405")]
    public string? Opportunity405 { get; set; }

    [Column("effort_406")]
    public string? Effort406 { get; set; }

    [Column("priority_495")]
    public string? Priority495 { get; set; }

    [Column("rpc_creator")]
    public string? RpcCreator { get; set; }

    /// <summary>
    /// Unlike the date columns around it, this column, the A1, A2 and A3 dates and ClientVerifyDate
    /// are timestamp with time zone columns that keep the time of day. Their converters shift
    /// non-Utc values rather than only relabelling them.
    /// </summary>
    [Column("auto_i_create_date")]
    public DateTime? AutoICreateDate { get; set; }

    /// <summary>
    /// The A1, A2 and A3 groups repeat one shape: a 6-character code, a timestamp and a 1-character
    /// status. Each group is configured separately in ConfigureModelBuilder, so a change to one
    /// slot has to be copied to the other two.
    /// </summary>
    [Column("rpc_a1")]
    public string? RpcA1 { get; set; }

    [Column("a1_date")]
    public DateTime? A1Date { get; set; }

    [Column("stat_a1_418")]
    public string? StatusA1418 { get; set; }

    [Column("rpc_a2")]
    public string? RpcA2 { get; set; }

    [Column("a2_date")]
    public DateTime? A2Date { get; set; }

    [Column("stat_a2_418")]
    public string? StatusA2418 { get; set; }

    [Column("rpc_a3")]
    public string? RpcA3 { get; set; }

    [Column("a3_date")]
    public DateTime? A3Date { get; set; }

    [Column("stat_a3_418")]
    public string? StatusA3418 { get; set; }

    [Column("comp_status_419")]
    public string? CompletionStatus419 { get; set; }

    [Column("keep_201")]
    public string? Keep201 { get; set; }

    /// <summary>
    /// Each value column here is numeric(20,2), and each paired _fl column is numeric(1,0). The _fl
    /// columns are held in a decimal but can store only one whole digit.
    /// </summary>
    [Column("provided_value")]
    public decimal? ProvidedValue { get; set; }

    [Column("provided_fl")]
    public decimal? ProvidedFlag { get; set; }

    [Column("worst_case_value")]
    public decimal? WorstCaseValue { get; set; }

    [Column("worst_case_fl")]
    public decimal? WorstCaseFlag { get; set; }

    [Column("opportunity_value")]
    public decimal? OpportunityValue { get; set; }

    [Column("opportunity_fl")]
    public decimal? OpportunityFlag { get; set; }

    [Column("ex_t_vary")]
    public string? ExtensionTimeVariation { get; set; }

    [Column("ex_t_days")]
    public decimal? ExtensionTimeDays { get; set; }

    [Column("ex_t_date")]
    public DateTime? ExtensionTimeDate { get; set; }

    /// <summary>
    /// Declared numeric(3,0), so it holds whole numbers of at most three digits. The model sets no
    /// 0 to 100 limit: 100 fits, and so would 250.
    /// </summary>
    [Column("pcnt_comp")]
    public decimal? PercentComplete { get; set; }

    [Column("rpc_pcnt_comp")]
    public string? RpcPercentComplete { get; set; }

    [Column("pcnt_comp_date")]
    public DateTime? PercentCompleteDate { get; set; }

    [Column("work_std_413")]
    public string? WorkStandard413 { get; set; }

    [Column("rpc_work_std")]
    public string? RpcWorkStandard { get; set; }

    [Column("work_std_date")]
    public DateTime? WorkStandardDate { get; set; }

    [Column("follow_on_414")]
    public string? FollowOn414 { get; set; }

    [Column("rpc_follow_on")]
    public string? RpcFollowOn { get; set; }

    [Column("follow_on_date")]
    public DateTime? FollowOnDate { get; set; }

    [Column("sch_group_452")]
    public string? ScheduleGroup452 { get; set; }

    /// <summary>
    /// Declared numeric(5,1), so the largest magnitude is 9999.9. A duration of 10000 does not fit
    /// the column.
    /// </summary>
    [Column("sch_duration")]
    public decimal? ScheduleDuration { get; set; }

    [Column("sch_cal_451")]
    public string? ScheduleCalendar451 { get; set; }

    /// <summary>
    /// The six schedule dates are all date-only columns marked as UTC, without shifting, before the
    /// time is dropped.
    /// </summary>
    [Column("sch_early_start_date")]
    public DateTime? ScheduleEarlyStartDate { get; set; }

    [Column("sch_free_float_start_date")]
    public DateTime? ScheduleFreeFloatStartDate { get; set; }

    [Column("sch_latest_start_date")]
    public DateTime? ScheduleLatestStartDate { get; set; }

    [Column("sch_early_finish_date")]
    public DateTime? ScheduleEarlyFinishDate { get; set; }

    [Column("sch_free_float_finish_date")]
    public DateTime? ScheduleFreeFloatFinishDate { get; set; }

    [Column("sch_latest_finish_date")]
    public DateTime? ScheduleLatestFinishDate { get; set; }

    [Column("rpc_manager")]
    public string? RpcManager { get; set; }

    [Column("function_points")]
    public decimal? FunctionPoints { get; set; }

    [Column("labour_order")]
    public string? LabourOrderNumber { get; set; }

    [Column("labour_hours")]
    public decimal? LabourHours { get; set; }

    [Column("labour_cost")]
    public decimal? LabourCost { get; set; }

    [Column("zfolio_photo_1")]
    public string? ZfolioPhoto1 { get; set; }

    [Column("zfolio_photo_2")]
    public string? ZfolioPhoto2 { get; set; }

    [Column("zfolio_photo_3")]
    public string? ZfolioPhoto3 { get; set; }

    [Column("rpc_client_verify")]
    public string? RpcClientVerify { get; set; }

    [Column("client_verify_date")]
    public DateTime? ClientVerifyDate { get; set; }

    [Column("cost_420")]
    public string? Cost420 { get; set; }

    [Column("activity_421")]
    public string? Activity421 { get; set; }

    [Column("display_422")]
    public string? Display422 { get; set; }

    [Column("focus_423")]
    public string? Focus423 { get; set; }

    [Column("hold_alloc")]
    public string? HoldAllocationCode { get; set; }

    [Column("hold_fl")]
    public string? HoldFlag { get; set; }

    [Column("hold_percent")]
    public decimal? HoldPercent { get; set; }

    [Column("ref")]
    public string? Reference { get; set; }

    [Column("product_seq")]
    public decimal? ProductSequence { get; set; }

    [Column("quantity")]
    public decimal? Quantity { get; set; }

    [Column("display_seq")]
    public string? DisplaySequence { get; set; }

    [Column("authorised_424")]
    public string? Authorised424 { get; set; }

    [Column("stat_client_418")]
    public string? StatusClient418 { get; set; }

    /// <summary>
    /// Applies all Risk2Do configuration to the given ModelBuilder. It has to be called while the
    /// model is being built, because settings added after EF Core finalizes the model are not read.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // The Column attributes and these HasColumnName calls carry the same names. Where the two
        // disagree, the fluent call takes precedence, so a rename has to be made in both places to
        // keep the attribute truthful.
        modelBuilder.Entity<Risk2Do>(entity =>
        {
            // RfolioRisk2Do is the only key property. Two instances with the same value cannot be
            // tracked by one context, and EF Core throws when the second is attached.
            entity.HasKey(e => e.RfolioRisk2Do);

            // HasMaxLength sets the column length used when the schema is created. EF Core does
            // not trim a longer string, so a 10-character key reaches the database unchanged.
            entity.Property(e => e.RfolioRisk2Do)
                .HasColumnName("rfolio_risk2do")
                .HasMaxLength(9)
                .IsRequired();

            entity.Property(e => e.NfolioNote161)
                .HasColumnName("nfolio_note_161")
                .HasMaxLength(9);

            entity.Property(e => e.Note161T)
                .HasColumnName("note_161_t")
                .HasMaxLength(40);

            // Compared with Project.ProjectCode, the principal key named in the relationship at
            // the end of this method, rather than with Project's primary key.
            entity.Property(e => e.ProjectCode)
                .HasColumnName("proj")
                .HasMaxLength(7);

            entity.Property(e => e.AllocationCode)
                .HasColumnName("alloc")
                .HasMaxLength(4);

            entity.Property(e => e.Stage)
                .HasColumnName("stage")
                .HasMaxLength(4);

            entity.Property(e => e.Element)
                .HasColumnName("elem")
                .HasMaxLength(4);

            entity.Property(e => e.OrderNumber)
                .HasColumnName("ord")
                .HasMaxLength(8);

            entity.Property(e => e.RfolioRisk2DoMaster)
                .HasColumnName("rfolio_risk2do_master")
                .HasMaxLength(9);

            entity.Property(e => e.OrgId)
                .HasColumnName("org")
                .HasMaxLength(6);

            entity.Property(e => e.RpcRequester)
                .HasColumnName("rpc_requester")
                .HasMaxLength(6);

            // RequestDate saves its calendar date relabelled as Utc, without shifting it. Every
            // other date property uses the same pair of converters. On save, a value whose Kind is
            // Utc passes through unchanged. Local and Unspecified values are only relabelled as
            // Utc, without shifting their clock. On load, SpecifyKind only relabels the value as
            // Utc and never shifts it. Null passes through as null in both directions.
            entity.Property(e => e.RequestDate)
                .HasColumnName("request_date")
                .HasConversion(
                    v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value.Date, DateTimeKind.Utc) : null,
                    v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null
                )
                .HasColumnType("date");

            entity.Property(e => e.Reason400)
                .HasColumnName("reason_400")
                .HasMaxLength(2);

            entity.Property(e => e.WhoDoer)
                .HasColumnName("who_doer")
                .HasMaxLength(6);

            // On save, a Utc value passes as it is, and a Local or Unspecified value is only
            // relabelled Utc. A Local 23:30 therefore stays 23:30 and keeps its calendar day.
            // Unlike RequestDate, no .Date is taken here, so any time part is handed on to the
            // date column. On load, the day comes back as midnight labelled Utc. Calling
            // ToLocalTime on it in a zone at UTC-5 gives 19:00 on the previous day.
            entity.Property(e => e.StartDate)
                .HasColumnName("start_date")
                .HasConversion(
                    v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                    v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null
                )
                .HasColumnType("date");

            // Same converter pair as StartDate. Each date property has its own copy of the
            // lambdas, so editing one leaves the others unchanged.
            entity.Property(e => e.FinishDate)
                .HasColumnName("finish_date")
                .HasConversion(
                    v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                    v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null
                )
                .HasColumnType("date");

            entity.Property(e => e.Change409)
                .HasColumnName("change_409")
                .HasMaxLength(2);

            entity.Property(e => e.Variation)
                .HasColumnName("vary")
                .HasMaxLength(5);

            entity.Property(e => e.Amendment)
                .HasColumnName("amend")
                .HasMaxLength(2);

            entity.Property(e => e.ListPay)
                .HasColumnName("list_pay")
                .HasMaxLength(1);

            entity.Property(e => e.RevisionPrior)
                .HasColumnName("rev_prior")
                .HasMaxLength(2);

            entity.Property(e => e.RevisionFinal)
                .HasColumnName("rev_fin")
                .HasMaxLength(2);

            // The one-character columns from here on each hold a single code. EF Core does not cut
            // a longer string to fit.
            entity.Property(e => e.RiskButton)
                .HasColumnName("risk_button")
                .HasMaxLength(1);

            entity.Property(e => e.Likelihood402)
                .HasColumnName("likelihood_402")
                .HasMaxLength(1);

            entity.Property(e => e.Consequence403)
                .HasColumnName("consequence_403")
                .HasMaxLength(1);

            entity.Property(e => e.RiskLevel404)
                .HasColumnName("risk_level_404")
                .HasMaxLength(1);

            entity.Property(e => e.Opportunity405)
                .HasColumnName("opportunity_405")
                .HasMaxLength(1);

            entity.Property(e => e.Effort406)
                .HasColumnName("effort_406")
                .HasMaxLength(1);

            entity.Property(e => e.Priority495)
                .HasColumnName("priority_495")
                .HasMaxLength(1);

            entity.Property(e => e.RpcCreator)
                .HasColumnName("rpc_creator")
                .HasMaxLength(6);

            // Non-Utc values go through ToUniversalTime, which uses the local time zone of the
            // machine running the code and treats Unspecified as local. At UTC+2, a Local or
            // Unspecified 10:00 is saved as 08:00. Reading back returns 08:00 labelled Utc, not
            // the original 10:00, so callers who want local time must convert it themselves.
            entity.Property(e => e.AutoICreateDate)
                .HasColumnName("auto_i_create_date")
                .HasConversion(
                    v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : null,
                    v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null
                )
                .HasColumnType("timestamp with time zone");

            entity.Property(e => e.RpcA1)
                .HasColumnName("rpc_a1")
                .HasMaxLength(6);

            // Same shifting converter as AutoICreateDate. When Kind is not Utc, the stored instant
            // depends on the time zone of the process that saves the row.
            entity.Property(e => e.A1Date)
                .HasColumnName("a1_date")
                .HasConversion(
                    v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : null,
                    v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null
                )
                .HasColumnType("timestamp with time zone");

            entity.Property(e => e.StatusA1418)
                .HasColumnName("stat_a1_418")
                .HasMaxLength(1);

            entity.Property(e => e.RpcA2)
                .HasColumnName("rpc_a2")
                .HasMaxLength(6);

            // Repeats the A1Date converter for the second slot.
            entity.Property(e => e.A2Date)
                .HasColumnName("a2_date")
                .HasConversion(
                    v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : null,
                    v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null
                )
                .HasColumnType("timestamp with time zone");

            entity.Property(e => e.StatusA2418)
                .HasColumnName("stat_a2_418")
                .HasMaxLength(1);

            entity.Property(e => e.RpcA3)
                .HasColumnName("rpc_a3")
                .HasMaxLength(6);

            // Repeats the A1Date converter for the third slot.
            entity.Property(e => e.A3Date)
                .HasColumnName("a3_date")
                .HasConversion(
                    v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : null,
                    v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null
                )
                .HasColumnType("timestamp with time zone");

            entity.Property(e => e.StatusA3418)
                .HasColumnName("stat_a3_418")
                .HasMaxLength(1);

            entity.Property(e => e.CompletionStatus419)
                .HasColumnName("comp_status_419")
                .HasMaxLength(1);

            entity.Property(e => e.Keep201)
                .HasColumnName("keep_201")
                .HasMaxLength(1);

            // numeric(20,2) allows 20 digits in all, 2 of them after the point. The largest
            // magnitude is therefore 999999999999999999.99.
            entity.Property(e => e.ProvidedValue)
                .HasColumnName("provided_value")
                .HasColumnType("numeric(20,2)");

            // numeric(1,0) holds whole values from -9 to 9. The decimal property allows far more,
            // so a value such as 10 is held in memory but does not fit the column.
            entity.Property(e => e.ProvidedFlag)
                .HasColumnName("provided_fl")
                .HasColumnType("numeric(1,0)");

            entity.Property(e => e.WorstCaseValue)
                .HasColumnName("worst_case_value")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.WorstCaseFlag)
                .HasColumnName("worst_case_fl")
                .HasColumnType("numeric(1,0)");

            entity.Property(e => e.OpportunityValue)
                .HasColumnName("opportunity_value")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.OpportunityFlag)
                .HasColumnName("opportunity_fl")
                .HasColumnType("numeric(1,0)");

            entity.Property(e => e.ExtensionTimeVariation)
                .HasColumnName("ex_t_vary")
                .HasMaxLength(6);

            // numeric(6,1) keeps one decimal place up to 99999.9. A half day such as 2.5 fits, but
            // 2.25 has more decimals than the column keeps.
            entity.Property(e => e.ExtensionTimeDays)
                .HasColumnName("ex_t_days")
                .HasColumnType("numeric(6,1)");

            // Date column with the same relabel-only converter as StartDate, so no time-zone shift
            // happens on save.
            entity.Property(e => e.ExtensionTimeDate)
                .HasColumnName("ex_t_date")
                .HasConversion(
                    v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                    v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null
                )
                .HasColumnType("date");

            entity.Property(e => e.PercentComplete)
                .HasColumnName("pcnt_comp")
                .HasColumnType("numeric(3,0)");

            entity.Property(e => e.RpcPercentComplete)
                .HasColumnName("rpc_pcnt_comp")
                .HasMaxLength(6);

            // Relabel-only date converter, as for StartDate. Any time part is not removed in C#
            // before it reaches the date column.
            entity.Property(e => e.PercentCompleteDate)
                .HasColumnName("pcnt_comp_date")
                .HasConversion(
                    v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                    v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null
                )
                .HasColumnType("date");

            entity.Property(e => e.WorkStandard413)
                .HasColumnName("work_std_413")
                .HasMaxLength(1);

            entity.Property(e => e.RpcWorkStandard)
                .HasColumnName("rpc_work_std")
                .HasMaxLength(6);

            entity.Property(e => e.WorkStandardDate)
                .HasColumnName("work_std_date")
                .HasConversion(
                    v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                    v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null
                )
                .HasColumnType("date");

            entity.Property(e => e.FollowOn414)
                .HasColumnName("follow_on_414")
                .HasMaxLength(1);

            entity.Property(e => e.RpcFollowOn)
                .HasColumnName("rpc_follow_on")
                .HasMaxLength(6);

            // Relabel-only date converter, as for StartDate, matching the WorkStandardDate setup
            // just above.
            entity.Property(e => e.FollowOnDate)
                .HasColumnName("follow_on_date")
                .HasConversion(
                    v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                    v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null
                )
                .HasColumnType("date");

            entity.Property(e => e.ScheduleGroup452)
                .HasColumnName("sch_group_452")
                .HasMaxLength(1);

            entity.Property(e => e.ScheduleDuration)
                .HasColumnName("sch_duration")
                .HasColumnType("numeric(5,1)");

            entity.Property(e => e.ScheduleCalendar451)
                .HasColumnName("sch_cal_451")
                .HasMaxLength(3);

            // The six schedule dates all use the relabel-only converter. Values of any Kind keep
            // their clock reading, so their order as set is the order as saved.
            entity.Property(e => e.ScheduleEarlyStartDate)
                .HasColumnName("sch_early_start_date")
                .HasConversion(
                    v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                    v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null
                )
                .HasColumnType("date");

            entity.Property(e => e.ScheduleFreeFloatStartDate)
                .HasColumnName("sch_free_float_start_date")
                .HasConversion(
                    v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                    v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null
                )
                .HasColumnType("date");

            entity.Property(e => e.ScheduleLatestStartDate)
                .HasColumnName("sch_latest_start_date")
                .HasConversion(
                    v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                    v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null
                )
                .HasColumnType("date");

            entity.Property(e => e.ScheduleEarlyFinishDate)
                .HasColumnName("sch_early_finish_date")
                .HasConversion(
                    v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                    v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null
                )
                .HasColumnType("date");

            entity.Property(e => e.ScheduleFreeFloatFinishDate)
                .HasColumnName("sch_free_float_finish_date")
                .HasConversion(
                    v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                    v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null
                )
                .HasColumnType("date");

            entity.Property(e => e.ScheduleLatestFinishDate)
                .HasColumnName("sch_latest_finish_date")
                .HasConversion(
                    v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                    v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null
                )
                .HasColumnType("date");

            entity.Property(e => e.RpcManager)
                .HasColumnName("rpc_manager")
                .HasMaxLength(6);

            // numeric(10,0) keeps whole numbers of up to ten digits.
            entity.Property(e => e.FunctionPoints)
                .HasColumnName("function_points")
                .HasColumnType("numeric(10,0)");

            entity.Property(e => e.LabourOrderNumber)
                .HasColumnName("labour_order")
                .HasMaxLength(8);

            // numeric(10,1) keeps one decimal place, with a largest magnitude of 999999999.9.
            entity.Property(e => e.LabourHours)
                .HasColumnName("labour_hours")
                .HasColumnType("numeric(10,1)");

            // Same numeric(20,2) precision as the value columns.
            entity.Property(e => e.LabourCost)
                .HasColumnName("labour_cost")
                .HasColumnType("numeric(20,2)");

            // The three photo columns are separate 15-character strings configured one by one. The
            // model ties no other table to them.
            entity.Property(e => e.ZfolioPhoto1)
                .HasColumnName("zfolio_photo_1")
                .HasMaxLength(15);

            entity.Property(e => e.ZfolioPhoto2)
                .HasColumnName("zfolio_photo_2")
                .HasMaxLength(15);

            entity.Property(e => e.ZfolioPhoto3)
                .HasColumnName("zfolio_photo_3")
                .HasMaxLength(15);

            entity.Property(e => e.RpcClientVerify)
                .HasColumnName("rpc_client_verify")
                .HasMaxLength(6);

            // Uses the shifting converter of AutoICreateDate, unlike the date-only columns, so a
            // non-Utc value is moved to UTC by the local offset before saving.
            entity.Property(e => e.ClientVerifyDate)
                .HasColumnName("client_verify_date")
                .HasConversion(
                    v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : null,
                    v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null
                )
                .HasColumnType("timestamp with time zone");

            entity.Property(e => e.Cost420)
                .HasColumnName("cost_420")
                .HasMaxLength(1);

            entity.Property(e => e.Activity421)
                .HasColumnName("activity_421")
                .HasMaxLength(1);

            entity.Property(e => e.Display422)
                .HasColumnName("display_422")
                .HasMaxLength(1);

            entity.Property(e => e.Focus423)
                .HasColumnName("focus_423")
                .HasMaxLength(1);

            entity.Property(e => e.HoldAllocationCode)
                .HasColumnName("hold_alloc")
                .HasMaxLength(4);

            entity.Property(e => e.HoldFlag)
                .HasColumnName("hold_fl")
                .HasMaxLength(1);

            // Same numeric(3,0) type as PercentComplete: whole numbers of up to three digits, with
            // no 0 to 100 limit in the model.
            entity.Property(e => e.HoldPercent)
                .HasColumnName("hold_percent")
                .HasColumnType("numeric(3,0)");

            entity.Property(e => e.Reference)
                .HasColumnName("ref")
                .HasMaxLength(4);

            // numeric(9,0) keeps whole numbers up to 999999999. DisplaySequence is a string
            // instead, so the two do not sort alike.
            entity.Property(e => e.ProductSequence)
                .HasColumnName("product_seq")
                .HasColumnType("numeric(9,0)");

            // numeric(20,1) keeps one decimal place. A quantity of 2.5 fits in full.
            entity.Property(e => e.Quantity)
                .HasColumnName("quantity")
                .HasColumnType("numeric(20,1)");

            // A 4-character string, so ordering by it is textual. Without padding, "10" sorts
            // before "9".
            entity.Property(e => e.DisplaySequence)
                .HasColumnName("display_seq")
                .HasMaxLength(4);

            entity.Property(e => e.Authorised424)
                .HasColumnName("authorised_424")
                .HasMaxLength(1);

            entity.Property(e => e.StatusClient418)
                .HasColumnName("stat_client_418")
                .HasMaxLength(1);

            // HasPrincipalKey makes Project.ProjectCode an alternate key, which EF Core requires
            // to be unique across Project rows; a schema built from this model gets a unique
            // constraint for it. With NoAction and the foreign key in place, the database refuses
            // to delete a Project that still has risk2do rows. Those rows have to be removed or
            // moved to another ProjectCode first.
            entity.HasOne(e => e.Project)
                .WithMany()
                .HasForeignKey(e => e.ProjectCode)
                .HasPrincipalKey(p => p.ProjectCode)
                .OnDelete(DeleteBehavior.NoAction);
        });
    }
}

/*
 * Maps one row of the schedule_obj table to an EF Core entity, carrying identifying codes as
 * required strings, optional one-character flags and short codes, original, working and calculated
 * start and finish dates, and cost and payment amounts. Column names are given twice, once by
 * attributes on the properties and again in ConfigureModelBuilder. That method also sets string
 * lengths, numeric precision, date-only column types, the ObjectId key and the link to Project
 * through ProjectCode. These limits are part of the model only after ConfigureModelBuilder has run
 * on the ModelBuilder used to build the context's model.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    /// <summary>
    /// EF Core gives the fluent settings in ConfigureModelBuilder precedence over these attributes,
    /// so a renamed table or column has to be changed in both places or the attribute is silently
    /// overridden.
    /// </summary>
    [Table("schedule_obj")]
    public class ScheduleObject
    {
        /// <summary>
        /// The required modifier makes every object initializer set these codes. Only ObjectId,
        /// limited to 10 characters, serves as the primary key.
        /// </summary>
        [Column("obj_id")] public required string ObjectId { get; set; }
        [Column("proj")] public required string ProjectCode { get; set; }
        /// <summary>
        /// Filled only when the related project is loaded, for example through Include; the null!
        /// initializer only silences the nullable warning, so the property can still be null on an
        /// entity read without its project. Being virtual lets lazy-loading proxies override it if
        /// the context enables them.
        /// </summary>
        public virtual Project Project { get; set; } = null!;

        [Column("obj_type_551")] public required string ObjectType551 { get; set; }
        [Column("alloc")] public required string AllocationCode { get; set; }
        [Column("ord")] public required string OrderNumber { get; set; }
        [Column("stage")] public required string Stage { get; set; }
        [Column("amend")] public required string Amendment { get; set; }
        [Column("ref")] public required string Reference { get; set; }
        [Column("sched_key_id")] public required string ScheduleKeyId { get; set; }
        [Column("rfolio_risk2do")] public required string RfolioRisk2do { get; set; }
        [Column("org")] public required string OrgId { get; set; }
        [Column("des")] public string? Description { get; set; }
        [Column("report_group_552")] public string? ReportGroup552 { get; set; }
        [Column("cf_switch_fl")] public string? CashFlowSwitchFlag { get; set; }
        [Column("schedule_switch_flag")] public string? ScheduleSwitchFlag { get; set; }
        [Column("duration_unit")] public string? DurationUnit { get; set; }
        /// <summary>
        /// Stored as numeric(10,1), so a value such as 12.34 is kept to one decimal place, as 12.3,
        /// and at most nine digits may come before the point.
        /// </summary>
        [Column("duration_number")] public decimal DurationNumber { get; set; }
        /// <summary>
        /// Like FunctionPoints this is numeric(10,0), so only whole numbers are kept; as a
        /// non-nullable decimal it is written as 0 when never set.
        /// </summary>
        [Column("active_dependencies")] public decimal ActiveDependencies { get; set; }

        [Column("function_points")] public decimal FunctionPoints { get; set; }

        /// <summary>
        /// numeric(5,2) holds at most 999.99, so 45.678 is kept as 45.68, and a value of 1000 or
        /// more does not fit the column.
        /// </summary>
        [Column("percent_complete")] public decimal PercentComplete { get; set; }

        [Column("percentage_method")] public string? PercentageMethod { get; set; }
        [Column("percentage_rpc")] public string? PercentageRpc { get; set; }
        [Column("work_std_413")] public string? WorkStandard413 { get; set; }
        [Column("follow_on_414")] public string? FollowOn414 { get; set; }
        [Column("cf_curve")] public string? CashFlowCurve { get; set; }

        /// <summary>
        /// These and the other DateTime? properties map to date columns, so any time of day is not
        /// kept, and null leaves the column empty.
        /// </summary>
        [Column("original_start")] public DateTime? OriginalStart { get; set; }
        [Column("original_finish")] public DateTime? OriginalFinish { get; set; }
        [Column("working_start")] public DateTime? WorkingStart { get; set; }
        [Column("working_finish")] public DateTime? WorkingFinish { get; set; }

        [Column("calc_start")] public DateTime? CalculatedStart { get; set; }
        [Column("calc_finish")] public DateTime? CalculatedFinish { get; set; }
        [Column("calc_early_start")] public DateTime? CalculatedEarlyStart { get; set; }
        [Column("calc_early_finish")] public DateTime? CalculatedEarlyFinish { get; set; }
        [Column("calc_late_start")] public DateTime? CalculatedLateStart { get; set; }
        [Column("calc_late_finish")] public DateTime? CalculatedLateFinish { get; set; }

        /// <summary>
        /// These four amounts use numeric(20,2), allowing two decimal places and up to 18 digits
        /// before the point.
        /// </summary>
        [Column("ff_cost")] public decimal FfCost { get; set; }
        [Column("approved")] public decimal Approved { get; set; }
        [Column("paid")] public decimal Paid { get; set; }
        [Column("cf_balance")] public decimal CashFlowBalance { get; set; }
        [Column("last_claim_date")] public DateTime? LastClaimDate { get; set; }

        [Column("obj_method_459")] public string? ObjectMethod459 { get; set; }

        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<ScheduleObject>(entity =>
            {
                entity.ToTable("schedule_obj");
                // Only ObjectId identifies a row; ProjectCode and the other required codes are not
                // part of the key, so several rows may share them.
                entity.HasKey(e => e.ObjectId);

                entity.Property(e => e.ObjectId).HasColumnName("obj_id").HasMaxLength(10);
                entity.Property(e => e.ProjectCode).HasColumnName("proj").HasMaxLength(7);
                entity.Property(e => e.ObjectType551).HasColumnName("obj_type_551").HasMaxLength(2);
                entity.Property(e => e.AllocationCode).HasColumnName("alloc").HasMaxLength(4);
                entity.Property(e => e.OrderNumber).HasColumnName("ord").HasMaxLength(8);
                entity.Property(e => e.Stage).HasColumnName("stage").HasMaxLength(4);
                entity.Property(e => e.Amendment).HasColumnName("amend").HasMaxLength(2);
                entity.Property(e => e.Reference).HasColumnName("ref").HasMaxLength(9);
                entity.Property(e => e.ScheduleKeyId).HasColumnName("sched_key_id").HasMaxLength(20);
                entity.Property(e => e.RfolioRisk2do).HasColumnName("rfolio_risk2do").HasMaxLength(9);
                entity.Property(e => e.OrgId).HasColumnName("org").HasMaxLength(6);
                entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(60);
                entity.Property(e => e.ReportGroup552).HasColumnName("report_group_552").HasMaxLength(1);
                entity.Property(e => e.CashFlowSwitchFlag).HasColumnName("cf_switch_fl").HasMaxLength(1);
                entity.Property(e => e.ScheduleSwitchFlag).HasColumnName("schedule_switch_flag").HasMaxLength(1);
                entity.Property(e => e.DurationUnit).HasColumnName("duration_unit").HasMaxLength(2);
                // The decimal columns get an explicit precision here; without HasColumnType EF
                // Core would use the provider's default decimal type.
                entity.Property(e => e.DurationNumber).HasColumnName("duration_number").HasColumnType("numeric(10,1)");
                entity.Property(e => e.ActiveDependencies).HasColumnName("active_dependencies").HasColumnType("numeric(10,0)");
                entity.Property(e => e.FunctionPoints).HasColumnName("function_points").HasColumnType("numeric(10,0)");
                entity.Property(e => e.PercentComplete).HasColumnName("percent_complete").HasColumnType("numeric(5,2)");
                entity.Property(e => e.PercentageMethod).HasColumnName("percentage_method").HasMaxLength(1);
                entity.Property(e => e.PercentageRpc).HasColumnName("percentage_rpc").HasMaxLength(6);
                entity.Property(e => e.WorkStandard413).HasColumnName("work_std_413").HasMaxLength(1);
                entity.Property(e => e.FollowOn414).HasColumnName("follow_on_414").HasMaxLength(1);
                entity.Property(e => e.CashFlowCurve).HasColumnName("cf_curve").HasMaxLength(1);

                entity.Property(e => e.OriginalStart).HasColumnName("original_start").HasColumnType("date");
                entity.Property(e => e.OriginalFinish).HasColumnName("original_finish").HasColumnType("date");
                entity.Property(e => e.WorkingStart).HasColumnName("working_start").HasColumnType("date");
                entity.Property(e => e.WorkingFinish).HasColumnName("working_finish").HasColumnType("date");
                entity.Property(e => e.CalculatedStart).HasColumnName("calc_start").HasColumnType("date");
                entity.Property(e => e.CalculatedFinish).HasColumnName("calc_finish").HasColumnType("date");
                entity.Property(e => e.CalculatedEarlyStart).HasColumnName("calc_early_start").HasColumnType("date");
                entity.Property(e => e.CalculatedEarlyFinish).HasColumnName("calc_early_finish").HasColumnType("date");
                entity.Property(e => e.CalculatedLateStart).HasColumnName("calc_late_start").HasColumnType("date");
                entity.Property(e => e.CalculatedLateFinish).HasColumnName("calc_late_finish").HasColumnType("date");

                entity.Property(e => e.FfCost).HasColumnName("ff_cost").HasColumnType("numeric(20,2)");
                entity.Property(e => e.Approved).HasColumnName("approved").HasColumnType("numeric(20,2)");
                entity.Property(e => e.Paid).HasColumnName("paid").HasColumnType("numeric(20,2)");
                entity.Property(e => e.CashFlowBalance).HasColumnName("cf_balance").HasColumnType("numeric(20,2)");
                entity.Property(e => e.LastClaimDate).HasColumnName("last_claim_date").HasColumnType("date");

                entity.Property(e => e.ObjectMethod459).HasColumnName("obj_method_459").HasMaxLength(1);

                // WithMany() with no argument gives Project no collection pointing back to its
                // schedule objects. HasPrincipalKey points the foreign key at Project.ProjectCode
                // instead of Project's primary key, which makes EF Core treat ProjectCode as an
                // alternate key that must be unique among projects. NoAction means no cascade is
                // set up, so deleting a project does not remove the schedule objects that
                // reference it.
                entity.HasOne(d => d.Project)
                    .WithMany()
                    .HasForeignKey(d => d.ProjectCode)
                    .HasPrincipalKey(p => p.ProjectCode)
                    .OnDelete(DeleteBehavior.NoAction);
            });
        }
    }
}

/*
 * Maps each row of the schedule_income_obj table to an Entity Framework Core entity. Each property
 * carries its column name as an attribute. The static ConfigureModelBuilder method repeats those
 * names through the fluent API and adds the primary key, a ten-column alternate key, string
 * lengths, numeric precision and the link to Project. Nothing in the class calls
 * ConfigureModelBuilder, so these rules take effect only when a context passes its ModelBuilder to
 * it. Where an attribute and the fluent API disagree, the fluent setting wins.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    /// <summary>
    /// The same table name is set again by ToTable in ConfigureModelBuilder, and both must be
    /// changed together to stay consistent.
    /// </summary>
    [Table("schedule_income_obj")]
    public class ScheduleIncomeObject
    {
        // ========================
        // Identification / Keys
        // ========================
        [Column("obj_id")]
        public required string ObjectId { get; set; }   // PRIMARY KEY

        /// <summary>
        /// This is the foreign key to Project, but it points at Project.ProjectCode as the
        /// principal key rather than at Project's primary key. That makes Project.ProjectCode an
        /// alternate key on Project. Because the property is required it cannot be null, so every
        /// row must name a project.
        /// </summary>
        [Column("proj")]
        public required string ProjectCode { get; set; }

        /// <summary>
        /// Set to null! only to silence nullable warnings. It holds a real Project only after it is
        /// loaded, for example with Include. Being virtual lets lazy-loading proxies fill it if the
        /// context turns them on.
        /// </summary>
        public virtual Project Project { get; set; } = null!;

        /// <summary>
        /// From ProjectCode through OrgId these ten required strings form the alternate key, so
        /// their combination must be unique across the table. EF Core will not let a tracked entity
        /// change any of them after it is inserted.
        /// </summary>
        [Column("obj_type_555")]
        public required string ObjectType555 { get; set; }

        [Column("alloc")]
        public required string AllocationCode { get; set; }

        [Column("ord")]
        public required string OrderNumber { get; set; }

        [Column("stage")]
        public required string Stage { get; set; }

        [Column("amend")]
        public required string Amendment { get; set; }

        [Column("ref")]
        public required string Reference { get; set; }

        /// <summary>
        /// At up to 20 characters this is the longest member of the alternate key.
        /// </summary>
        [Column("sched_key_id")]
        public required string ScheduleKeyId { get; set; }

        [Column("rfolio_risk2do")]
        public required string RfolioRisk2do { get; set; }

        [Column("org")]
        public required string OrgId { get; set; }


        // ========================
        // Object Details
        // ========================
        [Column("des")]
        public string? Description { get; set; }

        /// <summary>
        /// The nullable string columns from here to ScheduleSwitchFlag are limited to a single
        /// character by the fluent configuration, except Description, which allows 60.
        /// </summary>
        [Column("report_group_552")]
        public string? ReportGroup552 { get; set; }

        [Column("cf_switch_fl")]
        public string? CfSwitchFlag { get; set; }

        [Column("schedule_switch_flag")]
        public string? ScheduleSwitchFlag { get; set; }

        [Column("duration_unit")]
        public string? DurationUnit { get; set; }

        /// <summary>
        /// Stored as numeric(10,1), so one digit after the point and at most nine before it.
        /// </summary>
        [Column("duration_number")]
        public decimal DurationNumber { get; set; }

        /// <summary>
        /// A long can hold far more than numeric(10,0) allows. A value such as 12,345,678,901 fits
        /// this property but not the column.
        /// </summary>
        [Column("active_dependencies")]
        public long ActiveDependencies { get; set; }

        [Column("function_points")]
        public long FunctionPoints { get; set; }


        // ========================
        // Progress
        // ========================
        [Column("percent_complete")]
        public decimal PercentComplete { get; set; }

        /// <summary>
        /// PercentComplete above is numeric(5,2), so it ranges up to 999.99 with two decimals.
        /// Nothing here limits it to 100.
        /// </summary>
        [Column("percentage_method")]
        public string? PercentageMethod { get; set; }

        [Column("percentage_rpc")]
        public string? PercentageRpc { get; set; }


        // ========================
        // Planning Flags
        // ========================
        [Column("work_std_413")]
        public string? WorkStandard413 { get; set; }

        [Column("follow_on_414")]
        public string? FollowOn414 { get; set; }

        [Column("cf_curve")]
        public string? CfCurve { get; set; }


        // ========================
        // Dates
        // ========================
        [Column("original_start")]
        public DateOnly? OriginalStart { get; set; }

        /// <summary>
        /// All ten date columns are nullable DateOnly mapped to the SQL date type, so an unset date
        /// is null and no time of day is stored.
        /// </summary>
        [Column("original_finish")]
        public DateOnly? OriginalFinish { get; set; }

        [Column("working_start")]
        public DateOnly? WorkingStart { get; set; }

        [Column("working_finish")]
        public DateOnly? WorkingFinish { get; set; }

        [Column("calc_start")]
        public DateOnly? CalcStart { get; set; }

        [Column("calc_finish")]
        public DateOnly? CalcFinish { get; set; }

        [Column("calc_early_start")]
        public DateOnly? CalcEarlyStart { get; set; }

        [Column("calc_early_finish")]
        public DateOnly? CalcEarlyFinish { get; set; }

        [Column("calc_late_start")]
        public DateOnly? CalcLateStart { get; set; }

        [Column("calc_late_finish")]
        public DateOnly? CalcLateFinish { get; set; }


        // ========================
        // Financials
        // ========================
        [Column("ff_cost")]
        public decimal FfCost { get; set; }

        /// <summary>
        /// Non-nullable decimals like this one default to zero when not set, because the database
        /// column cannot hold null for them.
        /// </summary>
        [Column("invoiced")]
        public decimal Invoiced { get; set; }

        [Column("received")]
        public decimal Received { get; set; }

        [Column("cf_balance")]
        public decimal CfBalance { get; set; }


        // ========================
        // 459
        // ========================
        [Column("obj_method_459")]
        public string? ObjectMethod459 { get; set; }


        // ========================
        // Fluent API
        // ========================
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            // Everything inside this lambda configures the single ScheduleIncomeObject entity
            // type, so it runs once when the model is built, not per query.
            modelBuilder.Entity<ScheduleIncomeObject>(entity =>
            {
                entity.ToTable("schedule_income_obj");

                // ObjectId alone is the primary key even though the ten-column alternate key also
                // identifies a row uniquely. Other entities would reference it by this
                // ten-character id.
                entity.HasKey(e => e.ObjectId);

                // ALTERNATE KEY
                entity.HasAlternateKey(e => new
                {
                    e.ProjectCode,
                    e.ObjectType555,
                    e.AllocationCode,
                    e.OrderNumber,
                    e.Stage,
                    e.Amendment,
                    e.Reference,
                    e.ScheduleKeyId,
                    e.RfolioRisk2do,
                    e.OrgId
                });

                // HasMaxLength shapes the column types that migrations create. EF Core does not
                // itself truncate or check string length when saving, so over-long values reach
                // the database as they are.
                entity.Property(e => e.ObjectId).HasColumnName("obj_id").HasMaxLength(10);
                entity.Property(e => e.ProjectCode).HasColumnName("proj").HasMaxLength(7);
                entity.Property(e => e.ObjectType555).HasColumnName("obj_type_555").HasMaxLength(2);
                entity.Property(e => e.AllocationCode).HasColumnName("alloc").HasMaxLength(4);
                entity.Property(e => e.OrderNumber).HasColumnName("ord").HasMaxLength(8);
                entity.Property(e => e.Stage).HasColumnName("stage").HasMaxLength(4);
                entity.Property(e => e.Amendment).HasColumnName("amend").HasMaxLength(2);
                entity.Property(e => e.Reference).HasColumnName("ref").HasMaxLength(5);
                entity.Property(e => e.ScheduleKeyId).HasColumnName("sched_key_id").HasMaxLength(20);
                entity.Property(e => e.RfolioRisk2do).HasColumnName("rfolio_risk2do").HasMaxLength(9);
                entity.Property(e => e.OrgId).HasColumnName("org").HasMaxLength(6);


                // VARCHARs
                entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(60);
                // These lengths of one character match the attribute-free flag columns declared
                // above. Widening one here needs a matching migration.
                entity.Property(e => e.ReportGroup552).HasColumnName("report_group_552").HasMaxLength(1);
                entity.Property(e => e.CfSwitchFlag).HasColumnName("cf_switch_fl").HasMaxLength(1);
                entity.Property(e => e.ScheduleSwitchFlag).HasColumnName("schedule_switch_flag").HasMaxLength(1);
                entity.Property(e => e.DurationUnit).HasColumnName("duration_unit").HasMaxLength(2);


                // NUMERIC fields
                entity.Property(e => e.DurationNumber)
                      .HasColumnName("duration_number")
                      .HasColumnType("numeric(10,1)");

                // Both counters use numeric(10,0), which stores whole numbers of up to ten digits,
                // as the long property example shows.
                entity.Property(e => e.ActiveDependencies)
                      .HasColumnName("active_dependencies")
                      .HasColumnType("numeric(10,0)");

                entity.Property(e => e.FunctionPoints)
                      .HasColumnName("function_points")
                      .HasColumnType("numeric(10,0)");


                // PROGRESS
                entity.Property(e => e.PercentComplete)
                      .HasColumnName("percent_complete")
                      .HasColumnType("numeric(5,2)");


                // FLAGS
                entity.Property(e => e.PercentageMethod).HasColumnName("percentage_method").HasMaxLength(1);
                // PercentageRpc is the only flag-area string wider than one character, at six.
                entity.Property(e => e.PercentageRpc).HasColumnName("percentage_rpc").HasMaxLength(6);

                entity.Property(e => e.WorkStandard413).HasColumnName("work_std_413").HasMaxLength(1);
                entity.Property(e => e.FollowOn414).HasColumnName("follow_on_414").HasMaxLength(1);
                entity.Property(e => e.CfCurve).HasColumnName("cf_curve").HasMaxLength(1);


                // DATES
                entity.Property(e => e.OriginalStart).HasColumnName("original_start").HasColumnType("date");
                // Stating the column type as date keeps the mapping explicit for every date
                // column, matching the DateOnly properties.
                entity.Property(e => e.OriginalFinish).HasColumnName("original_finish").HasColumnType("date");
                entity.Property(e => e.WorkingStart).HasColumnName("working_start").HasColumnType("date");
                entity.Property(e => e.WorkingFinish).HasColumnName("working_finish").HasColumnType("date");
                entity.Property(e => e.CalcStart).HasColumnName("calc_start").HasColumnType("date");
                entity.Property(e => e.CalcFinish).HasColumnName("calc_finish").HasColumnType("date");
                entity.Property(e => e.CalcEarlyStart).HasColumnName("calc_early_start").HasColumnType("date");
                entity.Property(e => e.CalcEarlyFinish).HasColumnName("calc_early_finish").HasColumnType("date");
                entity.Property(e => e.CalcLateStart).HasColumnName("calc_late_start").HasColumnType("date");
                entity.Property(e => e.CalcLateFinish).HasColumnName("calc_late_finish").HasColumnType("date");


                // FINANCIAL
                entity.Property(e => e.FfCost)
                      .HasColumnName("ff_cost")
                      .HasColumnType("numeric(20,2)");

                // The four money columns share numeric(20,2), allowing 18 digits before the point
                // and two after, for example 123,456,789,012,345,678.99.
                entity.Property(e => e.Invoiced)
                      .HasColumnName("invoiced")
                      .HasColumnType("numeric(20,2)");

                entity.Property(e => e.Received)
                      .HasColumnName("received")
                      .HasColumnType("numeric(20,2)");

                // CfBalance is stored as its own column. Nothing here derives it from the cost,
                // invoiced or received amounts, so callers must keep it in step.
                entity.Property(e => e.CfBalance)
                      .HasColumnName("cf_balance")
                      .HasColumnType("numeric(20,2)");


                // 459
                entity.Property(e => e.ObjectMethod459)
                      .HasColumnName("obj_method_459")
                      .HasMaxLength(1);


                // Relationships
                entity.HasOne(d => d.Project)
                    .WithMany()
                    .HasForeignKey(d => d.ProjectCode)
                    .HasPrincipalKey(p => p.ProjectCode)
                    .OnDelete(DeleteBehavior.NoAction);
            });
        }
    }
}

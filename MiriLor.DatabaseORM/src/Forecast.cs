/*
 * Maps one row of the forecast table to an entity object and tells Entity Framework Core how each
 * column is stored. The row is keyed by a project code and an allocation code. Most fields are
 * money amounts held as numeric(20,2), three are whole counts held as numeric(5,0), three are
 * one-character flags and two are plain dates. ConfigureModelBuilder holds the fluent
 * configuration and the link to Project, and its settings apply only once it is called with the
 * model builder while the model is being built.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    /// <summary>
    /// The fluent call to ToTable inside ConfigureModelBuilder sets the same table name, and fluent
    /// settings win over attributes, so a rename must change both places.
    /// </summary>
    [Table("forecast")]
    public class Forecast
    {
        /// <summary>
        /// First half of the composite key and the foreign key to Project; the fluent configuration
        /// limits it to 7 characters, and the required modifier forces every object initializer to
        /// set it.
        /// </summary>
        [Column("proj")]
        public required string ProjectCode { get; set; }
        /// <summary>
        /// Starts as null! only to quiet nullability warnings, so it is really null at runtime
        /// until the Project is loaded by an Include or, because it is virtual, by lazy-loading
        /// proxies when those are turned on.
        /// </summary>
        public virtual Project Project { get; set; } = null!;

        /// <summary>
        /// Second half of the composite key, limited to 4 characters; one project can therefore
        /// have many forecast rows, one for each allocation code.
        /// </summary>
        [Column("alloc")]
        public required string AllocationCode { get; set; }

        /// <summary>
        /// Defaults to an empty string so a new entity never writes null; the fluent configuration
        /// caps it at one character.
        /// </summary>
        [Column("review_flag")]
        public string ReviewFlag { get; set; } = string.Empty;

        /// <summary>
        /// Null means no system forecast date has been set; any time of day is lost on storage
        /// because the column is a plain date.
        /// </summary>
        [Column("system_fc_date")]
        public DateTime? SystemForecastDate { get; set; }
        /// <summary>
        /// Every money amount in this class is stored as numeric(20,2), which allows up to 18
        /// digits before the decimal point and 2 after it.
        /// </summary>
        [Column("system_forecast")]
        public decimal SystemForecast { get; set; }

        [Column("orig_budget")]
        public decimal OriginalBudget { get; set; }
        [Column("adj_budget")]
        public decimal AdjustedBudget { get; set; }
        [Column("allocated_budget")]
        public decimal AllocatedBudget { get; set; }

        [Column("committed")]
        public decimal Committed { get; set; }
        [Column("approved")]
        public decimal Approved { get; set; }
        [Column("retention")]
        public decimal Retention { get; set; }
        [Column("accrual")]
        public decimal Accrual { get; set; }

        [Column("unallocated_budget")]
        public decimal UnallocatedBudget { get; set; }
        [Column("provision_non_orders")]
        public decimal ProvisionNonOrders { get; set; }

        /// <summary>
        /// Nullable for the same reason as SystemForecastDate, and converted the same way on write
        /// and read.
        /// </summary>
        [Column("variance_date")]
        public DateTime? VarianceDate { get; set; }
        [Column("variance_prev")]
        public decimal PreviousVariance { get; set; }
        [Column("variance")]
        public decimal Variance { get; set; }

        [Column("prev_claim")]
        public decimal PreviousClaim { get; set; }
        [Column("this_claim")]
        public decimal ThisClaim { get; set; }

        [Column("r2_420_89_contingency")]
        public decimal R242089Contingency { get; set; }

        [Column("r2_all_provided")]
        public decimal R2AllProvided { get; set; }
        [Column("r2_all_worst_case")]
        public decimal R2AllWorstCase { get; set; }
        [Column("r2_all_opportunity_value")]
        public decimal R2AllOpportunityValue { get; set; }
        /// <summary>
        /// Although typed decimal, each Items field maps to numeric(5,0), so it holds a whole
        /// number from 0 to 99999 in magnitude, for example 42 and not 42.5.
        /// </summary>
        [Column("r2_all_items")]
        public decimal R2AllItems { get; set; }

        [Column("r2_420_57_provided")]
        public decimal R242057Provided { get; set; }
        [Column("r2_420_57_worst_case")]
        public decimal R242057WorstCase { get; set; }
        [Column("r2_420_57_opportunity_value")]
        public decimal R242057OpportunityValue { get; set; }
        [Column("r2_420_57_items")]
        public decimal R242057Items { get; set; }

        [Column("r2_420_14_provided")]
        public decimal R242014Provided { get; set; }
        [Column("r2_420_14_worst_case")]
        public decimal R242014WorstCase { get; set; }
        [Column("r2_420_14_opportunity_value")]
        public decimal R242014OpportunityValue { get; set; }
        [Column("r2_420_14_items")]
        public decimal R242014Items { get; set; }

        /// <summary>
        /// The Plus7 variant below is a separate stored column; nothing here derives it from this
        /// one.
        /// </summary>
        [Column("unap_ap_inv")]
        public decimal UnapprovedApInvoices { get; set; }
        [Column("unap_ap_inv_plus7")]
        public decimal UnapprovedApInvoicesPlus7 { get; set; }

        [Column("prov_budget")]
        public decimal ProvisionalBudget { get; set; }
        [Column("safe_prov_budget")]
        public decimal SafeProvisionalBudget { get; set; }
        /// <summary>
        /// Defaults to empty so it is never null, and the fluent configuration caps it at one
        /// character like the other flags.
        /// </summary>
        [Column("current_flag")]
        public string CurrentFlag { get; set; } = string.Empty;

        [Column("budget_not_required")]
        public decimal BudgetNotRequired { get; set; }
        /// <summary>
        /// The column name is the short form risk_count_fl, which is not the same as the property
        /// name.
        /// </summary>
        [Column("risk_count_fl")]
        public string RiskCountFlag { get; set; } = string.Empty;

        [Column("r2_400_ic_active_provided")]
        public decimal R2400IcActiveProvided { get; set; }

        /// <summary>
        /// Sets the table, key, column names, types and lengths, date conversions and the Project
        /// relationship for Forecast. Changing a type or length here changes the model and needs a
        /// matching change to the database table.
        /// </summary>
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Forecast>(entity =>
            {
                entity.ToTable("forecast");

                // The key is composite, so the context can track only one Forecast per project and
                // allocation pair, and attaching a second entity with the same pair fails.
                entity.HasKey(e => new { e.ProjectCode, e.AllocationCode });

                // The limit of 7 must match the length of Project.ProjectCode, because this column
                // is also the foreign key.
                entity.Property(e => e.ProjectCode)
                    .HasColumnName("proj")
                    .HasMaxLength(7);

                entity.Property(e => e.AllocationCode)
                    .HasColumnName("alloc")
                    .HasMaxLength(4);

                // On write, a value whose Kind is not Utc is only tagged as UTC and not shifted,
                // so both Local and Unspecified keep their calendar day. The column is a plain
                // date, so only the day part of the value is kept. For example, local midnight at
                // UTC+2 is stored as that same date.
                // On read, the value is only tagged as UTC and not shifted, so a round trip
                // returns the day that was written.
                entity.Property(e => e.SystemForecastDate)
                    .HasColumnName("system_fc_date")
                    .HasColumnType("date")
                    .HasConversion(
                        v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                        v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);

                // SystemForecast pairs with SystemForecastDate above, and they are configured
                // separately, so one can hold a value while the other is null.
                entity.Property(e => e.SystemForecast)
                    .HasColumnName("system_forecast")
                    .HasColumnType("numeric(20,2)");

                entity.Property(e => e.OriginalBudget)
                    .HasColumnName("orig_budget")
                    .HasColumnType("numeric(20,2)");
                entity.Property(e => e.AdjustedBudget)
                    .HasColumnName("adj_budget")
                    .HasColumnType("numeric(20,2)");
                entity.Property(e => e.AllocatedBudget)
                    .HasColumnName("allocated_budget")
                    .HasColumnType("numeric(20,2)");

                entity.Property(e => e.Committed)
                    .HasColumnName("committed")
                    .HasColumnType("numeric(20,2)");
                entity.Property(e => e.Approved)
                    .HasColumnName("approved")
                    .HasColumnType("numeric(20,2)");
                entity.Property(e => e.Retention)
                    .HasColumnName("retention")
                    .HasColumnType("numeric(20,2)");
                entity.Property(e => e.Accrual)
                    .HasColumnName("accrual")
                    .HasColumnType("numeric(20,2)");

                entity.Property(e => e.UnallocatedBudget)
                    .HasColumnName("unallocated_budget")
                    .HasColumnType("numeric(20,2)");
                entity.Property(e => e.ProvisionNonOrders)
                    .HasColumnName("provision_non_orders")
                    .HasColumnType("numeric(20,2)");

                // Uses the same UTC conversion as SystemForecastDate. Values set as local midnight
                // keep their calendar day whatever the local offset.
                entity.Property(e => e.VarianceDate)
                    .HasColumnName("variance_date")
                    .HasColumnType("date")
                    .HasConversion(
                        v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                        v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);

                // PreviousVariance and Variance are independent stored columns; this mapping does
                // not work out one from the other.
                entity.Property(e => e.PreviousVariance)
                    .HasColumnName("variance_prev")
                    .HasColumnType("numeric(20,2)");
                 entity.Property(e => e.Variance)
                    .HasColumnName("variance")
                    .HasColumnType("numeric(20,2)");

                // Every flag is limited to one character, so code that writes a longer string
                // fails when the database or its validation enforces the length.
                entity.Property(e => e.ReviewFlag)
                    .HasColumnName("review_flag")
                    .HasMaxLength(1);

                entity.Property(e => e.PreviousClaim)
                    .HasColumnName("prev_claim")
                    .HasColumnType("numeric(20,2)");
                entity.Property(e => e.ThisClaim)
                    .HasColumnName("this_claim")
                    .HasColumnType("numeric(20,2)");

                entity.Property(e => e.R242089Contingency)
                    .HasColumnName("r2_420_89_contingency")
                    .HasColumnType("numeric(20,2)");

                entity.Property(e => e.R2AllProvided)
                    .HasColumnName("r2_all_provided")
                    .HasColumnType("numeric(20,2)");
                entity.Property(e => e.R2AllWorstCase)
                    .HasColumnName("r2_all_worst_case")
                    .HasColumnType("numeric(20,2)");
                entity.Property(e => e.R2AllOpportunityValue)
                    .HasColumnName("r2_all_opportunity_value")
                    .HasColumnType("numeric(20,2)");
                // Each Items column uses numeric(5,0) instead of the numeric(20,2) used by the
                // money columns around it.
                entity.Property(e => e.R2AllItems)
                    .HasColumnName("r2_all_items")
                    .HasColumnType("numeric(5,0)");

                entity.Property(e => e.R242057Provided)
                    .HasColumnName("r2_420_57_provided")
                    .HasColumnType("numeric(20,2)");
                entity.Property(e => e.R242057WorstCase)
                    .HasColumnName("r2_420_57_worst_case")
                    .HasColumnType("numeric(20,2)");
                entity.Property(e => e.R242057OpportunityValue)
                    .HasColumnName("r2_420_57_opportunity_value")
                    .HasColumnType("numeric(20,2)");
                entity.Property(e => e.R242057Items)
                    .HasColumnName("r2_420_57_items")
                    .HasColumnType("numeric(5,0)");

                entity.Property(e => e.R242014Provided)
                    .HasColumnName("r2_420_14_provided")
                    .HasColumnType("numeric(20,2)");
                entity.Property(e => e.R242014WorstCase)
                    .HasColumnName("r2_420_14_worst_case")
                    .HasColumnType("numeric(20,2)");
                entity.Property(e => e.R242014OpportunityValue)
                    .HasColumnName("r2_420_14_opportunity_value")
                    .HasColumnType("numeric(20,2)");
                entity.Property(e => e.R242014Items)
                    .HasColumnName("r2_420_14_items")
                    .HasColumnType("numeric(5,0)");

                // CurrentFlag and RiskCountFlag are set up here, away from their property
                // declarations, and use the same one-character limit as ReviewFlag.
                entity.Property(e => e.CurrentFlag)
                    .HasColumnName("current_flag")
                    .HasMaxLength(1);

                entity.Property(e => e.RiskCountFlag)
                    .HasColumnName("risk_count_fl")
                    .HasMaxLength(1);

                // The two unapproved invoice amounts are separate columns, and both use the
                // standard money type.
                entity.Property(e => e.UnapprovedApInvoices)
                    .HasColumnName("unap_ap_inv")
                    .HasColumnType("numeric(20,2)");
                entity.Property(e => e.UnapprovedApInvoicesPlus7)
                    .HasColumnName("unap_ap_inv_plus7")
                    .HasColumnType("numeric(20,2)");

                entity.Property(e => e.ProvisionalBudget)
                    .HasColumnName("prov_budget")
                    .HasColumnType("numeric(20,2)");
                entity.Property(e => e.SafeProvisionalBudget)
                    .HasColumnName("safe_prov_budget")
                    .HasColumnType("numeric(20,2)");
                entity.Property(e => e.BudgetNotRequired)
                    .HasColumnName("budget_not_required")
                    .HasColumnType("numeric(20,2)");

                // This is the only r2_400 column, and it is mapped like the other money amounts.
                entity.Property(e => e.R2400IcActiveProvided)
                    .HasColumnName("r2_400_ic_active_provided")
                    .HasColumnType("numeric(20,2)");

                // Links each forecast to one Project by matching ProjectCode on both sides, named
                // explicitly as the principal key. WithMany() adds no collection to Project. With
                // NoAction, deleting a Project does not cascade to its forecast rows, so those
                // rows must be removed first or the delete fails.
                entity.HasOne(d => d.Project)
                    .WithMany()
                    .HasForeignKey(d => d.ProjectCode)
                    .HasPrincipalKey(p => p.ProjectCode)
                    .OnDelete(DeleteBehavior.NoAction);
            });
        }
    }
}

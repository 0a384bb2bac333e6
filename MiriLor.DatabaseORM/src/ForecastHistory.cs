/*
 * Maps one row of the forecast_hist table, which holds many decimal figures plus two optional
 * dates and three one-character flags for a single project, allocation code, calendar year and
 * month, with a link to its Project. The attributes give table and column names.
 * ConfigureModelBuilder repeats those names and adds what the attributes do not: the four-part
 * key, string lengths, decimal precision, Utc marking of the two date columns and the foreign key.
 * The key is declared only in ConfigureModelBuilder, so the model has no key for this entity
 * unless that method runs while the context builds its model.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Names here must match the fluent names in ConfigureModelBuilder. Where both are given, the
/// fluent configuration wins, so renaming only an attribute changes nothing.
/// </summary>
[Table("forecast_hist")]
public class ForecastHistory
{
    /// <summary>
    /// ProjectCode is both the first key part and the foreign key to Project. The required modifier
    /// forces every object initializer to set it, as it does for the other three key parts, and the
    /// mapping caps it at 7 characters.
    /// </summary>
    [Column("proj")]
    public required string ProjectCode { get; set; }

    /// <summary>
    /// EF fills this navigation only when it loads the related Project, for example through
    /// Include, or through lazy-loading proxies if those are enabled, which the virtual modifier
    /// allows. The null! initializer only silences nullable warnings, so the property can still be
    /// null at run time. HasPrincipalKey makes EF treat Project.ProjectCode as an alternate key.
    /// NoAction means deleting a Project that still has history rows does not cascade; the database
    /// constraint refuses the delete.
    /// </summary>
    public virtual Project Project { get; set; } = null!;

    /// <summary>
    /// Second key part, at most 4 characters.
    /// </summary>
    [Column("alloc")]
    public required string AllocationCode { get; set; }

    /// <summary>
    /// CalendarYear and Month are text key parts of at most 4 and 2 characters, so they compare as
    /// strings: "3" and "03" would be two different months for the same project and allocation.
    /// </summary>
    [Column("cal_year")]
    public required string CalendarYear { get; set; }

    [Column("month")]
    public required string Month { get; set; }

    [Column("system_fc_date")]
    public DateTime? SystemForecastDate { get; set; }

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

    [Column("variance_date")]
    public DateTime? VarianceDate { get; set; }

    [Column("variance_prev")]
    public decimal PreviousVariance { get; set; }

    [Column("variance")]
    public decimal Variance { get; set; }

    /// <summary>
    /// ReviewFlag, CurrentFlag and RiskCountFlag are nullable strings that the mapping limits to a
    /// single character.
    /// </summary>
    [Column("review_flag")]
    public string? ReviewFlag { get; set; }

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
    /// This is a decimal in C# but is stored as numeric(5,0), as are the other Items properties
    /// (see ConfigureModelBuilder).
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

    [Column("current_flag")]
    public string? CurrentFlag { get; set; }

    [Column("risk_count_fl")]
    public string? RiskCountFlag { get; set; }

    [Column("unap_ap_inv")]
    public decimal UnapprovedApInvoices { get; set; }

    [Column("unap_ap_inv_plus7")]
    public decimal UnapprovedApInvoicesPlus7 { get; set; }

    [Column("prov_budget")]
    public decimal ProvisionalBudget { get; set; }

    [Column("safe_prov_budget")]
    public decimal SafeProvisionalBudget { get; set; }

    [Column("budget_not_required")]
    public decimal BudgetNotRequired { get; set; }

    // Method to configure the ModelBuilder for forecast_hist
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // Registers the whole mapping on the builder it is given. Nothing here applies unless the
        // context passes its model builder to this method.
        modelBuilder.Entity<ForecastHistory>(entity =>
        {
            entity.ToTable("forecast_hist");

            // One row per project, allocation, year and month, so a second row with the same four
            // values is rejected. Find needs all four values in this order.
            entity.HasKey(e => new { e.ProjectCode, e.AllocationCode, e.CalendarYear, e.Month });

            // These lengths size the string columns when EF creates the schema. EF does not trim
            // longer values, so an oversized string reaches the database and fails there.
            entity.Property(e => e.ProjectCode)
                .HasColumnName("proj")
                .HasMaxLength(7);

            entity.Property(e => e.AllocationCode)
                .HasColumnName("alloc")
                .HasMaxLength(4);

            entity.Property(e => e.CalendarYear)
                .HasColumnName("cal_year")
                .HasMaxLength(4);

            entity.Property(e => e.Month)
                .HasColumnName("month")
                .HasMaxLength(2);

            // Local times, and Unspecified ones, are marked UTC without shifting before the time
            // of day is dropped by the date column, so the stored day is the day given: 1 March
            // 00:00 at UTC+10 is stored as 1 March.
            entity.Property(e => e.SystemForecastDate)
                .HasColumnName("system_fc_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null
                );

            // Each money amount uses numeric(20,2), which allows up to 18 digits before the point
            // and two after. A value such as 10.005 therefore does not keep its third decimal.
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

            // Same UTC conversion as SystemForecastDate; keep the two in step.
            entity.Property(e => e.VarianceDate)
                .HasColumnName("variance_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null
                );

            // The read-side conversions of the two date columns above mark every loaded value as
            // Utc. As a result, calling ToLocalTime on a value read as 1 March 00:00 gives 1 March
            // 10:00 at UTC+10, not the stored day.
            entity.Property(e => e.PreviousVariance)
                .HasColumnName("variance_prev")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.Variance)
                .HasColumnName("variance")
                .HasColumnType("numeric(20,2)");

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

            // The Items columns are numeric(5,0): whole numbers up to 99999. A fractional value
            // loses its fraction, and a value of 100000 or more does not fit the column.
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

            // Like ReviewFlag, this is limited to length 1, and null is allowed.
            entity.Property(e => e.CurrentFlag)
                .HasColumnName("current_flag")
                .HasMaxLength(1);

            entity.Property(e => e.RiskCountFlag)
                .HasColumnName("risk_count_fl")
                .HasMaxLength(1);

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

            // This is the last column mapping. The relationship that follows has to keep
            // ProjectCode as its foreign key, because that property is also the first key part.
            entity.Property(e => e.BudgetNotRequired)
                .HasColumnName("budget_not_required")
                .HasColumnType("numeric(20,2)");

            // Relationship to Project, using the many-to-one setup
            entity.HasOne(d => d.Project)
                .WithMany()
                .HasForeignKey(d => d.ProjectCode)
                .HasPrincipalKey(p => p.ProjectCode) // Use the unique key from Project
                .OnDelete(DeleteBehavior.NoAction);
        });
    }
}

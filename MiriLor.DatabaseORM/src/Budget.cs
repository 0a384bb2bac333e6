/*
 * Maps each row of the budget table to a Budget entity for Entity Framework Core. Property
 * attributes and the fluent setup in ConfigureModelBuilder describe the same mapping. The key,
 * column sizes and relationships apply only once that method is run on the model builder while the
 * model is built. A row is identified by a five-part composite key and links to one Project by
 * project code and one Allocation by allocation code, with deletes of either parent restricted.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("budget")]
public class Budget
{
    /// <summary>
    /// Also the foreign key to Project and the first part of the primary key; the fluent setup caps
    /// it at 7 characters.
    /// </summary>
    [Column("proj")]
    public required string ProjectCode { get; set; }
    /// <summary>
    /// Assigned null! only to quiet nullability warnings; it stays null unless the related Project
    /// is loaded by the query or through lazy loading if enabled.
    /// </summary>
    public virtual Project Project { get; set; } = null!;

    [Column("alloc")]
    public required string AllocationCode { get; set; }
    public virtual Allocation Allocation { get; set; } = null!;

    /// <summary>
    /// Allowed values are the single letters B and C. EF Core does not run this check when saving;
    /// it applies only where data-annotation validation is run.
    /// </summary>
    [Column("rec_type")]
    [StringLength(1)]
    [RegularExpression(@"^[CB]$", ErrorMessage = "Budget Record Type must be: B (Budget Variation) or C (Contract Varitation)")]
    public required string RecordType { get; set; }

    /// <summary>
    /// Stored as numeric(3,0), so whole numbers from -999 to 999.
    /// </summary>
    [Column("seq")]
    public required int Sequence { get; set; }

    /// <summary>
    /// Last part of the primary key, up to 9 characters, so rows equal in project, allocation, type
    /// and sequence are told apart by this value.
    /// </summary>
    [Column("vary_dist")]
    public required string VaryDistribution { get; set; }

    [Column("stage")]
    public string Stage { get; set; } = null!;

    [Column("elem")]
    public string Element { get; set; } = null!;

    [Column("nfolio_note_204")]
    public string FolioNote204 { get; set; } = null!;

    [Column("note_204_t")]
    public string Note204Text { get; set; } = null!;

    [Column("amount")]
    public decimal Amount { get; set; }

    [Column("h_ord_bud_st_481")]
    public string HeaderOrderBudgetStatus481 { get; set; } = null!;

    [Column("est_proj")]
    public string EstimateProject { get; set; } = null!;

    [Column("est_vary")]
    public string EstimateVary { get; set; } = null!;

    [Column("h_order")]
    public string HeaderOrder { get; set; } = null!;

    [Column("h_order_amend")]
    public string HeaderOrderAmendment { get; set; } = null!;

    [Column("rpc_creator")]
    public string RpcCreator { get; set; } = null!;

    [Column("create_date")]
    public DateTime? CreateDate { get; set; }

    [Column("rpc_mod")]
    public string RpcModifier { get; set; } = null!;

    [Column("mod_date")]
    public DateTime? ModificationDate { get; set; }

    [Column("package")]
    public string Package { get; set; } = null!;

    [Column("package_st")]
    public string PackageStatus { get; set; } = null!;

    [Column("provision_amount")]
    public decimal ProvisionAmount { get; set; }

    [Column("ord")]
    public string Order { get; set; } = null!;

    [Column("amend")]
    public string Amendment { get; set; } = null!;

    [Column("rfolio_risk2do")]
    public string FolioRisk2do { get; set; } = null!;

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Budget>(entity =>
        {
            entity.ToTable("budget");

            // Every key part must be set before the entity is added; tracking a second Budget with
            // the same five values in one context is rejected by change tracking.
            entity.HasKey(e => new { e.ProjectCode, e.AllocationCode, e.RecordType, e.Sequence, e.VaryDistribution });

            entity.Property(e => e.ProjectCode).HasColumnName("proj").HasMaxLength(7);
            entity.Property(e => e.AllocationCode).HasColumnName("alloc").HasMaxLength(4);
            entity.Property(e => e.RecordType).HasColumnName("rec_type").HasMaxLength(1);
            entity.Property(e => e.Stage).HasColumnName("stage").HasMaxLength(4);
            entity.Property(e => e.Sequence).HasColumnName("seq").HasColumnType("numeric(3,0)");
            entity.Property(e => e.VaryDistribution).HasColumnName("vary_dist").HasMaxLength(9);
            entity.Property(e => e.Element).HasColumnName("elem").HasMaxLength(4);
            entity.Property(e => e.FolioNote204).HasColumnName("nfolio_note_204").HasMaxLength(9);
            entity.Property(e => e.Note204Text).HasColumnName("note_204_t").HasMaxLength(40);
            // Both money columns hold up to 18 digits before the point and 2 after, so 1234.5 is
            // stored as 1234.50.
            entity.Property(e => e.Amount).HasColumnName("amount").HasColumnType("numeric(20,2)");
            entity.Property(e => e.HeaderOrderBudgetStatus481).HasColumnName("h_ord_bud_st_481").HasMaxLength(1);
            entity.Property(e => e.EstimateProject).HasColumnName("est_proj").HasMaxLength(7);
            entity.Property(e => e.EstimateVary).HasColumnName("est_vary").HasMaxLength(5);
            entity.Property(e => e.HeaderOrder).HasColumnName("h_order").HasMaxLength(8);
            entity.Property(e => e.HeaderOrderAmendment).HasColumnName("h_order_amend").HasMaxLength(2);
            entity.Property(e => e.RpcCreator).HasColumnName("rpc_creator").HasMaxLength(6);
            // Local or unspecified values are marked UTC without shifting before writing, and
            // values read back are marked UTC. Because the column is a date, the time part is
            // dropped, so the stored day is the day given.
            entity.Property(e => e.CreateDate).HasColumnName("create_date").HasColumnType("date")
                .HasConversion(v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);
            entity.Property(e => e.RpcModifier).HasColumnName("rpc_mod").HasMaxLength(6);
            entity.Property(e => e.ModificationDate).HasColumnName("mod_date").HasColumnType("date")
                .HasConversion(v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);
            entity.Property(e => e.Package).HasColumnName("package").HasMaxLength(1);
            entity.Property(e => e.PackageStatus).HasColumnName("package_st").HasMaxLength(1);
            entity.Property(e => e.ProvisionAmount).HasColumnName("provision_amount").HasColumnType("numeric(20,2)");
            entity.Property(e => e.Order).HasColumnName("ord").HasMaxLength(8);
            entity.Property(e => e.Amendment).HasColumnName("amend").HasMaxLength(2);
            entity.Property(e => e.FolioRisk2do).HasColumnName("rfolio_risk2do").HasMaxLength(9);
            // Points ProjectCode at Project.ProjectCode rather than at the Project primary key,
            // which makes that column an alternate key in the model. WithMany with no argument
            // means Project has no collection of budgets. Restrict refuses to delete a Project
            // that still has budget rows instead of cascading.
            entity.HasOne(d => d.Project)
                .WithMany()
                .HasForeignKey(d => d.ProjectCode)
                .HasPrincipalKey(p => p.ProjectCode)
                .OnDelete(DeleteBehavior.Restrict);
            // Same pattern for Allocation, matched on its Code column, and a referenced Allocation
            // likewise cannot be deleted.
            entity.HasOne(d => d.Allocation)
                .WithMany()
                .HasForeignKey(d => d.AllocationCode)
                .HasPrincipalKey(a => a.Code)
                .OnDelete(DeleteBehavior.Restrict);
        });
    }
}

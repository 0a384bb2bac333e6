/*
 * Maps claim rows of the "scbase" table to an Entity Framework Core entity and configures that
 * mapping. A row is identified by order number, amendment and reference together, and links to one
 * Order through OrderNumber. The attributes name the columns. ConfigureModelBuilder repeats those
 * names and adds lengths, numeric precision, defaults, read-side trimming and the Order
 * relationship. Fluent configuration takes precedence over attributes, so a column renamed in only
 * one place follows the fluent call.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("scbase")]

public class SubcontractClaimBase
{

    [Column("ord")]
    public required string OrderNumber { get; set; } 

   /// <summary>
   /// Navigation to the owning order, resolved through OrderNumber as configured in
   /// ConfigureModelBuilder. It is virtual so a lazy-loading proxy can override it; a plain query
   /// does not fill it unless the order is included.
   /// </summary>
   public virtual Order Order { get; set; } 


    [Column("amend")]
    public required string Amendment { get; set; } 


    [Column("ref")]
    public required string Reference { get; set; } 


    [Column("des")]
    public string? Description { get; set; } 


    [Column("stage")]
    public string? Stage { get; set; } 


    [Column("contract_amount")]
    public decimal ContractAmount { get; set; } 


    [Column("print_fl")]
    public string? PrintFlag { get; set; } 


    [Column("quantity")]
    public decimal Quantity { get; set; } 


    /// <summary>
    /// Starts as "N" in code as well as in the database default, so new objects send "N"
    /// explicitly. EF Core falls back to the column default only when the value is left null.
    /// </summary>
    [Column("quantity_adj_fl")]
    public string? QuantityAdjFlag { get; set; } = "N";


    [Column("unit_type")]
    public string? UnitType { get; set; } 


    [Column("schedule_item_fl")]
    public string? ScheduleItemFlag { get; set; } 


    [Column("earned_value_fl")]
    public string? EarnedValueFlag { get; set; } 


    [Column("activity_start_date")]
    public DateOnly? ActivityStartDate { get; set; } 


    [Column("activity_finish_date")]
    public DateOnly? ActivityFinishDate { get; set; } 


    [Column("cashflow_curve")]
    public string? CashflowCurve { get; set; } 


    /// <summary>
    /// Held as an int but stored as numeric(3,0), so it keeps whole numbers of at most three
    /// digits, from -999 to 999.
    /// </summary>
    [Column("percent_complete")]
    public int PercentComplete { get; set; } 


    [Column("percent_method_458")]
    public string? PercentMethod458 { get; set; } 


    [Column("rpc_creator")]
    public string? RpcCreator { get; set; } 


    [Column("create_date")]
    public DateOnly? CreateDate { get; set; } 


    [Column("claimed")]
    public decimal Claimed { get; set; } 


    [Column("previous_claimed")]
    public decimal PreviousClaimed { get; set; } 


    [Column("fx_type_223")]
    public string? FxType223 { get; set; } 


    [Column("fx_claimed")]
    public decimal FxClaimed { get; set; } 


    [Column("fx_prev_claimed")]
    public decimal FxPreviousClaimed { get; set; } 


    [Column("fx_contract_amount")]
    public decimal FxContractAmount { get; set; } 


    [Column("risk2do_attached_fl")]
    public string? Risk2doAttachedFlag { get; set; } = "N";


    [Column("rfolio_risk2do")]
    public string? RfolioRisk2do { get; set; } 


    /// <summary>
    /// Registers the table, composite key, column facets and Order relationship on the given
    /// builder. Nothing takes effect unless this is invoked while the model is being built.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<SubcontractClaimBase>(entity =>
        {
            entity.ToTable("scbase");

            // Primary Keys
            entity.HasKey(e => new { e.OrderNumber, e.Amendment, e.Reference });

            entity.Property(e => e.OrderNumber)
                .HasColumnName("ord")
                .HasMaxLength(8);

            entity.Property(e => e.Amendment)
                .HasColumnName("amend")
                .HasMaxLength(2);

            // Values read back have trailing spaces removed, while writes pass through unchanged.
            // A stored "R1   " therefore loads as "R1", and code comparing keys after loading sees
            // the trimmed form.
            entity.Property(e => e.Reference)
                .HasColumnName("ref")
                .HasMaxLength(9)
                .HasConversion(v => v, v => v.TrimEnd());

            // Same read-side trimming as Reference, with a null check because Description is
            // optional.
            entity.Property(e => e.Description)
                .HasColumnName("des")
                .HasMaxLength(40)
                .HasConversion(v => v, v => v != null ? v.TrimEnd() : null);

            entity.Property(e => e.Stage)
                .HasColumnName("stage")
                .HasMaxLength(4);

            entity.Property(e => e.ContractAmount)
                .HasColumnName("contract_amount")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.PrintFlag)
                .HasColumnName("print_fl")
                .HasMaxLength(1);

            // Quantity keeps three decimal places, one more than the home-currency amounts.
            entity.Property(e => e.Quantity)
                .HasColumnName("quantity")
                .HasColumnType("numeric(20,3)");

            entity.Property(e => e.QuantityAdjFlag)
                .HasColumnName("quantity_adj_fl")
                .HasMaxLength(1)
                .HasDefaultValue("N");

            entity.Property(e => e.UnitType)
                .HasColumnName("unit_type")
                .HasMaxLength(2);

            entity.Property(e => e.ScheduleItemFlag)
                .HasColumnName("schedule_item_fl")
                .HasMaxLength(1);

            entity.Property(e => e.EarnedValueFlag)
                .HasColumnName("earned_value_fl")
                .HasMaxLength(1);

            entity.Property(e => e.ActivityStartDate)
                .HasColumnName("activity_start_date")
                .HasColumnType("date");

            entity.Property(e => e.ActivityFinishDate)
                .HasColumnName("activity_finish_date")
                .HasColumnType("date");

            entity.Property(e => e.CashflowCurve)
                .HasColumnName("cashflow_curve")
                .HasMaxLength(2);

            entity.Property(e => e.PercentComplete)
                .HasColumnName("percent_complete")
                .HasColumnType("numeric(3,0)");

            entity.Property(e => e.PercentMethod458)
                .HasColumnName("percent_method_458")
                .HasMaxLength(1);

            entity.Property(e => e.RpcCreator)
                .HasColumnName("rpc_creator")
                .HasMaxLength(6);

            entity.Property(e => e.CreateDate)
                .HasColumnName("create_date")
                .HasColumnType("date");

            entity.Property(e => e.Claimed)
                .HasColumnName("claimed")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.PreviousClaimed)
                .HasColumnName("previous_claimed")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.FxType223)
                .HasColumnName("fx_type_223")
                .HasMaxLength(3);

            // Foreign-currency amounts use three decimal places, whereas ContractAmount, Claimed
            // and PreviousClaimed use two. A value such as 12.345 fits here exactly but needs more
            // scale than those columns keep.
            entity.Property(e => e.FxClaimed)
                .HasColumnName("fx_claimed")
                .HasColumnType("numeric(20,3)");

            entity.Property(e => e.FxPreviousClaimed)
                .HasColumnName("fx_prev_claimed")
                .HasColumnType("numeric(20,3)");

            entity.Property(e => e.FxContractAmount)
                .HasColumnName("fx_contract_amount")
                .HasColumnType("numeric(20,3)");

            // Same pairing of code initializer and database default as QuantityAdjFlag.
            entity.Property(e => e.Risk2doAttachedFlag)
                .HasColumnName("risk2do_attached_fl")
                .HasMaxLength(1)
                .HasDefaultValue("N");

            entity.Property(e => e.RfolioRisk2do)
                .HasColumnName("rfolio_risk2do")
                .HasMaxLength(9);

            // Many claim rows point at one Order, and Order exposes no collection back to them.
            // The join targets Order.OrderNumber explicitly as the principal key, so EF Core
            // treats that property as a key of Order and it must be unique. NoAction means EF Core
            // neither cascades nor nulls out claims when an order is deleted, leaving such deletes
            // to the database constraint.
            entity.HasOne(d => d.Order) 
                .WithMany() 
                .HasForeignKey(d => d.OrderNumber) 
                .HasPrincipalKey(ord => ord.OrderNumber)
                .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.NoAction);
       });
    }
}

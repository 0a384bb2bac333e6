namespace MiriLor.DatabaseORM.Objects.Contract;

using Microsoft.EntityFrameworkCore;
using MiriLor.DatabaseORM.Objects.Contract;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

/// <summary>
/// Represents the aggregate header for a reimbursement claim.
/// </summary>
[Table("reimb")]
public class Reimbursement
{
    /// <summary>
    /// Gets or sets the unique identifier for the reimbursement claim.
    /// </summary>
    [Key]
    [Column("reimb_claim")]
    public int ReimbursementClaim { get; set; }

    /// <summary>
    /// Gets or sets the employee number of the claimant (6 characters).
    /// </summary>
    [Column("rpc")]
    public string? Rpc { get; set; }

    /// <summary>
    /// Gets or sets the current processing status.
    /// </summary>
    [Column("status_330")]
    public string? Status330 { get; set; }

    /// <summary>
    /// Gets or sets the claim registration or transaction date.
    /// </summary>
    [Column("reimb_date")]
    public DateTime? ReimbursementDate { get; set; }

    /// <summary>
    /// Gets or sets the payment method.
    /// </summary>
    [Column("pay_method")]
    public string? PaymentMethod { get; set; }

    /// <summary>
    /// Gets or sets the employee number of the next approver (6 characters).
    /// </summary>
    [Column("next_approver_rpc")]
    public string? NextApproverRpc { get; set; }

    /// <summary>
    /// Gets or sets the total claim amount.
    /// </summary>
    [Column("amount_claim")]
    public decimal? AmountClaim { get; set; }

    /// <summary>
    /// Gets or sets the total approved amount.
    /// </summary>
    [Column("amount_app")]
    public decimal? AmountApproved { get; set; }

    /// <summary>
    /// Gets or sets the accounts payable folio related to the claim.
    /// </summary>
    [Column("ffolio_accpay")]
    public string? FfolioAccpay { get; set; }

    /// <summary>
    /// Gets or sets the approval flag for the claim.
    /// </summary>
    [Column("approve_all_rpc")]
    public string? ApproveAllRpc { get; set; }

    /// <summary>
    /// Configures the entity schema and property mappings for the database context.
    /// </summary>
    /// <param name="modelBuilder">The builder used to construct the model for the database context.</param>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // The fluent mapping restates the attribute settings and adds the lengths, column types
        // and database defaults.
        _ = modelBuilder.Entity<Reimbursement>(entity =>
        {
            // Primary Key Configuration
            _ = entity.HasKey(e => e.ReimbursementClaim);
            // The key is generated on insert, so new claims leave it at 0 and read the assigned
            // value back after saving.
            _ = entity.Property(e => e.ReimbursementClaim)
                .HasColumnName("reimb_claim")
                .ValueGeneratedOnAdd();

            // String Column Configurations
            _ = entity.Property(e => e.Rpc)
                .HasColumnName("rpc")
                .HasMaxLength(6);

            // Status is a single character; the line items use the same one-character status
            // column.
            _ = entity.Property(e => e.Status330)
                .HasColumnName("status_330")
                .HasMaxLength(1);

            // Stored as a date with no time part. Non-UTC values keep their own calendar date and
            // are marked UTC before saving; values read back are marked UTC at midnight.
            _ = entity.Property(e => e.ReimbursementDate)
                .HasColumnName("reimb_date")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value.Date, DateTimeKind.Utc)) : null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null)
                .HasColumnType("date");

            // Payment method is held as a single-character code.
            _ = entity.Property(e => e.PaymentMethod)
                .HasColumnName("pay_method")
                .HasMaxLength(1);

            _ = entity.Property(e => e.NextApproverRpc)
                .HasColumnName("next_approver_rpc")
                .HasMaxLength(6);

            // Numeric Column Precision Configurations
            _ = entity.Property(e => e.AmountClaim)
                .HasColumnName("amount_claim")
                .HasColumnType("numeric(10,2)");

            // numeric(10,2) holds at most 99,999,999.99; line amounts use numeric(20,2), so a sum
            // of lines can exceed what the header can store.
            _ = entity.Property(e => e.AmountApproved)
                .HasColumnName("amount_app")
                .HasColumnType("numeric(10,2)");

            // The default is set in SQL as a single space, not null; it applies only when EF
            // leaves the column out of the INSERT.
            _ = entity.Property(e => e.FfolioAccpay)
                .HasColumnName("ffolio_accpay")
                .HasMaxLength(9)
                .HasDefaultValueSql("' ' ");

            // Six characters, matching the employee number columns, and defaults in the database
            // to a single space.
            _ = entity.Property(e => e.ApproveAllRpc)
                .HasColumnName("approve_all_rpc")
                .HasMaxLength(6)
                .HasDefaultValueSql("' ' ");
        });
    }
}

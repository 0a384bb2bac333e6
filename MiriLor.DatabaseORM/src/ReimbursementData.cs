namespace MiriLor.DatabaseORM.Objects.Contract;

using Microsoft.EntityFrameworkCore;
using MiriLor.DatabaseORM.Objects.Contract;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

/// <summary>
/// Represents the detailed line items or split distributions within a reimbursement claim.
/// </summary>
[Table("reimbdata")]
public class ReimbursementData
{
    /// <summary>
    /// Gets or sets the unique identifier referring to the parent reimbursement header.
    /// </summary>
    [Key]
    [Column("reimb_claim")]
    public decimal ReimbursementClaim { get; set; }

    /// <summary>
    /// Gets or sets the record sequence within the specific claim.
    /// </summary>
    [Key]
    [Column("seq")]
    public string Sequence { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the specific project code (7 characters).
    /// </summary>
    [Column("proj")]
    public string? ProjectCode { get; set; }

    /// <summary>
    /// Gets or sets the 4-character ID related to project allocation.
    /// </summary>
    [Column("alloc")]
    public string? AllocationId { get; set; }

    /// <summary>
    /// Gets or sets the company or organization ID (6 characters).
    /// </summary>
    [Column("org")]
    public string? OrgId { get; set; }

    /// <summary>
    /// Gets or sets the expense account code for the specific line item.
    /// </summary>
    [Column("expense_285")]
    public string? Expense285 { get; set; }

    /// <summary>
    /// Gets or sets the employee number of the specific approver (6 characters).
    /// </summary>
    [Column("approver_rpc")]
    public string? ApproverRpc { get; set; }

    /// <summary>
    /// Gets or sets the claimed amount for the specific line.
    /// </summary>
    [Column("amt")]
    public decimal? Amount { get; set; }

    /// <summary>
    /// Gets or sets the VAT code related to the entry (VAT Code 319).
    /// </summary>
    [Column("ap_vat_319")]
    public string? ApVat319 { get; set; }

    /// <summary>
    /// Gets or sets the VAT amount.
    /// </summary>
    [Column("vat")]
    public decimal? Vat { get; set; }

    /// <summary>
    /// Gets or sets the line item approved amount.
    /// </summary>
    [Column("amt_app")]
    public decimal? AmountApproved { get; set; }

    /// <summary>
    /// Gets or sets the line item processing status.
    /// </summary>
    [Column("status_330")]
    public string? Status330 { get; set; }

    /// <summary>
    /// Gets or sets the descriptive note text for the specific line item (40 characters).
    /// </summary>
    [Column("note_310_t")]
    public string? Note310T { get; set; }

    /// <summary>
    /// Gets or sets the Note Folio identifier linked to the line item.
    /// </summary>
    [Column("nfolio_note_310")]
    public string? NfolioNote310 { get; set; }

    /// <summary>
    /// Gets or sets the invoice text or reference number.
    /// </summary>
    [Column("inv")]
    public string? Invoice { get; set; }

    /// <summary>
    /// Gets or sets the digital folio identifier of the line item.
    /// </summary>
    [Column("yfolio_digital")]
    public string? YfolioDigital { get; set; }

    /// <summary>
    /// Configures the entity schema and property mappings for the database context.
    /// </summary>
    /// <param name="modelBuilder">The builder used to construct the model for the database context.</param>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // Lines link to a header only through the shared claim number; no relationship or foreign
        // key is configured here.
        _ = modelBuilder.Entity<ReimbursementData>(entity =>
        {
            // The composite key means a claim's lines differ only by Sequence; the [Key]
            // attributes alone cannot set a composite key, so this call does it.
            _ = entity.HasKey(e => new { e.ReimbursementClaim, e.Sequence });

            // Stored as numeric(9,0) with a decimal property, whereas the header's claim number is
            // an int, so joins go through a type conversion.
            _ = entity.Property(e => e.ReimbursementClaim)
                .HasColumnName("reimb_claim")
                .HasColumnType("numeric(9,0)")
                .IsRequired();

            // Sequence is a single required character, so one claim can hold only as many lines as
            // there are distinct one-character values.
            _ = entity.Property(e => e.Sequence)
                .HasColumnName("seq")
                .HasMaxLength(1)
                .IsRequired();

            // Project code is limited to 7 characters and allocation to 4.
            _ = entity.Property(e => e.ProjectCode)
                .HasColumnName("proj")
                .HasMaxLength(7);

            _ = entity.Property(e => e.AllocationId)
                .HasColumnName("alloc")
                .HasMaxLength(4);

            // Organization id, expense account and approver number all share a 6-character limit.
            _ = entity.Property(e => e.OrgId)
                .HasColumnName("org")
                .HasMaxLength(6);

            _ = entity.Property(e => e.Expense285)
                .HasColumnName("expense_285")
                .HasMaxLength(6);

            _ = entity.Property(e => e.ApproverRpc)
                .HasColumnName("approver_rpc")
                .HasMaxLength(6);

            // Line amounts use numeric(20,2), wider than the header's numeric(10,2).
            _ = entity.Property(e => e.Amount)
                .HasColumnName("amt")
                .HasColumnType("numeric(20,2)");

            // Three-character VAT code, the same width as the start and end bounds in
            // region_rules.
            _ = entity.Property(e => e.ApVat319)
                .HasColumnName("ap_vat_319")
                .HasMaxLength(3);

            // VAT is stored as its own amount with two decimals; nothing in this mapping ties it
            // to Amount.
            _ = entity.Property(e => e.Vat)
                .HasColumnName("vat")
                .HasColumnType("numeric(20,2)");

            _ = entity.Property(e => e.AmountApproved)
                .HasColumnName("amt_app")
                .HasColumnType("numeric(20,2)");

            // Line status is one character, like the header status.
            _ = entity.Property(e => e.Status330)
                .HasColumnName("status_330")
                .HasMaxLength(1);

            // Note text is capped at 40 characters; longer input fails on save rather than being
            // truncated by EF.
            _ = entity.Property(e => e.Note310T)
                .HasColumnName("note_310_t")
                .HasMaxLength(40);

            // Folio identifiers are 9 characters wide, the same as the header's accounts payable
            // folio.
            _ = entity.Property(e => e.NfolioNote310)
                .HasColumnName("nfolio_note_310")
                .HasMaxLength(9);

            // Invoice references allow up to 13 characters.
            _ = entity.Property(e => e.Invoice)
                .HasColumnName("inv")
                .HasMaxLength(13);

            // Digital folio is 9 characters wide, like the note folio.
            _ = entity.Property(e => e.YfolioDigital)
                .HasColumnName("yfolio_digital")
                .HasMaxLength(9);
        });
    }
}

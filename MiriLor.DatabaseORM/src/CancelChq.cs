using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row in the cancelchq table for one cancelled cheque. Its key is the cheque number, cheque date,
/// org and payable folio together, so the same cheque number can appear under another date, org or
/// folio.
/// </summary>
[Table("cancelchq")]
public class CancelChq
{
    /// <summary>
    /// chqno: character(8) NOT NULL
    /// </summary>
    [Column("chqno")]
    public required string ChequeNumber { get; set; }

    /// <summary>
    /// chqdate: date NOT NULL
    /// </summary>
    [Column("chqdate")]
    public required DateTime ChequeDate { get; set; }

    /// <summary>
    /// org: character(6) NOT NULL
    /// </summary>
    [Column("org")]
    public required string OrgId { get; set; }

    /// <summary>
    /// ffolio_accpay: character(9) NOT NULL
    /// </summary>
    [Column("ffolio_accpay")]
    public required string FolioAccpay { get; set; }

    /// <summary>
    /// ord: character(8) NULL
    /// </summary>
    [Column("ord")]
    public string? OrderNumber { get; set; }

    /// <summary>
    /// invdate: date NULL
    /// </summary>
    [Column("invdate")]
    public DateTime? InvoiceDate { get; set; }

    /// <summary>
    /// duedate: date NULL
    /// </summary>
    [Column("duedate")]
    public DateTime? DueDate { get; set; }

    /// <summary>
    /// invamt: numeric(20,2) NOT NULL
    /// </summary>
    [Column("invamt")]
    public decimal InvoiceAmount { get; set; }

    /// <summary>
    /// dscamt: numeric(20,2) NOT NULL
    /// </summary>
    [Column("dscamt")]
    public decimal DiscountAmount { get; set; }

    /// <summary>
    /// rtnamt: numeric(20,2) NOT NULL
    /// </summary>
    [Column("rtnamt")]
    public decimal RetentionAmount { get; set; }

    /// <summary>
    /// wthtax: numeric(20,2) NOT NULL
    /// </summary>
    [Column("wthtax")]
    public decimal WithholdingTax { get; set; }

    /// <summary>
    /// ppsamt: numeric(20,2) NOT NULL
    /// </summary>
    [Column("ppsamt")]
    public decimal PpsAmount { get; set; }

    /// <summary>
    /// lsvamt: numeric(20,2) NOT NULL
    /// </summary>
    [Column("lsvamt")]
    public decimal LsvAmount { get; set; }

    /// <summary>
    /// oncosts: numeric(20,2) NOT NULL
    /// </summary>
    [Column("oncosts")]
    public decimal Oncosts { get; set; }

    /// <summary>
    /// vat: numeric(20,2) NOT NULL
    /// </summary>
    [Column("vat")]
    public decimal Vat { get; set; }

    /// <summary>
    /// vat_input: numeric(20,2) NOT NULL
    /// </summary>
    [Column("vat_input")]
    public decimal VatInput { get; set; }

    /// <summary>
    /// ap_vat_319: character(3) NULL
    /// </summary>
    [Column("ap_vat_319")]
    public string? ApVat319 { get; set; }

    /// <summary>
    /// proj: character(7) NULL
    /// </summary>
    [Column("proj")]
    public string? ProjectCode { get; set; }

    /// <summary>
    /// alloc: character(4) NULL
    /// </summary>
    [Column("alloc")]
    public string? AllocationCode { get; set; }

    /// <summary>
    /// bas_applyto: character(6) NULL
    /// </summary>
    [Column("bas_applyto")]
    public string? BasApplyTo { get; set; }

    /// <summary>
    /// company: character(1) NULL
    /// </summary>
    [Column("company")]
    public string? CompanyId { get; set; }

    /// <summary>
    /// rpc_canceller: character(6) NULL
    /// </summary>
    [Column("rpc_canceller")]
    public string? RpcCanceller { get; set; }

    /// <summary>
    /// cancel_date: date NULL
    /// </summary>
    [Column("cancel_date")]
    public DateTime? CancelDate { get; set; }

    /// <summary>
    /// Registers the mapping with EF Core. It must be called from the context's model building. The
    /// fluent settings here repeat the attributes and win over them if the two ever disagree.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<CancelChq>(entity =>
        {
            entity.ToTable("cancelchq");

            // Composite key. The order of the four members sets the key column order EF uses, and
            // all four must be set before the entity is tracked. Changing any of them means
            // deleting the row and inserting a new one, not updating it.
            entity.HasKey(e => new
            {
                e.ChequeNumber,
                e.ChequeDate,
                e.OrgId,
                e.FolioAccpay
            });

            // The max length of 8 matches character(8). PostgreSQL pads shorter values with
            // blanks, so a stored value may come back with trailing spaces.
            entity.Property(e => e.ChequeNumber)
                  .HasColumnName("chqno")
                  .HasMaxLength(8);

            // The stored value is a calendar date. On write, a Local or Unspecified value is only
            // relabelled as UTC, without shifting its clock, so the stored day is the day given.
            // On read, the kind is only relabelled as UTC and the value is not shifted, so the
            // date round-trips whatever kind callers pass.
            entity.Property(e => e.ChequeDate)
                  .HasColumnName("chqdate")
                  .HasColumnType("date")
                  .HasConversion<DateTime>(
                      v => v.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v, DateTimeKind.Utc),
                      v => DateTime.SpecifyKind(v, DateTimeKind.Utc));

            entity.Property(e => e.OrgId)
                  .HasColumnName("org")
                  .HasMaxLength(6);

            entity.Property(e => e.FolioAccpay)
                  .HasColumnName("ffolio_accpay")
                  .HasMaxLength(9);

            entity.Property(e => e.OrderNumber)
                  .HasColumnName("ord")
                  .HasMaxLength(8);

            // Same UTC rule as the cheque date. Null passes through in both directions, so a
            // missing invoice date stays null and is not turned into a default date.
            entity.Property(e => e.InvoiceDate)
                  .HasColumnName("invdate")
                  .HasColumnType("date")
                  .HasConversion<DateTime?>(
                      v => v.HasValue
                          ? (DateTimeKind.Utc == v.Value.Kind
                              ? v.Value
                              : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc))
                          : null,
                      v => v.HasValue
                          ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)
                          : null);

            // Same nullable UTC marking as the invoice date. It keeps due dates consistent with
            // the other date columns when they are compared.
            entity.Property(e => e.DueDate)
                  .HasColumnName("duedate")
                  .HasColumnType("date")
                  .HasConversion<DateTime?>(
                      v => v.HasValue
                          ? (DateTimeKind.Utc == v.Value.Kind
                              ? v.Value
                              : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc))
                          : null,
                      v => v.HasValue
                          ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)
                          : null);

            // Every money column is numeric(20,2), so values are rounded to two decimal places on
            // save. For example, 10.005 is stored as 10.01 under PostgreSQL rounding.
            entity.Property(e => e.InvoiceAmount)
                  .HasColumnName("invamt")
                  .HasColumnType("numeric(20,2)");

            entity.Property(e => e.DiscountAmount)
                  .HasColumnName("dscamt")
                  .HasColumnType("numeric(20,2)");

            entity.Property(e => e.RetentionAmount)
                  .HasColumnName("rtnamt")
                  .HasColumnType("numeric(20,2)");

            entity.Property(e => e.WithholdingTax)
                  .HasColumnName("wthtax")
                  .HasColumnType("numeric(20,2)");

            entity.Property(e => e.PpsAmount)
                  .HasColumnName("ppsamt")
                  .HasColumnType("numeric(20,2)");

            entity.Property(e => e.LsvAmount)
                  .HasColumnName("lsvamt")
                  .HasColumnType("numeric(20,2)");

            entity.Property(e => e.Oncosts)
                  .HasColumnName("oncosts")
                  .HasColumnType("numeric(20,2)");

            entity.Property(e => e.Vat)
                  .HasColumnName("vat")
                  .HasColumnType("numeric(20,2)");

            entity.Property(e => e.VatInput)
                  .HasColumnName("vat_input")
                  .HasColumnType("numeric(20,2)");

            entity.Property(e => e.ApVat319)
                  .HasColumnName("ap_vat_319")
                  .HasMaxLength(3);

            entity.Property(e => e.ProjectCode)
                  .HasColumnName("proj")
                  .HasMaxLength(7);

            entity.Property(e => e.AllocationCode)
                  .HasColumnName("alloc")
                  .HasMaxLength(4);

            entity.Property(e => e.BasApplyTo)
                  .HasColumnName("bas_applyto")
                  .HasMaxLength(6);

            // Limited to a single character, matching character(1).
            entity.Property(e => e.CompanyId)
                  .HasColumnName("company")
                  .HasMaxLength(1);

            entity.Property(e => e.RpcCanceller)
                  .HasColumnName("rpc_canceller")
                  .HasMaxLength(6);

            // The same nullable UTC marking is applied to the cancel date. A null here stays
            // null; the shown code does not tie its presence to the canceller column.
            entity.Property(e => e.CancelDate)
                  .HasColumnName("cancel_date")
                  .HasColumnType("date")
                  .HasConversion<DateTime?>(
                      v => v.HasValue
                          ? (DateTimeKind.Utc == v.Value.Kind
                              ? v.Value
                              : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc))
                          : null,
                      v => v.HasValue
                          ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)
                          : null);
        });
    }
}

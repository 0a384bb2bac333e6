/*
 * Maps one row of the apcreditreq table to an Entity Framework Core entity and sets up that
 * mapping in code. The attributes on the class and properties name the table and columns.
 * ConfigureModelBuilder repeats those names and adds what the attributes do not carry here: the
 * composite key, string lengths, numeric and date column types, UTC conversions for the audit
 * timestamps and the link to Order. These settings take effect only when a caller passes the
 * context's ModelBuilder to ConfigureModelBuilder, and the entity holds no logic of its own.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("apcreditreq")]
public class ApCreditReq
{
    /// <summary>
    /// Part of the composite primary key with CreditSequence. The fluent setup limits it to one
    /// character, and because it is required, an object initializer that leaves it out does not
    /// compile.
    /// </summary>
    [Column("company")]
    public required string CompanyId { get; set; }

    /// <summary>
    /// Stored as numeric(8,0), so it holds whole numbers of up to eight digits. Because it
    /// identifies the row only together with CompanyId, the same sequence can repeat under
    /// different companies.
    /// </summary>
    [Column("creditseq")]
    public required decimal CreditSequence { get; set; }

    /// <summary>
    /// Foreign key to Order, matched against Order.OrderNumber rather than Order's primary key, and
    /// at most eight characters long.
    /// </summary>
    [Column("ord")]
    public required string OrderNumber { get; set; }

    /// <summary>
    /// Navigation resolved from OrderNumber. The null! only silences nullable warnings, so this
    /// stays null at run time unless EF loads the Order, for example through Include.
    /// </summary>
    public virtual Order Order { get; set; } = null!;

    [Column("paperwork_inv")]
    public string? PaperworkInvoice { get; set; }

    [Column("invdate")]
    public DateTime? InvoiceDate { get; set; }

    /// <summary>
    /// Kept to two decimal places by numeric(20,2). As a non-nullable decimal it reads 0 rather
    /// than null when code never sets it.
    /// </summary>
    [Column("credit_adj_value")]
    public decimal CreditAdjustmentValue { get; set; }

    [Column("nfolio_note_305")]
    public string? FolioNote305 { get; set; }

    [Column("note_305_t")]
    public string? Note305Text { get; set; }

    [Column("fx_type_223")]
    public string? FxType223 { get; set; }

    /// <summary>
    /// Unlike the other amounts, this one is stored with three decimal places (numeric(20,3)), so a
    /// value such as 12.345 keeps its last digit.
    /// </summary>
    [Column("fx_credit_adj_value")]
    public decimal FxCreditAdjustmentValue { get; set; }

    [Column("ap_vat_319")]
    public string? ApVat319 { get; set; }

    [Column("vat")]
    public decimal Vat { get; set; }

    [Column("vat_input")]
    public decimal VatInput { get; set; }

    [Column("proj")]
    public string? ProjectCode { get; set; }

    [Column("alloc")]
    public string? AllocationCode { get; set; }

    [Column("org")]
    public string? OrgId { get; set; }

    [Column("reason_317")]
    public string? Reason317 { get; set; }

    [Column("status_289")]
    public string? Status289 { get; set; }

    [Column("rpc_cancel")]
    public string? RpcCancel { get; set; }

    [Column("cancel_date")]
    public DateTime? CancelDate { get; set; }

    [Column("wfolio_opendoc")]
    public string? FolioOpendoc { get; set; }

    [Column("ffolio_accpay")]
    public string? FolioAccpay { get; set; }

    [Column("ufolio_incoming")]
    public string? FolioIncoming { get; set; }

    [Column("keep_201")]
    public string? Keep201 { get; set; }

    [Column("rpc_creator")]
    public string? RpcCreator { get; set; }

    [Column("rpc_mod")]
    public string? RpcModifier { get; set; }

    /// <summary>
    /// Each audit timestamp has a companion string column of up to 40 characters. Nothing in the
    /// mapping fills or checks one from the other.
    /// </summary>
    [Column("auto_i_create_date")]
    public DateTime? AutoICreateDate { get; set; }

    [Column("auto_i_create_date_tz")]
    public string? AutoICreateDateTz { get; set; }

    [Column("auto_u_mod_date")]
    public DateTime? AutoUModificationDate { get; set; }

    [Column("auto_u_mod_date_tz")]
    public string? AutoUModificationDateTz { get; set; }

    // Credit note fields
    [Column("cr_note_number")]
    public string? CreditNoteNumber { get; set; }

    [Column("cr_issued_date")]
    public DateTime? CreditIssuedDate { get; set; }

    [Column("cr_received_date")]
    public DateTime? CreditReceivedDate { get; set; }

    [Column("cr_approved_gross")]
    public decimal CrApprovedGross { get; set; }

    [Column("cr_approved_gst")]
    public decimal CrApprovedGst { get; set; }

    #region Model Configuration
    /// <summary>
    /// Where a fluent setting here and an attribute above disagree, EF Core uses the fluent one, so
    /// renaming a column only in the attribute has no effect on the model.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<ApCreditReq>(entity =>
        {
            entity.ToTable("apcreditreq");
            // Two rows with the same company and sequence cannot both be saved. Because
            // OrderNumber is not part of the key, many credit requests can point at one order.
            entity.HasKey(e => new { e.CompanyId, e.CreditSequence });

            entity.Property(e => e.CompanyId)
                .HasColumnName("company")
                .HasMaxLength(1);

            entity.Property(e => e.CreditSequence)
                .HasColumnName("creditseq")
                .HasColumnType("numeric(8,0)");

            entity.Property(e => e.OrderNumber)
                .HasColumnName("ord")
                .HasMaxLength(8);

            entity.Property(e => e.PaperworkInvoice)
                .HasColumnName("paperwork_inv")
                .HasMaxLength(13);

            entity.Property(e => e.InvoiceDate)
                .HasColumnName("invdate")
                .HasColumnType("date");

            entity.Property(e => e.CreditAdjustmentValue)
                .HasColumnName("credit_adj_value")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.FolioNote305)
                .HasColumnName("nfolio_note_305")
                .HasMaxLength(9);

            entity.Property(e => e.Note305Text)
                .HasColumnName("note_305_t")
                .HasMaxLength(40);

            entity.Property(e => e.FxType223)
                .HasColumnName("fx_type_223")
                .HasMaxLength(3);

            entity.Property(e => e.FxCreditAdjustmentValue)
                .HasColumnName("fx_credit_adj_value")
                .HasColumnType("numeric(20,3)");

            entity.Property(e => e.ApVat319)
                .HasColumnName("ap_vat_319")
                .HasMaxLength(3);

            entity.Property(e => e.Vat)
                .HasColumnName("vat")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.VatInput)
                .HasColumnName("vat_input")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.ProjectCode)
                .HasColumnName("proj")
                .HasMaxLength(7);

            entity.Property(e => e.AllocationCode)
                .HasColumnName("alloc")
                .HasMaxLength(4);

            entity.Property(e => e.OrgId)
                .HasColumnName("org")
                .HasMaxLength(6);

            entity.Property(e => e.Reason317)
                .HasColumnName("reason_317")
                .HasMaxLength(2);

            entity.Property(e => e.Status289)
                .HasColumnName("status_289")
                .HasMaxLength(1);

            entity.Property(e => e.RpcCancel)
                .HasColumnName("rpc_cancel")
                .HasMaxLength(6);

            // The calendar date is stored as given, without converting its Kind, so the stored
            // day matches the value's own date. Values read back are marked UTC.
            entity.Property(e => e.CancelDate)
                .HasColumnName("cancel_date")
                .HasColumnType("date")
                .HasConversion(v => v.HasValue ? v.Value.Date : (DateTime?)null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);

            entity.Property(e => e.FolioOpendoc)
                .HasColumnName("wfolio_opendoc")
                .HasMaxLength(9);

            entity.Property(e => e.FolioAccpay)
                .HasColumnName("ffolio_accpay")
                .HasMaxLength(9);

            entity.Property(e => e.FolioIncoming)
                .HasColumnName("ufolio_incoming")
                .HasMaxLength(9);

            entity.Property(e => e.Keep201)
                .HasColumnName("keep_201")
                .HasMaxLength(1);

            entity.Property(e => e.RpcCreator)
                .HasColumnName("rpc_creator")
                .HasMaxLength(6);

            entity.Property(e => e.RpcModifier)
                .HasColumnName("rpc_mod")
                .HasMaxLength(6);

            // On save, a Utc value passes through unchanged, while Local and Unspecified values
            // are both treated as local time and shifted by ToUniversalTime. For example, an
            // Unspecified 10:00 on a machine at UTC+10 is stored as 00:00 UTC. On read, the value
            // is only relabelled as Utc with no shift, so non-null values come back with Kind Utc.
            entity.Property(e => e.AutoICreateDate)
                .HasColumnName("auto_i_create_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : (DateTime?)null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);

            entity.Property(e => e.AutoICreateDateTz)
                .HasColumnName("auto_i_create_date_tz")
                .HasMaxLength(40);

            // Uses the same write and read conversion as the creation timestamp above.
            entity.Property(e => e.AutoUModificationDate)
                .HasColumnName("auto_u_mod_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : (DateTime?)null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);

            entity.Property(e => e.AutoUModificationDateTz)
                .HasColumnName("auto_u_mod_date_tz")
                .HasMaxLength(40);

            entity.Property(e => e.CreditNoteNumber)
                .HasColumnName("cr_note_number")
                .HasMaxLength(20);

            // Plain date column without a converter, so unlike CancelDate, the Kind of values read
            // back is left to the database provider.
            entity.Property(e => e.CreditIssuedDate)
                .HasColumnName("cr_issued_date")
                .HasColumnType("date");

            entity.Property(e => e.CreditReceivedDate)
                .HasColumnName("cr_received_date")
                .HasColumnType("date");

            entity.Property(e => e.CrApprovedGross)
                .HasColumnName("cr_approved_gross")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.CrApprovedGst)
                .HasColumnName("cr_approved_gst")
                .HasColumnType("numeric(20,2)");

            // Allows many credit requests per Order, with no collection on Order to navigate back.
            // EF treats Order.OrderNumber as an alternate key, so it must be unique on Order.
            // NoAction means deleting an Order does not cascade to these rows, and the database
            // decides whether the delete is blocked.
            entity.HasOne<Order>(d => d.Order)
                .WithMany()
                .HasForeignKey(d => d.OrderNumber)
                .HasPrincipalKey(p => p.OrderNumber)
                .OnDelete(DeleteBehavior.NoAction);
        });
    }
    #endregion
}

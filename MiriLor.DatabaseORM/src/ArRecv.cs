/*
 * Maps rows of the arrecv table to an Entity Framework Core entity and supplies that entity's
 * fluent configuration. The attributes on each property name its column, and ConfigureModelBuilder
 * repeats those names while adding the composite key, string lengths, numeric precisions, date
 * converters and the optional link to Order. Where the fluent settings and the attributes both
 * apply, EF Core lets the fluent settings win. The RegularExpression attribute is validation
 * metadata only, so EF Core does not check it when saving.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// One row per receivable record, identified by folio and record type together rather than by folio
/// alone.
/// </summary>
[Table("arrecv")]
public class ArRecv
{
    /// <summary>
    /// First part of the composite key; required, so an instance cannot be built without it, and
    /// limited to 9 characters in the fluent mapping.
    /// </summary>
    [Column("vfolio_arrecv")]
    public required string FolioArrecv { get; set; }

    /// <summary>
    /// Second key part, so one folio can hold up to three rows, for example folio 123 with I, P and
    /// B. The pattern allows exactly one of I, P or B, but only validators that read the attributes
    /// enforce it; the database and EF Core accept other letters.
    /// </summary>
    [Column("rec_type")]
    [StringLength(1)]
    [RegularExpression("^[IPB]$", ErrorMessage = "Reference type must be I (Invoice), P (Paid), or B (Both)")]
    public required string RecordType { get; set; }

    /// <summary>
    /// Fourth column of the composite foreign key to Order; with OrderNumber, ProjectCode and
    /// Allocation it must match one Order row for the navigation to load.
    /// </summary>
    [Column("org")]
    public string? OrgId { get; set; }

    [Column("ord")]
    public string? OrderNumber { get; set; }

    /// <summary>
    /// Filled through the four-column foreign key (ProjectCode, Allocation, OrderNumber, OrgId)
    /// configured at the end of ConfigureModelBuilder; when any of those four is null, EF Core
    /// treats the row as having no Order. The principal side is an alternate key on Order with the
    /// same four columns in the same order.
    /// </summary>
    public virtual Order? Order { get; set; }

    [Column("client_ref")]
    public string? ClientReference { get; set; }

    [Column("nfolio_note_280")]
    public string? FolioNote280 { get; set; }

    [Column("note_280_t")]
    public string? Note280Text { get; set; }

    [Column("nfolio_note_340")]
    public string? FolioNote340 { get; set; }

    [Column("note_340_t")]
    public string? Note340Text { get; set; }

    [Column("wfolio_opendoc")]
    public string? FolioOpendoc { get; set; }

    [Column("sent_group_660")]
    public string? SentGroup660 { get; set; }

    [Column("template_id")]
    public string? TemplateId { get; set; }

    /// <summary>
    /// Mapped to a date column, so any time of day is dropped on save.
    /// </summary>
    [Column("invdate")]
    public DateTime? InvoiceDate { get; set; }

    [Column("duedate")]
    public DateTime? DueDate { get; set; }

    [Column("recdate")]
    public DateTime? ReceiptDate { get; set; }

    /// <summary>
    /// Non-nullable, so a new instance saves 0 unless set; numeric(20,2) allows up to 18 digits
    /// before the point and 2 after.
    /// </summary>
    [Column("invamt")]
    public decimal InvoiceAmount { get; set; }

    [Column("deposit")]
    public decimal Deposit { get; set; }
    
    [Column("freight")]
    public decimal Freight { get; set; }
    
    [Column("invvat")]
    public decimal InvoiceVat { get; set; }
    
    [Column("wthtax")]
    public decimal WithholdingTax { get; set; }
    
    [Column("retention")]
    public decimal Retention { get; set; }
    
    [Column("oncosts")]
    public decimal Oncosts { get; set; }

    /// <summary>
    /// First column of the composite foreign key to Order.
    /// </summary>
    [Column("proj")]
    public string? ProjectCode { get; set; }

    /// <summary>
    /// Second column of the composite foreign key to Order.
    /// </summary>
    [Column("alloc")]
    public string? Allocation { get; set; }

    [Column("reconciled")]
    public string? Reconciled { get; set; }

    [Column("bank_id")]
    public string? BankId { get; set; }

    [Column("bas_period")]
    public string? BasPeriod { get; set; }

    [Column("bas_field")]
    public string? BasField { get; set; }

    [Column("ar_vat_321")]
    public string? ArVat321 { get; set; }

    [Column("company")]
    public string? CompanyId { get; set; }

    [Column("pc")]
    public string? ProfitCentreId { get; set; }

    [Column("rpc_creator")]
    public string? RpcCreator { get; set; }

    [Column("create_date")]
    public DateTime? CreateDate { get; set; }

    [Column("rpc_change")]
    public string? RpcChange { get; set; }

    [Column("change_date")]
    public DateTime? ChangeDate { get; set; }

    [Column("payment_method_323")]
    public string? PaymentMethod323 { get; set; }

    [Column("payment_ref")]
    public string? PaymentReference { get; set; }

    [Column("fx_type_223")]
    public string? FxType223 { get; set; }

    /// <summary>
    /// Foreign-currency amounts use numeric(20,3), so they keep three decimals and up to 17 integer
    /// digits, one more decimal than the local amounts.
    /// </summary>
    [Column("fx_invamt")]
    public decimal FxInvoiceAmount { get; set; }

    [Column("fx_variance")]
    public decimal FxVariance { get; set; }
    
    [Column("recamt")]
    public decimal ReceiptAmount { get; set; }
    
    [Column("recvat")]
    public decimal ReceiveVat { get; set; }

    [Column("fx_recamt")]
    public decimal FxReceiptAmount { get; set; }

    [Column("acc_processing_pt_230")]
    public string? AccountProcessingPoint230 { get; set; }

    /// <summary>
    /// Same 9-character length as FolioArrecv, but no relationship is configured for it here.
    /// </summary>
    [Column("vfolio_arrecv_xref")]
    public string? FolioArrecvXref { get; set; }

    [Column("apply_to_date")]
    public DateTime? ApplyToDate { get; set; }

    [Column("claim_report_fl")]
    public string? ClaimReportFlag { get; set; }

    /// <summary>
    /// Stored as numeric(20,2) like the other local-currency amounts.
    /// </summary>
    [Column("pre_2000_oh_item")]
    public decimal Pre2000OhItem { get; set; }

    /// <summary>
    /// Registers the mapping on the builder it is given; none of it takes effect unless a caller
    /// passes the builder in before the model is built.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<ArRecv>(entity =>
        {
            // Must name the same table as the Table attribute; if the two differed, this call
            // would decide.
            entity.ToTable("arrecv");
            // Key order is FolioArrecv then RecordType; queries by Find must pass values in that
            // order.
            entity.HasKey(e => new { e.FolioArrecv, e.RecordType });

            // These lengths set column sizes for schema generation; EF Core does not trim longer
            // strings, so oversize values reach the database as given.
            entity.Property(e => e.FolioArrecv).HasColumnName("vfolio_arrecv").HasMaxLength(9);
            // Matches StringLength(1) on the property, so a two-letter code fails both here and in
            // validation.
            entity.Property(e => e.RecordType).HasColumnName("rec_type").HasMaxLength(1);
            entity.Property(e => e.OrgId).HasColumnName("org").HasMaxLength(6);
            entity.Property(e => e.OrderNumber).HasColumnName("ord").HasMaxLength(8);
            entity.Property(e => e.ClientReference).HasColumnName("client_ref").HasMaxLength(13);
            entity.Property(e => e.FolioNote280).HasColumnName("nfolio_note_280").HasMaxLength(9);
            entity.Property(e => e.Note280Text).HasColumnName("note_280_t").HasMaxLength(40);
            entity.Property(e => e.FolioNote340).HasColumnName("nfolio_note_340").HasMaxLength(9);
            entity.Property(e => e.Note340Text).HasColumnName("note_340_t").HasMaxLength(40);
            entity.Property(e => e.FolioOpendoc).HasColumnName("wfolio_opendoc").HasMaxLength(9);
            entity.Property(e => e.SentGroup660).HasColumnName("sent_group_660").HasMaxLength(5);
            entity.Property(e => e.TemplateId).HasColumnName("template_id").HasMaxLength(3);

            // Writes stamp a non-UTC value as Utc without shifting it, so the stored day is the
            // calendar day that was given.
            // Reads stamp the value as Utc without shifting it, so the round trip keeps the stored
            // day.
            entity.Property(e => e.InvoiceDate)
                .HasColumnName("invdate")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null)
                .HasColumnType("date");

            // Same converter pair as InvoiceDate: a Local value at 23:30 is marked Utc at 23:30,
            // not shifted by the offset, so the day cannot move.
            entity.Property(e => e.DueDate)
                .HasColumnName("duedate")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null)
                .HasColumnType("date");

            entity.Property(e => e.ReceiptDate)
                .HasColumnName("recdate")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null)
                .HasColumnType("date");

            // Local-currency amounts, each two decimals with 18 integer digits.
            entity.Property(e => e.InvoiceAmount).HasColumnName("invamt").HasColumnType("numeric(20,2)");
            entity.Property(e => e.Deposit).HasColumnName("deposit").HasColumnType("numeric(20,2)");
            entity.Property(e => e.Freight).HasColumnName("freight").HasColumnType("numeric(20,2)");
            entity.Property(e => e.InvoiceVat).HasColumnName("invvat").HasColumnType("numeric(20,2)");
            entity.Property(e => e.WithholdingTax).HasColumnName("wthtax").HasColumnType("numeric(20,2)");
            entity.Property(e => e.Retention).HasColumnName("retention").HasColumnType("numeric(20,2)");
            entity.Property(e => e.Oncosts).HasColumnName("oncosts").HasColumnType("numeric(20,2)");

            entity.Property(e => e.ProjectCode).HasColumnName("proj").HasMaxLength(7);
            entity.Property(e => e.Allocation).HasColumnName("alloc").HasMaxLength(4);
            entity.Property(e => e.Reconciled).HasColumnName("reconciled").HasMaxLength(1);
            entity.Property(e => e.BankId).HasColumnName("bank_id").HasMaxLength(2);
            entity.Property(e => e.BasPeriod).HasColumnName("bas_period").HasMaxLength(8);
            entity.Property(e => e.BasField).HasColumnName("bas_field").HasMaxLength(3);
            entity.Property(e => e.ArVat321).HasColumnName("ar_vat_321").HasMaxLength(3);
            // CompanyId and ProfitCentreId are single characters.
            entity.Property(e => e.CompanyId).HasColumnName("company").HasMaxLength(1);
            entity.Property(e => e.ProfitCentreId).HasColumnName("pc").HasMaxLength(1);
            entity.Property(e => e.RpcCreator).HasColumnName("rpc_creator").HasMaxLength(6);
            // Stored as date, so a value saved at 14:05 reads back as 00:00 of the same day,
            // marked Utc by the read converter.
            entity.Property(e => e.CreateDate)
                .HasColumnName("create_date")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null)
                .HasColumnType("date");
            // Paired with ChangeDate below, as RpcCreator is with CreateDate.
            entity.Property(e => e.RpcChange).HasColumnName("rpc_change").HasMaxLength(6);
            
            // Same date-only conversion as CreateDate; the time of the change is not kept.
            entity.Property(e => e.ChangeDate)
                .HasColumnName("change_date")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null)
                .HasColumnType("date");

            entity.Property(e => e.PaymentMethod323).HasColumnName("payment_method_323").HasMaxLength(3);
            entity.Property(e => e.PaymentReference).HasColumnName("payment_ref").HasMaxLength(20);
            entity.Property(e => e.FxType223).HasColumnName("fx_type_223").HasMaxLength(3);

            // Foreign-currency figures keep three decimals, while ReceiptAmount and ReceiveVat
            // below keep two.
            entity.Property(e => e.FxInvoiceAmount).HasColumnName("fx_invamt").HasColumnType("numeric(20,3)");
            entity.Property(e => e.FxVariance).HasColumnName("fx_variance").HasColumnType("numeric(20,3)");
            entity.Property(e => e.ReceiptAmount).HasColumnName("recamt").HasColumnType("numeric(20,2)");
            entity.Property(e => e.ReceiveVat).HasColumnName("recvat").HasColumnType("numeric(20,2)");
            entity.Property(e => e.FxReceiptAmount).HasColumnName("fx_recamt").HasColumnType("numeric(20,3)");

            // Three-character code column.
            entity.Property(e => e.AccountProcessingPoint230).HasColumnName("acc_processing_pt_230").HasMaxLength(3);
            entity.Property(e => e.FolioArrecvXref).HasColumnName("vfolio_arrecv_xref").HasMaxLength(9);
            // Same converter pair as the other date columns; a null value stays null in both
            // directions.
            entity.Property(e => e.ApplyToDate)
                .HasColumnName("apply_to_date")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null)
                .HasColumnType("date");
            // Single-character flag column.
            entity.Property(e => e.ClaimReportFlag).HasColumnName("claim_report_fl").HasMaxLength(1);
            // After this, the Order relationship uses NoAction on delete, so deleting an Order
            // does not remove or null these rows, and WithMany without a navigation gives Order no
            // collection of them.
            entity.Property(e => e.Pre2000OhItem).HasColumnName("pre_2000_oh_item").HasColumnType("numeric(20,2)");

            // Composite FK Constraint
            entity.HasOne(d => d.Order)
                .WithMany()
                .HasForeignKey(d => new { d.ProjectCode, d.Allocation, d.OrderNumber, d.OrgId })
                .HasPrincipalKey(o => new { o.ProjectCode, o.Allocation, o.OrderNumber, o.OrgId })
                .OnDelete(DeleteBehavior.NoAction);
        });
    }
}

/*
 * Maps the quote table onto the Quote entity for Entity Framework Core. Column names come from the
 * attributes on each property and are set again by the fluent calls in ConfigureModelBuilder.
 * Those calls also define the four-part composite key, the string length limits, the numeric
 * precision and a UTC conversion for the creation timestamp. The model only takes this shape once
 * ConfigureModelBuilder has run against the ModelBuilder used to build the context model.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// A row is identified by project, estimate item, takeoff and subitem together. AllocationCode is
/// required but not part of the key, so several rows may share the same allocation code.
/// </summary>
[Table("quote")]
public class Quote
{
    [Column("proj")]
    public required string ProjectCode { get; set; }

    [Column("est_item")]
    public required string EstimateItem { get; set; }

    [Column("takeoff")]
    public required string Takeoff { get; set; }

    [Column("subitem")]
    public required string Subitem { get; set; }

    [Column("alloc")]
    public required string AllocationCode { get; set; }

    [Column("package")]
    public string? Package { get; set; }

    [Column("stage")]
    public string? Stage { get; set; }

    /// <summary>
    /// Stored as numeric(9,0), so it holds whole numbers of at most nine digits, up to 999999999.
    /// </summary>
    [Column("product_seq")]
    public decimal? ProductSequence { get; set; }

    [Column("universal_product_code")]
    public string? UniversalProductCode { get; set; }

    [Column("object_other")]
    public string? ObjectOther { get; set; }

    [Column("nfolio_note_704")]
    public string? NfolioNote704 { get; set; }

    [Column("note_704_t")]
    public string? Note704T { get; set; }

    [Column("nfolio_note_705")]
    public string? NfolioNote705 { get; set; }

    [Column("note_705_t")]
    public string? Note705T { get; set; }

    [Column("nfolio_note_706")]
    public string? NfolioNote706 { get; set; }

    [Column("note_706_t")]
    public string? Note706T { get; set; }

    [Column("purchase_unit")]
    public string? PurchaseUnit { get; set; }

    /// <summary>
    /// numeric(16,3) allows thirteen digits before the point and three after, for example
    /// 1234567890123.456.
    /// </summary>
    [Column("quantity")]
    public decimal? Quantity { get; set; }

    [Column("rate")]
    public decimal? Rate { get; set; }

    /// <summary>
    /// numeric(20,2) allows eighteen integer digits and two decimals, a wider range than Quantity
    /// or Rate.
    /// </summary>
    [Column("extension")]
    public decimal? Extension { get; set; }

    [Column("rpc_creator")]
    public string? RpcCreator { get; set; }

    [Column("auto_i_create_date")]
    public DateTime? AutoICreateDate { get; set; }

    /// <summary>
    /// Registers Quote on the given builder. Where fluent settings and attributes both apply, the
    /// fluent settings take precedence, and the column names given here match the attributes.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Quote>(entity =>
        {
            entity.HasKey(e => new
            {
                e.ProjectCode,
                e.EstimateItem,
                e.Takeoff,
                e.Subitem
            });

            entity.Property(e => e.ProjectCode).HasColumnName("proj").HasMaxLength(7).IsRequired();
            entity.Property(e => e.EstimateItem).HasColumnName("est_item").HasMaxLength(6).IsRequired();
            entity.Property(e => e.Takeoff).HasColumnName("takeoff").HasMaxLength(5).IsRequired();
            // Subitem has no IsRequired call here, but as a key member it is still non-nullable in
            // the model.
            entity.Property(e => e.Subitem).HasColumnName("subitem").HasMaxLength(2);
            entity.Property(e => e.AllocationCode).HasColumnName("alloc").HasMaxLength(4).IsRequired();

            entity.Property(e => e.Package).HasColumnName("package").HasMaxLength(1);
            entity.Property(e => e.Stage).HasColumnName("stage").HasMaxLength(4);
            entity.Property(e => e.ProductSequence).HasColumnName("product_seq").HasColumnType("numeric(9,0)");
            entity.Property(e => e.UniversalProductCode).HasColumnName("universal_product_code").HasMaxLength(12);
            entity.Property(e => e.ObjectOther).HasColumnName("object_other").HasMaxLength(20);
            entity.Property(e => e.NfolioNote704).HasColumnName("nfolio_note_704").HasMaxLength(9);
            entity.Property(e => e.Note704T).HasColumnName("note_704_t").HasMaxLength(40);
            entity.Property(e => e.NfolioNote705).HasColumnName("nfolio_note_705").HasMaxLength(9);
            entity.Property(e => e.Note705T).HasColumnName("note_705_t").HasMaxLength(40);
            entity.Property(e => e.NfolioNote706).HasColumnName("nfolio_note_706").HasMaxLength(9);
            entity.Property(e => e.Note706T).HasColumnName("note_706_t").HasMaxLength(40);
            entity.Property(e => e.PurchaseUnit).HasColumnName("purchase_unit").HasMaxLength(2);
            entity.Property(e => e.Quantity).HasColumnName("quantity").HasColumnType("numeric(16,3)");
            entity.Property(e => e.Rate).HasColumnName("rate").HasColumnType("numeric(11,3)");
            entity.Property(e => e.Extension).HasColumnName("extension").HasColumnType("numeric(20,2)");
            entity.Property(e => e.RpcCreator).HasColumnName("rpc_creator").HasMaxLength(6);

            // On write, a value whose Kind is not Utc is shifted with ToUniversalTime, which
            // treats Unspecified as local time. For example, 10:00 Local on a UTC+2 machine is
            // stored as 08:00 UTC. On read, the value is only relabelled as Utc without shifting,
            // so loaded entities always carry Utc-kind values. Null passes through unchanged in
            // both directions.
            entity.Property(e => e.AutoICreateDate)
                  .HasColumnName("auto_i_create_date")
                  .HasColumnType("timestamp with time zone")
                  .HasConversion(
                      v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : (DateTime?)null,
                      v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);
        });
    }
}

/*
 * Maps rows of the notes_tpl table to NoteTemplate objects for Entity Framework Core, keyed by the
 * NfolioNote string. Each property has a [Column] attribute, and ConfigureModelBuilder repeats the
 * same table and column names through the fluent API. The fluent calls also add the key, string
 * lengths and numeric column types. The nullable strings become optional columns, while the three
 * decimal properties can never be null and hold 0 when a caller never sets them.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// This table name and the one passed to ToTable must stay equal, and so must every [Column] name
/// and its HasColumnName. Where attribute and fluent configuration disagree, EF Core applies the
/// fluent one.
/// </summary>
[Table("notes_tpl")]
public class NoteTemplate
{
    /// <summary>
    /// The required modifier makes C# object initializers set this key, and its non-nullable type
    /// keeps null out of it.
    /// </summary>
    [Column("nfolio_note")]
    public required string NfolioNote { get; set; }

    /// <summary>
    /// Stored as numeric(3, 0), so only whole numbers from -999 to 999 fit. A fractional decimal
    /// such as 4.5 has no exact place in the column.
    /// </summary>
    [Column("type_699")]
    public decimal Type699 { get; set; }

    [Column("proj")]
    public string? ProjectCode { get; set; }

    [Column("alloc")]
    public string? AllocationCode { get; set; }

    [Column("elem")]
    public string? Element { get; set; }

    [Column("stage")]
    public string? Stage { get; set; }

    [Column("ord")]
    public string? OrderNumber { get; set; }

    [Column("amend")]
    public string? Amend { get; set; }

    [Column("program")]
    public string? Program { get; set; }

    [Column("xref_number")]
    public string? XrefNumber { get; set; }

    [Column("xref_info")]
    public string? XrefInfo { get; set; }

    [Column("who")]
    public string? Who { get; set; }

    [Column("keep_214")]
    public string? Keep214 { get; set; }

    /// <summary>
    /// No HasMaxLength is configured for note_text, so its column type is left to the database
    /// provider's default for strings rather than a fixed length.
    /// </summary>
    [Column("note_text")]
    public string? NoteText { get; set; }

    [Column("use_widget_fl")]
    public string? UseWidgetFlag { get; set; }

    [Column("approval_req_415")]
    public string? ApprovalReq415 { get; set; }

    [Column("creator")]
    public string? Creator { get; set; }

    [Column("creator_status_416")]
    public string? CreatorStatus416 { get; set; }

    [Column("approv_1")]
    public string? Approver1 { get; set; }

    [Column("approv_1_status_416")]
    public string? Approver1Status416 { get; set; }

    [Column("approv_2")]
    public string? Approver2 { get; set; }

    [Column("approv_2_status_416")]
    public string? Approver2Status416 { get; set; }

    [Column("approv_3")]
    public string? Approver3 { get; set; }

    [Column("approv_3_status_416")]
    public string? Approver3Status416 { get; set; }

    [Column("overall_status_416")]
    public string? OverallStatus416 { get; set; }

    [Column("approval_level")]
    public string? ApprovalLevel { get; set; }

    [Column("money_allowed")]
    public string? MoneyAllowed { get; set; }

    /// <summary>
    /// Mapped to numeric(20, 2), which allows up to 18 digits before the point and 2 after. 1234.56
    /// fits exactly, while a C# decimal of 1234.567 has more places than the column keeps.
    /// </summary>
    [Column("value")]
    public decimal Value { get; set; }

    [Column("process_finish_prog")]
    public string? ProcessFinishProg { get; set; }

    [Column("des")]
    public string? Description { get; set; }

    /// <summary>
    /// numeric(5, 0) limits the paragraph count to whole numbers of at most five digits, such as
    /// 99999.
    /// </summary>
    [Column("paragraph_count")]
    public decimal ParagraphCount { get; set; }

    /// <summary>
    /// Registers this entity on the supplied ModelBuilder and takes effect only when run while the
    /// model is being built. Its settings override the attributes above wherever they differ.
    /// </summary>
    public static void ConfigureModelBuilder(Microsoft.EntityFrameworkCore.ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<NoteTemplate>(entity =>
        {
            entity.ToTable("notes_tpl");
            // A single-column key, so within one context EF Core tracks at most one NoteTemplate
            // instance per NfolioNote value.
            entity.HasKey(e => e.NfolioNote);

            // HasMaxLength sizes each string column for schema generation. EF Core does not check
            // lengths on save, so a ten-character folio is sent to the database as it is.
            entity.Property(e => e.NfolioNote).HasColumnName("nfolio_note").HasMaxLength(9);
            entity.Property(e => e.Type699).HasColumnName("type_699").HasColumnType("numeric(3, 0)");
            entity.Property(e => e.ProjectCode).HasColumnName("proj").HasMaxLength(7);
            entity.Property(e => e.AllocationCode).HasColumnName("alloc").HasMaxLength(4);
            entity.Property(e => e.Element).HasColumnName("elem").HasMaxLength(4);
            entity.Property(e => e.Stage).HasColumnName("stage").HasMaxLength(4);
            entity.Property(e => e.OrderNumber).HasColumnName("ord").HasMaxLength(8);
            entity.Property(e => e.Amend).HasColumnName("amend").HasMaxLength(2);
            entity.Property(e => e.Program).HasColumnName("program").HasMaxLength(20);
            entity.Property(e => e.XrefNumber).HasColumnName("xref_number").HasMaxLength(9);
            entity.Property(e => e.XrefInfo).HasColumnName("xref_info").HasMaxLength(20);
            entity.Property(e => e.Who).HasColumnName("who").HasMaxLength(6);
            entity.Property(e => e.Keep214).HasColumnName("keep_214").HasMaxLength(1);
            entity.Property(e => e.NoteText).HasColumnName("note_text");
            entity.Property(e => e.UseWidgetFlag).HasColumnName("use_widget_fl").HasMaxLength(1);
            entity.Property(e => e.ApprovalReq415).HasColumnName("approval_req_415").HasMaxLength(1);
            entity.Property(e => e.Creator).HasColumnName("creator").HasMaxLength(6);
            entity.Property(e => e.CreatorStatus416).HasColumnName("creator_status_416").HasMaxLength(1);
            entity.Property(e => e.Approver1).HasColumnName("approv_1").HasMaxLength(6);
            entity.Property(e => e.Approver1Status416).HasColumnName("approv_1_status_416").HasMaxLength(1);
            entity.Property(e => e.Approver2).HasColumnName("approv_2").HasMaxLength(6);
            entity.Property(e => e.Approver2Status416).HasColumnName("approv_2_status_416").HasMaxLength(1);
            entity.Property(e => e.Approver3).HasColumnName("approv_3").HasMaxLength(6);
            entity.Property(e => e.Approver3Status416).HasColumnName("approv_3_status_416").HasMaxLength(1);
            entity.Property(e => e.OverallStatus416).HasColumnName("overall_status_416").HasMaxLength(1);
            entity.Property(e => e.ApprovalLevel).HasColumnName("approval_level").HasMaxLength(1);
            entity.Property(e => e.MoneyAllowed).HasColumnName("money_allowed").HasMaxLength(1);
            entity.Property(e => e.Value).HasColumnName("value").HasColumnType("numeric(20, 2)");
            entity.Property(e => e.ProcessFinishProg).HasColumnName("process_finish_prog").HasMaxLength(8);
            entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(40);
            entity.Property(e => e.ParagraphCount).HasColumnName("paragraph_count").HasColumnType("numeric(5, 0)");
        });
    }
}

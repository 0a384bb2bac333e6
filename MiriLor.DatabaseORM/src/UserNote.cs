using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    /// <summary>
    /// Represents a user note in the notes_u table.
    /// </summary>
    [Table("notes_u")]
    public class UserNote
    {
        /// <summary>
        /// Gets or sets the folio note identifier.
        /// </summary>
        [Column("nfolio_note")]
        public required string NfolioNote { get; set; }

        /// <summary>
        /// Gets or sets the note type.
        /// </summary>
        [Column("type_699")]
        public decimal Type699 { get; set; }

        /// <summary>
        /// Gets or sets the project code.
        /// </summary>
        [Column("proj")]
        public string? ProjectCode { get; set; }

        /// <summary>
        /// Gets or sets the allocation code.
        /// </summary>
        [Column("alloc")]
        public string? AllocationCode { get; set; }

        /// <summary>
        /// Gets or sets the element code.
        /// </summary>
        [Column("elem")]
        public string? Element { get; set; }

        /// <summary>
        /// Gets or sets the stage indicator.
        /// </summary>
        [Column("stage")]
        public string? Stage { get; set; }

        /// <summary>
        /// Gets or sets the order number.
        /// </summary>
        [Column("ord")]
        public string? OrderNumber { get; set; }

        /// <summary>
        /// Gets or sets the amendment indicator.
        /// </summary>
        [Column("amend")]
        public string? Amendment { get; set; }

        /// <summary>
        /// Gets or sets the program identifier.
        /// </summary>
        [Column("program")]
        public string? Program { get; set; }

        /// <summary>
        /// Gets or sets the XRef number reference.
        /// </summary>
        [Column("xref_number")]
        public string? XrefNumber { get; set; }

        /// <summary>
        /// Gets or sets the XRef information.
        /// </summary>
        [Column("xref_info")]
        public string? XrefInfo { get; set; }

        /// <summary>
        /// Gets or sets the person identifier.
        /// </summary>
        [Column("who")]
        public string? Who { get; set; }

        /// <summary>
        /// Gets or sets the keep 214 flag.
        /// </summary>
        [Column("keep_214")]
        public string? Keep214 { get; set; }

        /// <summary>
        /// Gets or sets the note text.
        /// </summary>
        [Column("note_text")]
        public string? NoteText { get; set; }

        /// <summary>
        /// Gets or sets the use widget flag.
        /// </summary>
        [Column("use_widget_fl")]
        public string? UseWidgetFlag { get; set; }

        /// <summary>
        /// Gets or sets the approval required 415 flag.
        /// </summary>
        [Column("approval_req_415")]
        public string? ApprovalReq415 { get; set; }

        /// <summary>
        /// Gets or sets the creator.
        /// </summary>
        [Column("creator")]
        public string? Creator { get; set; }

        /// <summary>
        /// Gets or sets the creator status 416 flag.
        /// </summary>
        [Column("creator_status_416")]
        public string? CreatorStatus416 { get; set; }

        /// <summary>
        /// Gets or sets the approver 1.
        /// </summary>
        [Column("approv_1")]
        public string? Approver1 { get; set; }

        /// <summary>
        /// Gets or sets the approver 1 status 416 flag.
        /// </summary>
        [Column("approv_1_status_416")]
        public string? Approver1Status416 { get; set; }

        /// <summary>
        /// Gets or sets the approver 2.
        /// </summary>
        [Column("approv_2")]
        public string? Approver2 { get; set; }

        /// <summary>
        /// Gets or sets the approver 2 status 416 flag.
        /// </summary>
        [Column("approv_2_status_416")]
        public string? Approver2Status416 { get; set; }

        /// <summary>
        /// Gets or sets the approver 3.
        /// </summary>
        [Column("approv_3")]
        public string? Approver3 { get; set; }

        /// <summary>
        /// Gets or sets the approver 3 status 416 flag.
        /// </summary>
        [Column("approv_3_status_416")]
        public string? Approver3Status416 { get; set; }

        /// <summary>
        /// Gets or sets the overall status 416 flag.
        /// </summary>
        [Column("overall_status_416")]
        public string? OverallStatus416 { get; set; }

        /// <summary>
        /// Gets or sets the approval level.
        /// </summary>
        [Column("approval_level")]
        public string? ApprovalLevel { get; set; }

        /// <summary>
        /// Gets or sets the money allowed flag.
        /// </summary>
        [Column("money_allowed")]
        public string? MoneyAllowed { get; set; }

        /// <summary>
        /// Gets or sets the monetary value.
        /// </summary>
        [Column("value")]
        public decimal Value { get; set; }

        /// <summary>
        /// Gets or sets the process finish prog.
        /// </summary>
        [Column("process_finish_prog")]
        public string? ProcessFinishProg { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        [Column("des")]
        public string? Description { get; set; }

        /// <summary>
        /// Gets or sets the paragraph count.
        /// </summary>
        [Column("paragraph_count")]
        public decimal ParagraphCount { get; set; }

        /// <summary>
        /// Configures the entity model builder for EF Core.
        /// </summary>
        /// <param name="modelBuilder">The model builder to configure.</param>
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<UserNote>(entity =>
            {
                entity.ToTable("notes_u");
                // The key is NfolioNote alone, so each folio note has at most one row. Unlike the
                // other two tables, allocation and element are not part of the key and may be
                // null.
                entity.HasKey(e => e.NfolioNote);

                entity.Property(e => e.NfolioNote).HasColumnName("nfolio_note").HasMaxLength(9);
                // Type699 is a non-nullable decimal. A new note with no type set saves as 0. The
                // column keeps up to three integer digits, so 999 is the largest value.
                entity.Property(e => e.Type699).HasColumnName("type_699").HasColumnType("numeric(3, 0)");
                entity.Property(e => e.ProjectCode).HasColumnName("proj").HasMaxLength(7);
                entity.Property(e => e.AllocationCode).HasColumnName("alloc").HasMaxLength(4);
                // Element is four characters here, while the element master key allows three.
                // Joins on this column should allow for the difference.
                entity.Property(e => e.Element).HasColumnName("elem").HasMaxLength(4);
                entity.Property(e => e.Stage).HasColumnName("stage").HasMaxLength(4);
                entity.Property(e => e.OrderNumber).HasColumnName("ord").HasMaxLength(8);
                entity.Property(e => e.Amendment).HasColumnName("amend").HasMaxLength(2);
                entity.Property(e => e.Program).HasColumnName("program").HasMaxLength(20);
                entity.Property(e => e.XrefNumber).HasColumnName("xref_number").HasMaxLength(9);
                entity.Property(e => e.XrefInfo).HasColumnName("xref_info").HasMaxLength(20);
                entity.Property(e => e.Who).HasColumnName("who").HasMaxLength(6);
                entity.Property(e => e.Keep214).HasColumnName("keep_214").HasMaxLength(1);
                // No length is set, so the text column is unbounded. This is the only unlimited
                // string in the table.
                entity.Property(e => e.NoteText).HasColumnName("note_text");
                entity.Property(e => e.UseWidgetFlag).HasColumnName("use_widget_fl").HasMaxLength(1);
                entity.Property(e => e.ApprovalReq415).HasColumnName("approval_req_415").HasMaxLength(1);
                entity.Property(e => e.Creator).HasColumnName("creator").HasMaxLength(6);
                // Each approval participant is a six-character user column followed by a
                // one-character status column. Creator and three approvers use the same pair
                // pattern. Adding a fourth approver means adding both columns.
                entity.Property(e => e.CreatorStatus416).HasColumnName("creator_status_416").HasMaxLength(1);
                entity.Property(e => e.Approver1).HasColumnName("approv_1").HasMaxLength(6);
                entity.Property(e => e.Approver1Status416).HasColumnName("approv_1_status_416").HasMaxLength(1);
                entity.Property(e => e.Approver2).HasColumnName("approv_2").HasMaxLength(6);
                entity.Property(e => e.Approver2Status416).HasColumnName("approv_2_status_416").HasMaxLength(1);
                entity.Property(e => e.Approver3).HasColumnName("approv_3").HasMaxLength(6);
                entity.Property(e => e.Approver3Status416).HasColumnName("approv_3_status_416").HasMaxLength(1);
                // The overall status is stored separately from the per-approver statuses. Nothing
                // in this mapping keeps it in step with them, so code that changes an approver
                // status must update it too.
                entity.Property(e => e.OverallStatus416).HasColumnName("overall_status_416").HasMaxLength(1);
                entity.Property(e => e.ApprovalLevel).HasColumnName("approval_level").HasMaxLength(1);
                entity.Property(e => e.MoneyAllowed).HasColumnName("money_allowed").HasMaxLength(1);
                // Scale 2 keeps two decimal places within twenty digits, leaving eighteen before
                // the point. For example, 1234.567 is stored as 1234.57, because PostgreSQL rounds
                // to the column scale on write. Value is non-nullable, so an unset value saves as
                // 0.00.
                entity.Property(e => e.Value).HasColumnName("value").HasColumnType("numeric(20, 2)");
                entity.Property(e => e.ProcessFinishProg).HasColumnName("process_finish_prog").HasMaxLength(8);
                entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(40);
                // This is a decimal mapped to up to five integer digits. Fractions are rounded by
                // the column, so 12.6 is stored as 13. Values of 100000 and above are rejected.
                entity.Property(e => e.ParagraphCount).HasColumnName("paragraph_count").HasColumnType("numeric(5, 0)");
            });
        }
    }
}

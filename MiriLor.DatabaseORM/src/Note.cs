/*
 * Maps rows of the notes table for Entity Framework Core, one row per NfolioNote key of up to nine
 * characters. Most columns are optional short strings, many limited to one character. Three
 * decimals are non-nullable, so they always hold a value, zero on a new object that never set
 * them. ConfigureModelBuilder repeats each attribute's column name and adds the key, string
 * lengths and numeric precision. Fluent settings win over attributes in EF Core, so keep the two
 * in step.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    [Table("notes")]
    public class Note
    {
        [Column("nfolio_note")]
        public required string NfolioNote { get; set; }

        /// <summary>
        /// Non-nullable, so unlike the string columns this can never be stored as null.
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
        public string? Amendment { get; set; }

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

        [Column("value")]
        public decimal Value { get; set; }

        [Column("process_finish_prog")]
        public string? ProcessFinishProg { get; set; }

        [Column("des")]
        public string? Description { get; set; }

        [Column("paragraph_count")]
        public decimal ParagraphCount { get; set; }

        /// <summary>
        /// Applies the key, lengths and precisions only when called with the model builder; without
        /// the call EF Core sees just the attribute names and finds no key.
        /// </summary>
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Note>(entity =>
            {
                entity.ToTable("notes");
                // A single-column key: NfolioNote alone identifies a note, so saving two notes
                // with the same value conflicts.
                entity.HasKey(e => e.NfolioNote);

                // Nine characters at most, the same limit as XrefNumber.
                entity.Property(e => e.NfolioNote).HasColumnName("nfolio_note").HasMaxLength(9);
                // numeric(3, 0) holds whole numbers from -999 to 999, so a value such as 4.5 keeps
                // no fraction.
                entity.Property(e => e.Type699).HasColumnName("type_699").HasColumnType("numeric(3, 0)");
                entity.Property(e => e.ProjectCode).HasColumnName("proj").HasMaxLength(7);
                entity.Property(e => e.AllocationCode).HasColumnName("alloc").HasMaxLength(4);
                entity.Property(e => e.Element).HasColumnName("elem").HasMaxLength(4);
                entity.Property(e => e.Stage).HasColumnName("stage").HasMaxLength(4);
                entity.Property(e => e.OrderNumber).HasColumnName("ord").HasMaxLength(8);
                entity.Property(e => e.Amendment).HasColumnName("amend").HasMaxLength(2);
                entity.Property(e => e.Program).HasColumnName("program").HasMaxLength(20);
                entity.Property(e => e.XrefNumber).HasColumnName("xref_number").HasMaxLength(9);
                entity.Property(e => e.XrefInfo).HasColumnName("xref_info").HasMaxLength(20);
                entity.Property(e => e.Who).HasColumnName("who").HasMaxLength(6);
                // Length 1 columns like this one and the flags and statuses below hold a single
                // character each.
                entity.Property(e => e.Keep214).HasColumnName("keep_214").HasMaxLength(1);
                // No length is set, so note text gets the provider's default string type with no
                // limit from this model.
                entity.Property(e => e.NoteText).HasColumnName("note_text");
                entity.Property(e => e.UseWidgetFlag).HasColumnName("use_widget_fl").HasMaxLength(1);
                entity.Property(e => e.ApprovalReq415).HasColumnName("approval_req_415").HasMaxLength(1);
                // Creator and the three approvers share length 6, the same as Who.
                entity.Property(e => e.Creator).HasColumnName("creator").HasMaxLength(6);
                // Each person column is followed by its own one-character status column; nothing
                // in this mapping links a person to its status or the statuses to the overall one.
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
                // numeric(20, 2) keeps two decimal places and up to 18 digits before the point, so
                // 1234.5 is stored as 1234.50.
                entity.Property(e => e.Value).HasColumnName("value").HasColumnType("numeric(20, 2)");
                entity.Property(e => e.ProcessFinishProg).HasColumnName("process_finish_prog").HasMaxLength(8);
                entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(40);
                // numeric(5, 0) allows whole counts up to 99999.
                entity.Property(e => e.ParagraphCount).HasColumnName("paragraph_count").HasColumnType("numeric(5, 0)");
            });
        }
    }
}

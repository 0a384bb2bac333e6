/*
 * Maps one row of the notes_tpl_u table to an Entity Framework Core entity keyed by NfolioNote.
 * The column attributes give the names and table, and ConfigureModelBuilder adds the key, string
 * lengths and numeric precisions that the attributes do not carry. Those extra rules reach the
 * model only when ConfigureModelBuilder is called on the model builder a context is building;
 * otherwise Entity Framework falls back to the attributes and its own conventions.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    /// <summary>
    /// The same table name is set again in ConfigureModelBuilder, and when both are present the
    /// fluent setting wins, so a rename must change both places to keep them in step.
    /// </summary>
    [Table("notes_tpl_u")]
    public class UserNoteTemplate
    {
        /// <summary>
        /// The required modifier makes every object initializer set this key, so an instance cannot
        /// be built without it through normal construction.
        /// </summary>
        [Column("nfolio_note")]
        public required string NfolioNote { get; set; }

        /// <summary>
        /// Stored as numeric(3, 0) per the fluent setup, so only whole numbers from -999 to 999 fit
        /// the column.
        /// </summary>
        [Column("type_699")]
        public decimal Type699 { get; set; }

        /// <summary>
        /// The null-forgiving initializer only silences compiler warnings; a newly constructed
        /// instance still holds null here until the property is assigned or the row is loaded.
        /// </summary>
        [Column("proj")]
        public string ProjectCode { get; set; } = null!;

        [Column("alloc")]
        public string AllocationCode { get; set; } = null!;

        [Column("elem")]
        public string Element { get; set; } = null!;

        [Column("stage")]
        public string Stage { get; set; } = null!;

        [Column("ord")]
        public string OrderNumber { get; set; } = null!;

        [Column("amend")]
        public string Amend { get; set; } = null!;

        [Column("program")]
        public string Program { get; set; } = null!;

        [Column("xref_number")]
        public string XrefNumber { get; set; } = null!;

        [Column("xref_info")]
        public string XrefInfo { get; set; } = null!;

        [Column("who")]
        public string Who { get; set; } = null!;

        [Column("keep_214")]
        public string Keep214 { get; set; } = null!;

        [Column("note_text")]
        public string NoteText { get; set; } = null!;

        [Column("use_widget_fl")]
        public string UseWidgetFlag { get; set; } = null!;

        [Column("approval_req_415")]
        public string ApprovalReq415 { get; set; } = null!;

        [Column("creator")]
        public string Creator { get; set; } = null!;

        [Column("creator_status_416")]
        public string CreatorStatus416 { get; set; } = null!;

        [Column("approv_1")]
        public string Approver1 { get; set; } = null!;

        [Column("approv_1_status_416")]
        public string Approver1Status416 { get; set; } = null!;

        [Column("approv_2")]
        public string Approver2 { get; set; } = null!;

        [Column("approv_2_status_416")]
        public string Approver2Status416 { get; set; } = null!;

        [Column("approv_3")]
        public string Approver3 { get; set; } = null!;

        [Column("approv_3_status_416")]
        public string Approver3Status416 { get; set; } = null!;

        [Column("overall_status_416")]
        public string OverallStatus416 { get; set; } = null!;

        [Column("approval_level")]
        public string ApprovalLevel { get; set; } = null!;

        [Column("money_allowed")]
        public string MoneyAllowed { get; set; } = null!;

        /// <summary>
        /// Mapped to numeric(20, 2), which allows up to 18 digits before the point and 2 after.
        /// </summary>
        [Column("value")]
        public decimal Value { get; set; }

        [Column("process_finish_prog")]
        public string ProcessFinishProg { get; set; } = null!;

        [Column("des")]
        public string Description { get; set; } = null!;

        [Column("paragraph_count")]
        public decimal ParagraphCount { get; set; }

        /// <summary>
        /// Takes the model builder of a context and registers this entity's mapping on it; calling
        /// it adds the key and the size and type limits below to the model.
        /// </summary>
        public static void ConfigureModelBuilder(
            ModelBuilder modelBuilder
        )
        {
            modelBuilder.Entity<UserNoteTemplate>(entity =>
            {
                entity.ToTable("notes_tpl_u");
                // Without this call Entity Framework would not find a key, because no property is
                // named Id or carries a key attribute, and the entity could not be tracked.
                entity.HasKey(e => e.NfolioNote);

                // Each column name here repeats its attribute, and the fluent name overrides the
                // attribute if the two ever differ. Lengths such as 9 shape the generated column
                // type and validation, while the attributes carry no length of their own.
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
                // No maximum length is set, so the provider's default unbounded text type is used
                // for the note body.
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
                // Mapped to numeric(5, 0), so this count ranges over whole numbers up to 99999,
                // even though the property type is decimal.
                entity.Property(e => e.ParagraphCount).HasColumnName("paragraph_count").HasColumnType("numeric(5, 0)");

            });
        }
    }
}

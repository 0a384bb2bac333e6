/*
 * Maps rows of the notes_tpl_m table to a plain Entity Framework Core entity whose properties
 * carry their column names as [Column] attributes. ConfigureModelBuilder then names the same
 * columns again through the fluent API. It also adds what the attributes lack: the primary key,
 * string lengths and exact numeric types. That setup applies only when a caller passes its
 * context's ModelBuilder to the method. Where the two disagree, the fluent settings win over the
 * attributes.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    /// <summary>
    /// ToTable in ConfigureModelBuilder names the same table, so both names must be changed
    /// together to keep attribute-only and fluent mappings pointing at one table.
    /// </summary>
    [Table("notes_tpl_m")]
    public class MasterNoteTemplate
    {
        [Column("nfolio_note")] public required string NfolioNote { get; set; }
        /// <summary>
        /// A non-nullable decimal, so EF Core treats the column as required; numeric(3, 0) allows
        /// whole numbers from -999 to 999.
        /// </summary>
        [Column("type_699")] public decimal Type699 { get; set; }
        [Column("proj")] public string ProjectCode { get; set; }
        [Column("alloc")] public string AllocationCode { get; set; }
        [Column("elem")] public string Element { get; set; }
        [Column("stage")] public string Stage { get; set; }
        [Column("ord")] public string OrderNumber { get; set; }
        [Column("amend")] public string Amend { get; set; }
        [Column("program")] public string Program { get; set; }
        [Column("xref_number")] public string XrefNumber { get; set; }
        [Column("xref_info")] public string XrefInfo { get; set; }
        [Column("who")] public string Who { get; set; }
        [Column("keep_214")] public string Keep214 { get; set; }
        /// <summary>
        /// Unlike every other string here, NoteText gets no HasMaxLength call, so the provider's
        /// default unbounded string type is used for its column.
        /// </summary>
        [Column("note_text")] public string NoteText { get; set; }
        [Column("use_widget_fl")] public string UseWidgetFlag { get; set; }
        [Column("approval_req_415")] public string ApprovalReq415 { get; set; }
        [Column("creator")] public string Creator { get; set; }
        [Column("creator_status_416")] public string CreatorStatus416 { get; set; }
        /// <summary>
        /// The three approver slots repeat one pattern: a 6-character user code like Creator and
        /// Who, followed by a 1-character status.
        /// </summary>
        [Column("approv_1")] public string Approver1 { get; set; }
        [Column("approv_1_status_416")] public string Approver1Status416 { get; set; }
        [Column("approv_2")] public string Approver2 { get; set; }
        [Column("approv_2_status_416")] public string Approver2Status416 { get; set; }
        [Column("approv_3")] public string Approver3 { get; set; }
        [Column("approv_3_status_416")] public string Approver3Status416 { get; set; }
        [Column("overall_status_416")] public string OverallStatus416 { get; set; }
        [Column("approval_level")] public string ApprovalLevel { get; set; }
        [Column("money_allowed")] public string MoneyAllowed { get; set; }
        /// <summary>
        /// Stored as numeric(20, 2), giving up to 18 digits before the decimal point and exactly 2
        /// after it.
        /// </summary>
        [Column("value")] public decimal Value { get; set; }
        [Column("process_finish_prog")] public string ProcessFinishProg { get; set; }
        [Column("des")] public string Description { get; set; }
        [Column("paragraph_count")] public decimal ParagraphCount { get; set; }

        /// <summary>
        /// Registers the mapping for this entity on the given ModelBuilder. Every column name here
        /// matches its property's [Column] attribute, so renaming a column means editing both
        /// places.
        /// </summary>
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<MasterNoteTemplate>(entity =>
            {
                entity.ToTable("notes_tpl_m");

                // A single-column key: EF Core identifies and tracks each row by NfolioNote alone,
                // so two entities with the same value cannot be tracked or inserted together.
                entity.HasKey(e => e.NfolioNote);

                // HasMaxLength shapes the column type EF Core generates and expects; it does not
                // shorten values, so longer strings reach the database as they are.
                entity.Property(e => e.NfolioNote)
                      .HasColumnName("nfolio_note")
                      .HasMaxLength(9);

                // HasColumnType sets the exact SQL type rather than letting the provider pick its
                // default decimal precision.
                entity.Property(e => e.Type699)
                      .HasColumnName("type_699")
                      .HasColumnType("numeric(3, 0)");

                entity.Property(e => e.ProjectCode)
                      .HasColumnName("proj")
                      .HasMaxLength(7);

                entity.Property(e => e.AllocationCode)
                      .HasColumnName("alloc")
                      .HasMaxLength(4);

                entity.Property(e => e.Element)
                      .HasColumnName("elem")
                      .HasMaxLength(4);

                entity.Property(e => e.Stage)
                      .HasColumnName("stage")
                      .HasMaxLength(4);

                entity.Property(e => e.OrderNumber)
                      .HasColumnName("ord")
                      .HasMaxLength(8);

                entity.Property(e => e.Amend)
                      .HasColumnName("amend")
                      .HasMaxLength(2);

                entity.Property(e => e.Program)
                      .HasColumnName("program")
                      .HasMaxLength(20);

                entity.Property(e => e.XrefNumber)
                      .HasColumnName("xref_number")
                      .HasMaxLength(9);

                entity.Property(e => e.XrefInfo)
                      .HasColumnName("xref_info")
                      .HasMaxLength(20);

                entity.Property(e => e.Who)
                      .HasColumnName("who")
                      .HasMaxLength(6);

                // This and most of the later columns are limited to one character, which holds
                // single-letter flags and statuses.
                entity.Property(e => e.Keep214)
                      .HasColumnName("keep_214")
                      .HasMaxLength(1);

                // No length limit, so note text of any size maps to this column.
                entity.Property(e => e.NoteText)
                      .HasColumnName("note_text");

                entity.Property(e => e.UseWidgetFlag)
                      .HasColumnName("use_widget_fl")
                      .HasMaxLength(1);

                entity.Property(e => e.ApprovalReq415)
                      .HasColumnName("approval_req_415")
                      .HasMaxLength(1);

                entity.Property(e => e.Creator)
                      .HasColumnName("creator")
                      .HasMaxLength(6);

                entity.Property(e => e.CreatorStatus416)
                      .HasColumnName("creator_status_416")
                      .HasMaxLength(1);

                entity.Property(e => e.Approver1)
                      .HasColumnName("approv_1")
                      .HasMaxLength(6);

                entity.Property(e => e.Approver1Status416)
                      .HasColumnName("approv_1_status_416")
                      .HasMaxLength(1);

                entity.Property(e => e.Approver2)
                      .HasColumnName("approv_2")
                      .HasMaxLength(6);

                entity.Property(e => e.Approver2Status416)
                      .HasColumnName("approv_2_status_416")
                      .HasMaxLength(1);

                entity.Property(e => e.Approver3)
                      .HasColumnName("approv_3")
                      .HasMaxLength(6);

                entity.Property(e => e.Approver3Status416)
                      .HasColumnName("approv_3_status_416")
                      .HasMaxLength(1);

                // One overall status column sits beside the creator's and the three approvers'
                // individual statuses, each also one character.
                entity.Property(e => e.OverallStatus416)
                      .HasColumnName("overall_status_416")
                      .HasMaxLength(1);

                entity.Property(e => e.ApprovalLevel)
                      .HasColumnName("approval_level")
                      .HasMaxLength(1);

                entity.Property(e => e.MoneyAllowed)
                      .HasColumnName("money_allowed")
                      .HasMaxLength(1);

                // Precision 20 and scale 2 must match the database column; a value such as 12.345
                // has more decimals than the column keeps.
                entity.Property(e => e.Value)
                      .HasColumnName("value")
                      .HasColumnType("numeric(20, 2)");

                entity.Property(e => e.ProcessFinishProg)
                      .HasColumnName("process_finish_prog")
                      .HasMaxLength(8);

                // Description is the longest bounded string here at 40 characters, twice the width
                // of Program and XrefInfo.
                entity.Property(e => e.Description)
                      .HasColumnName("des")
                      .HasMaxLength(40);

                // numeric(5, 0) holds whole paragraph counts up to 99999 in a decimal property.
                entity.Property(e => e.ParagraphCount)
                      .HasColumnName("paragraph_count")
                      .HasColumnType("numeric(5, 0)");
            });
        }
    }

}

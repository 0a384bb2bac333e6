/*
 * Maps each row of the incoming table to an Entity Framework Core entity with one property per
 * column. The Column and Table attributes name the columns. ConfigureModelBuilder names them again
 * through the fluent API and adds the composite key, string lengths, numeric precision, UTC
 * conversions for every DateTime column, and the link to Project through ProjectCode. That method
 * takes effect only when it is called with the context's ModelBuilder while the model is being
 * built, typically from OnModelCreating. Where an attribute and a fluent call disagree, EF Core
 * uses the fluent call, so a renamed column must be changed in both places for the two to stay
 * consistent.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using MiriLor.DatabaseORM.Definitions.Model;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("incoming")]
public class Incoming
{
    /// <summary>
    /// Forms the primary key together with Sequence. Two rows may share this value only if their
    /// Sequence numbers differ. The fluent configuration caps it at 9 characters.
    /// </summary>
    [Column("ufolio_incoming")]
    public required string UfolioIncoming { get; set; }

    /// <summary>
    /// Stored as numeric(3, 0), so it holds at most three digits. 999 fits, but 1000 is rejected by
    /// PostgreSQL with a numeric overflow error rather than truncated.
    /// </summary>
    [Column("seq")]
    public required int Sequence { get; set; }

    /// <summary>
    /// The foreign key value for Project. It is matched against Project.ProjectCode, not against
    /// Project's primary key, and is capped at 7 characters.
    /// </summary>
    [Column("proj")]
    public required string ProjectCode { get; set; }

    /// <summary>
    /// Resolved through ProjectCode. If a tracked Project is assigned here, EF Core copies its
    /// ProjectCode into ProjectCode when the change is saved.
    /// </summary>
    public virtual Project Project { get; set; }

    [Column("alloc")]
    public string AllocationCode { get; set; }

    [Column("elem")]
    public string Element { get; set; }

    [Column("ord")]
    public string OrderNumber { get; set; }

    [Column("org")]
    public string OrgId { get; set; }

    [Column("stage")]
    public string Stage { get; set; }

    [Column("document_type_491")]
    public string DocumentType491 { get; set; }

    /// <summary>
    /// Stored in a date column, so the time of day is dropped. A value of 15:30 on a given day
    /// comes back as midnight of that day, marked UTC.
    /// </summary>
    [Column("document_date")]
    public DateTime? DocumentDate { get; set; }

    /// <summary>
    /// Written as a UTC instant, and the offset the value was entered with is not kept. Reading
    /// returns the UTC time, so 14:00 local on a UTC+1 host reads back as 13:00 with Kind Utc and
    /// is not converted back to local time.
    /// </summary>
    [Column("recvd_date")]
    public DateTime? ReceivedDate { get; set; }

    /// <summary>
    /// A separate string of up to 40 characters stored beside ReceivedDate. Nothing here fills it
    /// or uses it when ReceivedDate is converted, so a caller that wants the zone kept must set
    /// both values.
    /// </summary>
    [Column("recvd_date_tz")]
    public string ReceivedDateTimezone { get; set; }

    /// <summary>
    /// Capped at 6 characters, like every other column in this mapping whose name begins with rpc_.
    /// </summary>
    [Column("rpc_do")]
    public string RpcDo { get; set; }

    [Column("nfolio_note_302")]
    public string NfolioNote302 { get; set; }

    [Column("note_302_t")]
    public string Note302t { get; set; }

    [Column("response_664")]
    public string Response664 { get; set; }

    [Column("how_recvd_666")]
    public string HowReceived666 { get; set; }

    [Column("recvd_group_662")]
    public string ReceivedGroup662 { get; set; }

    [Column("rpc_creator")]
    public string RpcCreator { get; set; }

    [Column("rpc_mod")]
    public string RpcMod { get; set; }

    /// <summary>
    /// No default value or value generation is configured for this column. EF Core therefore
    /// inserts whatever the caller assigned, null included, after the same UTC conversion that
    /// ReceivedDate uses.
    /// </summary>
    [Column("auto_i_create_date")]
    public DateTime? AutoICreateDate { get; set; }

    [Column("auto_i_create_date_tz")]
    public string AutoICreateDateTimezone { get; set; }

    [Column("auto_u_mod_date")]
    public DateTime? AutoUModDate { get; set; }

    [Column("auto_u_mod_date_tz")]
    public string AutoUModDateTimezone { get; set; }

    [Column("keep_201")]
    public string Keep201 { get; set; }

    /// <summary>
    /// The numeric(2, 0) type holds whole numbers from -99 to 99. PostgreSQL rounds a fraction, so
    /// 3.5 is stored as 4, and 100 raises an overflow error. Because decimal is not nullable, a row
    /// created without this value is written with 0.
    /// </summary>
    [Column("pages")]
    public decimal Pages { get; set; }

    [Column("wfolio_opendoc")]
    public string WfolioOpendoc { get; set; }

    /// <summary>
    /// A string that the fluent configuration limits to one character, as are the other _fl and
    /// single-letter code columns. A longer value, such as a whole word, fails when saved.
    /// </summary>
    [Column("stock_fl")]
    public string StockFlag { get; set; }

    [Column("asset_fl")]
    public string AssetFlag { get; set; }

    [Column("priority_495")]
    public string Priority495 { get; set; }

    [Column("rpc_cancel")]
    public string RpcCancel { get; set; }

    [Column("cancel_date")]
    public DateTime? CancelDate { get; set; }

    [Column("paperwork_inv")]
    public string PaperworkInvoice { get; set; }

    /// <summary>
    /// The numeric(20, 2) type keeps two decimal places and at most 18 digits before the point.
    /// PostgreSQL rounds any extra places, so 12.345 is stored as 12.35.
    /// </summary>
    [Column("inv_gross")]
    public decimal InvoiceGross { get; set; }

    [Column("inv_net")]
    public decimal InvoiceNet { get; set; }

    [Column("rpc_worksheet")]
    public string RpcWorksheet { get; set; }

    [Column("worksheet_date")]
    public DateTime? WorksheetDate { get; set; }

    /// <summary>
    /// Has the same numeric(3, 0) range as Sequence. Because the property is a decimal, a
    /// fractional value reaches the database, which rounds it to a whole number.
    /// </summary>
    [Column("worksheet_sc_trans_no")]
    public decimal WorksheetScTransNo { get; set; }

    [Column("processing_492")]
    public string Processing492 { get; set; }

    [Column("sop_493")]
    public string Sop493 { get; set; }

    [Column("vat_changed_fl")]
    public string VatChangedFlag { get; set; }

    [Column("ffolio_accpay")]
    public string FfolioAccpay { get; set; }

    [Column("sop_fl")]
    public string SopFlag { get; set; }

    [Column("rpc_processed")]
    public string RpcProcessed { get; set; }

    [Column("processed_c_date")]
    public DateTime? ProcessedCDate { get; set; }

    [Column("processed_c_date_tz")]
    public string ProcessedCDateTimezone { get; set; }

    [Column("fx_type_223")]
    public string FxType223 { get; set; }

    /// <summary>
    /// Keeps three decimal places, unlike InvoiceGross, with at most 17 digits before the point. A
    /// value of 1.2345 is stored as 1.235.
    /// </summary>
    [Column("fx_inv_gross")]
    public decimal FxInvoiceGross { get; set; }

    [Column("response_phone")]
    public string ResponsePhone { get; set; }

    /// <summary>
    /// Keeps two places, while FxCreditAdjValue keeps three, so the two values of the pair can
    /// round differently for the same input.
    /// </summary>
    [Column("credit_adj_value")]
    public decimal CreditAdjValue { get; set; }

    [Column("fx_credit_adj_value")]
    public decimal FxCreditAdjValue { get; set; }

    [Column("nfolio_note_301")]
    public string NfolioNote301 { get; set; }

    [Column("note_301_t")]
    public string Note301t { get; set; }

    /// <summary>
    /// The work-done, recommend and approved groups each use the same four columns: a 6-character
    /// rpc_ code, a one-character _approv_288 value, a UTC timestamp and a 40-character zone
    /// string. A change to one group's mapping is not copied to the others.
    /// </summary>
    [Column("rpc_work_done")]
    public string RpcWorkDone { get; set; }

    [Column("work_done_approv_288")]
    public string WorkDoneApprov288 { get; set; }

    [Column("work_done_c_date")]
    public DateTime? WorkDoneCDate { get; set; }

    [Column("work_done_c_date_tz")]
    public string WorkDoneCDateTimezone { get; set; }

    [Column("rpc_recommend")]
    public string RpcRecommend { get; set; }

    [Column("recommend_approv_288")]
    public string RecommendApprov288 { get; set; }

    [Column("recommend_c_date")]
    public DateTime? RecommendCDate { get; set; }

    [Column("recommend_c_date_tz")]
    public string RecommendCDateTimezone { get; set; }

    [Column("rpc_approved")]
    public string RpcApproved { get; set; }

    [Column("approved_approv_288")]
    public string ApprovedApprov288 { get; set; }

    [Column("approved_c_date")]
    public DateTime? ApprovedCDate { get; set; }

    [Column("approved_c_date_tz")]
    public string ApprovedCDateTimezone { get; set; }

    [Column("acc_processing_pt_230")]
    public string AccProcessingPt230 { get; set; }

    /// <summary>
    /// The numeric(8, 0) type holds whole numbers up to 99,999,999.
    /// </summary>
    [Column("creditseq")]
    public decimal Creditseq { get; set; }

    [Column("barcode")]
    public string Barcode { get; set; }

    [Column("duedate")]
    public DateTime? Duedate { get; set; }

    /// <summary>
    /// Stored with two decimal places, like InvoiceGross.
    /// </summary>
    [Column("inv_retention")]
    public decimal InvoiceRetention { get; set; }

    /// <summary>
    /// Registers the whole mapping in a single Entity&lt;Incoming&gt; call. Calling it again
    /// reapplies the same settings, because EF Core's builder updates the existing configuration
    /// for the entity rather than adding a second one.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Incoming>(entity =>
        {
            // Repeats the Table attribute. If the two ever differ, the name set here is the one EF
            // Core uses.
            entity.ToTable("incoming");

            // Required for the entity to be mapped. Without it, EF Core looks for a property named
            // Id or IncomingId, finds neither, and refuses the model. The order of the two
            // properties sets the column order of the primary key.
            entity.HasKey(e => new { e.UfolioIncoming, e.Sequence });

            // In a schema built from this model, the column becomes character varying(9). EF Core
            // does not check lengths before saving, so a longer string reaches the database and
            // PostgreSQL rejects it.
            entity.Property(e => e.UfolioIncoming)
                .HasColumnName("ufolio_incoming")
                .HasMaxLength(9);
            entity.Property(e => e.Sequence)
                .HasColumnName("seq")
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
            entity.Property(e => e.OrderNumber)
                .HasColumnName("ord")
                .HasMaxLength(8);
            entity.Property(e => e.OrgId)
                .HasColumnName("org")
                .HasMaxLength(6);
            entity.Property(e => e.Stage)
                .HasColumnName("stage")
                .HasMaxLength(4);
            entity.Property(e => e.DocumentType491)
                .HasColumnName("document_type_491")
                .HasMaxLength(3);
            // A local or unspecified DateTime keeps its calendar date and is marked UTC before
            // writing, and values read back are marked UTC, because the Npgsql provider refuses a
            // non-UTC DateTime for timestamp with time zone. In the columns below that call
            // ToUniversalTime, an Unspecified value is treated as local time, so 10:00
            // Unspecified on a UTC+2 host is stored as 08:00.
            entity.Property(e => e.DocumentDate)
                .HasColumnName("document_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            // A Utc value passes unchanged, and a Local or Unspecified value goes through
            // ToUniversalTime, which already returns Kind Utc. The outer SpecifyKind only sets the
            // Kind flag, so the stored clock time is decided by the inner branch alone.
            entity.Property(e => e.ReceivedDate)
                .HasColumnName("recvd_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime(), DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            entity.Property(e => e.ReceivedDateTimezone)
                .HasColumnName("recvd_date_tz")
                .HasMaxLength(40);
            entity.Property(e => e.RpcDo)
                .HasColumnName("rpc_do")
                .HasMaxLength(6);
            entity.Property(e => e.NfolioNote302)
                .HasColumnName("nfolio_note_302")
                .HasMaxLength(9);
            entity.Property(e => e.Note302t)
                .HasColumnName("note_302_t")
                .HasMaxLength(40);
            entity.Property(e => e.Response664)
                .HasColumnName("response_664")
                .HasMaxLength(1);
            entity.Property(e => e.HowReceived666)
                .HasColumnName("how_recvd_666")
                .HasMaxLength(1);
            entity.Property(e => e.ReceivedGroup662)
                .HasColumnName("recvd_group_662")
                .HasMaxLength(5);
            entity.Property(e => e.RpcCreator)
                .HasColumnName("rpc_creator")
                .HasMaxLength(6);
            entity.Property(e => e.RpcMod)
                .HasColumnName("rpc_mod")
                .HasMaxLength(6);
            // Each of the seven timestamp columns has its own copy of this converter. A change to
            // the conversion rule must be repeated in all of them to keep their behaviour the
            // same.
            entity.Property(e => e.AutoICreateDate)
                .HasColumnName("auto_i_create_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime(), DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            entity.Property(e => e.AutoICreateDateTimezone)
                .HasColumnName("auto_i_create_date_tz")
                .HasMaxLength(40);
            entity.Property(e => e.AutoUModDate)
                .HasColumnName("auto_u_mod_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime(), DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            entity.Property(e => e.AutoUModDateTimezone)
                .HasColumnName("auto_u_mod_date_tz")
                .HasMaxLength(40);
            entity.Property(e => e.Keep201)
                .HasColumnName("keep_201")
                .HasMaxLength(1);
            entity.Property(e => e.Pages)
                .HasColumnName("pages")
                .HasColumnType("numeric(2, 0)");
            entity.Property(e => e.WfolioOpendoc)
                .HasColumnName("wfolio_opendoc")
                .HasMaxLength(9);
            entity.Property(e => e.StockFlag)
                .HasColumnName("stock_fl")
                .HasMaxLength(1);
            entity.Property(e => e.AssetFlag)
                .HasColumnName("asset_fl")
                .HasMaxLength(1);
            entity.Property(e => e.Priority495)
                .HasColumnName("priority_495")
                .HasMaxLength(1);
            entity.Property(e => e.RpcCancel)
                .HasColumnName("rpc_cancel")
                .HasMaxLength(6);
            // A date column with the same UTC marking as DocumentDate, so a local midnight keeps
            // its day.
            entity.Property(e => e.CancelDate)
                .HasColumnName("cancel_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc), DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            entity.Property(e => e.PaperworkInvoice)
                .HasColumnName("paperwork_inv")
                .HasMaxLength(13);
            // Applies the two-place scale described on InvoiceGross. CreditAdjValue and
            // InvoiceRetention use the same type.
            entity.Property(e => e.InvoiceGross)
                .HasColumnName("inv_gross")
                .HasColumnType("numeric(20, 2)");
            entity.Property(e => e.InvoiceNet)
                .HasColumnName("inv_net")
                .HasColumnType("numeric(20, 2)");
            entity.Property(e => e.RpcWorksheet)
                .HasColumnName("rpc_worksheet")
                .HasMaxLength(6);
            // A date column with the same UTC marking as DocumentDate.
            entity.Property(e => e.WorksheetDate)
                .HasColumnName("worksheet_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc), DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            // Applies the three-digit limit described on WorksheetScTransNo.
            entity.Property(e => e.WorksheetScTransNo)
                .HasColumnName("worksheet_sc_trans_no")
                .HasColumnType("numeric(3, 0)");
            entity.Property(e => e.Processing492)
                .HasColumnName("processing_492")
                .HasMaxLength(1);
            entity.Property(e => e.Sop493)
                .HasColumnName("sop_493")
                .HasMaxLength(1);
            entity.Property(e => e.VatChangedFlag)
                .HasColumnName("vat_changed_fl")
                .HasMaxLength(1);
            entity.Property(e => e.FfolioAccpay)
                .HasColumnName("ffolio_accpay")
                .HasMaxLength(9);
            entity.Property(e => e.SopFlag)
                .HasColumnName("sop_fl")
                .HasMaxLength(1);
            entity.Property(e => e.RpcProcessed)
                .HasColumnName("rpc_processed")
                .HasMaxLength(6);
            entity.Property(e => e.ProcessedCDate)
                .HasColumnName("processed_c_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime(), DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            entity.Property(e => e.ProcessedCDateTimezone)
                .HasColumnName("processed_c_date_tz")
                .HasMaxLength(40);
            entity.Property(e => e.FxType223)
                .HasColumnName("fx_type_223")
                .HasMaxLength(3);
            // Gives FxInvoiceGross the three-place scale, one more place than InvoiceGross. A
            // figure with 18 digits before the point fits the local column but overflows this one.
            entity.Property(e => e.FxInvoiceGross)
                .HasColumnName("fx_inv_gross")
                .HasColumnType("numeric(20, 3)");
            entity.Property(e => e.ResponsePhone)
                .HasColumnName("response_phone")
                .HasMaxLength(20);
            entity.Property(e => e.CreditAdjValue)
                .HasColumnName("credit_adj_value")
                .HasColumnType("numeric(20, 2)");
            entity.Property(e => e.FxCreditAdjValue)
                .HasColumnName("fx_credit_adj_value")
                .HasColumnType("numeric(20, 3)");
            entity.Property(e => e.NfolioNote301)
                .HasColumnName("nfolio_note_301")
                .HasMaxLength(9);
            entity.Property(e => e.Note301t)
                .HasColumnName("note_301_t")
                .HasMaxLength(40);
            entity.Property(e => e.RpcWorkDone)
                .HasColumnName("rpc_work_done")
                .HasMaxLength(6);
            entity.Property(e => e.WorkDoneApprov288)
                .HasColumnName("work_done_approv_288")
                .HasMaxLength(1);
            entity.Property(e => e.WorkDoneCDate)
                .HasColumnName("work_done_c_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime(), DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            entity.Property(e => e.WorkDoneCDateTimezone)
                .HasColumnName("work_done_c_date_tz")
                .HasMaxLength(40);
            entity.Property(e => e.RpcRecommend)
                .HasColumnName("rpc_recommend")
                .HasMaxLength(6);
            entity.Property(e => e.RecommendApprov288)
                .HasColumnName("recommend_approv_288")
                .HasMaxLength(1);
            entity.Property(e => e.RecommendCDate)
                .HasColumnName("recommend_c_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime(), DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            entity.Property(e => e.RecommendCDateTimezone)
                .HasColumnName("recommend_c_date_tz")
                .HasMaxLength(40);
            entity.Property(e => e.RpcApproved)
                .HasColumnName("rpc_approved")
                .HasMaxLength(6);
            entity.Property(e => e.ApprovedApprov288)
                .HasColumnName("approved_approv_288")
                .HasMaxLength(1);
            entity.Property(e => e.ApprovedCDate)
                .HasColumnName("approved_c_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime(), DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            entity.Property(e => e.ApprovedCDateTimezone)
                .HasColumnName("approved_c_date_tz")
                .HasMaxLength(40);
            entity.Property(e => e.AccProcessingPt230)
                .HasColumnName("acc_processing_pt_230")
                .HasMaxLength(3);
            // Applies the eight-digit limit described on Creditseq.
            entity.Property(e => e.Creditseq)
                .HasColumnName("creditseq")
                .HasColumnType("numeric(8, 0)");
            entity.Property(e => e.Barcode)
                .HasColumnName("barcode")
                .HasMaxLength(20);
            // A date column with the same UTC marking as DocumentDate, so a due date entered as
            // local midnight east of UTC is stored on the day entered.
            entity.Property(e => e.Duedate)
                .HasColumnName("duedate")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc), DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            entity.Property(e => e.InvoiceRetention)
                .HasColumnName("inv_retention")
                .HasColumnType("numeric(20, 2)");

            // HasPrincipalKey makes Project.ProjectCode an alternate key, so EF Core treats it as
            // unique, and a schema built from this model gives it a unique constraint. WithMany
            // without an argument leaves Project with no collection of Incoming rows. Under
            // NoAction, EF Core neither deletes nor nulls dependent Incoming rows, so deleting a
            // Project that rows still reference is rejected by the database's foreign key
            // constraint.
            entity.HasOne(d => d.Project)
                .WithMany()
                .HasForeignKey(d => d.ProjectCode)
                .HasPrincipalKey(p => p.ProjectCode)
                .OnDelete(DeleteBehavior.NoAction);
        });
    }
}

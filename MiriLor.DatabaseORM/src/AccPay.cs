/*
 * Maps rows of the accpay table to an EF Core entity that carries amounts, dates and codes, keyed
 * by organisation and folio and linked to Organisation, Order and Company. Attributes on each
 * property give column names, and ConfigureModelBuilder restates those names through the fluent
 * API. It also adds what the attributes here do not: the two-part key, string lengths, numeric
 * precisions, date-only storage with UTC marking, and three relationships. Column names appear in
 * both places, so they must stay in step; where they differ, EF Core uses the fluent setting. The
 * relationships use this class's own scalar properties as foreign keys, so OrgId serves the key
 * and two links at once.
 */
namespace MiriLor.DatabaseORM.Objects.Contract
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Microsoft.EntityFrameworkCore;

    /// <summary>
    /// The fluent mapping repeats this table name with ToTable; if the two ever differ, the fluent
    /// one is used.
    /// </summary>
    [Table("accpay")]
    public class AccPay
    {
        /// <summary>
        /// Half of the primary key, and also the whole foreign key to Organisation and the last
        /// part of the Order key. `required` makes the compiler demand it in every object
        /// initializer. Once a row is tracked, EF Core will not let this key value change.
        /// </summary>
        [Column("org")]
        public required string OrgId { get; set; }

        /// <summary>
        /// Second half of the key, so only the pair with OrgId must be unique and the same folio
        /// may appear under other organisations. The mapping limits it to 9 characters.
        /// </summary>
        [Column("ffolio_accpay")]
        public required string FolioAccpay { get; set; }

        /// <summary>
        /// One of the four values that locate the linked Order. The Order navigation resolves only
        /// when Project, Allocation, OrderNumber and OrgId together match an Order row.
        /// </summary>
        [Column("ord")]
        public string OrderNumber { get; set; }

        [Column("inv")]
        public string Invoice { get; set; }

        [Column("invdate")]
        public DateTime? InvoiceDate { get; set; }

        [Column("duedate")]
        public DateTime? DueDate { get; set; }

        [Column("chqdate")]
        public DateTime? ChequeDate { get; set; }

        [Column("chqno")]
        public string ChequeNumber { get; set; }

        /// <summary>
        /// Amounts are non-nullable decimals, so an amount that is never set reads and saves as
        /// zero rather than null.
        /// </summary>
        [Column("invamt")]
        public decimal InvoiceAmount { get; set; }

        [Column("dscamt")]
        public decimal DiscountAmount { get; set; }

        [Column("rtnamt")]
        public decimal RetentionAmount { get; set; }

        [Column("wthtax")]
        public decimal WithholdingTax { get; set; }

        [Column("ppsamt")]
        public decimal PpsAmount { get; set; }

        [Column("lsvamt")]
        public decimal LsvAmount { get; set; }

        [Column("otheramt")]
        public decimal OtherAmount { get; set; }

        [Column("nfolio_note_301")]
        public string FolioNote301 { get; set; }

        [Column("note_301_t")]
        public string Note301Text { get; set; }

        [Column("wfolio_opendoc")]
        public string FolioOpendoc { get; set; }

        [Column("sent_group_660")]
        public string SentGroup660 { get; set; }

        [Column("template_id")]
        public string TemplateId { get; set; }

        /// <summary>
        /// Project and Allocation lead the Order foreign key in that order. Project pairs with
        /// ProjectCode on Order by position, not by name.
        /// </summary>
        [Column("proj")]
        public string Project { get; set; }

        [Column("alloc")]
        public string Allocation { get; set; }

        [Column("taxrate")]
        public decimal TaxRate { get; set; }

        [Column("bas_applyto")]
        public string BasApplyTo { get; set; }

        [Column("bas_field")]
        public string BasField { get; set; }

        [Column("ap_vat_319")]
        public string ApVat319 { get; set; }

        [Column("vat")]
        public decimal Vat { get; set; }

        [Column("vat_input")]
        public decimal VatInput { get; set; }

        [Column("exp_grp_283")]
        public string ExpenseGroup283 { get; set; }

        [Column("no_pay_284")]
        public string NoPay284 { get; set; }

        [Column("adjustment_value")]
        public decimal AdjustmentValue { get; set; }

        [Column("bank_id")]
        public string BankId { get; set; }

        [Column("cr_ref_no")]
        public string CreditReferenceNumber { get; set; }

        [Column("company")]
        public string CompanyId { get; set; }

        [Column("pc")]
        public string ProfitCentre { get; set; }

        [Column("prog_fl")]
        public string ProgramFlag { get; set; }

        [Column("rpc_creator")]
        public string RpcCreator { get; set; }

        [Column("create_date")]
        public DateTime? CreateDate { get; set; }

        [Column("rpc_mod")]
        public string RpcModifier { get; set; }

        [Column("mod_date")]
        public DateTime? ModificationDate { get; set; }

        [Column("fx_type_223")]
        public string FxType223 { get; set; }

        /// <summary>
        /// Foreign-currency values are stored with three decimals, where the local amounts keep
        /// two.
        /// </summary>
        [Column("fx_invamt")]
        public decimal FxInvoiceAmount { get; set; }

        [Column("fx_variance")]
        public decimal FxVariance { get; set; }

        [Column("expense_285")]
        public string Expense285 { get; set; }

        [Column("wbs_code")]
        public string WbsCode { get; set; }

        [Column("rpc_expense")]
        public string RpcExpense { get; set; }

        [Column("org_provider")]
        public string OrganisationProvider { get; set; }

        [Column("fx_payment_value")]
        public decimal FxPaymentValue { get; set; }

        [Column("labour_hrs")]
        public decimal LabourHours { get; set; }

        [Column("acc_processing_pt_230")]
        public string AccountProcessingPoint230 { get; set; }

        [Column("otheramt_291")]
        public string OtherAmount291 { get; set; }

        [Column("ar_claim_ref")]
        public string ArClaimReference { get; set; }

        [Column("fx_adj_fl")]
        public string FxAdjustmentFlag { get; set; }

        /// <summary>
        /// Held as a decimal but mapped to numeric(3,0), so only whole numbers of at most three
        /// digits fit, for example 999 but not 1000 or 1.5.
        /// </summary>
        [Column("ar_claim_no")]
        public decimal ArClaimNumber { get; set; }

        [Column("final_certificate_fl")]
        public string FinalCertificateFlag { get; set; }

        [Column("wfolio_remittance")]
        public string FolioRemittance { get; set; }

        /// <summary>
        /// These navigations load only through the relationships configured at the end of
        /// ConfigureModelBuilder. None of them has a collection on the other side, so Organisation,
        /// Order and Company do not list their AccPay rows.
        /// </summary>
        public virtual Organisation Organisation { get; set; }

        public virtual Order Order { get; set; }

        public virtual Company Company { get; set; }

        /// <summary>
        /// Registers the full mapping on the builder it is given. The attributes above declare no
        /// key, and EF Core cannot infer this two-part key by convention, so without this call the
        /// entity would have no key. The lengths, precisions, date handling and relationships would
        /// also be missing.
        /// </summary>
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<AccPay>(entity =>
            {
                entity.ToTable("accpay");

                // Composite primary key. The order of the members in the anonymous type sets the
                // order of the key's columns.
                entity.HasKey(e => new { e.OrgId, e.FolioAccpay });

                // Each HasMaxLength mirrors a column size, so a longer string does not fit. For
                // example, a 7-character organisation code exceeds this limit of 6.
                entity.Property(e => e.OrgId).HasColumnName("org").HasMaxLength(6);

                entity.Property(e => e.FolioAccpay).HasColumnName("ffolio_accpay").HasMaxLength(9);

                entity.Property(e => e.OrderNumber).HasColumnName("ord").HasMaxLength(8);

                entity.Property(e => e.Invoice).HasColumnName("inv").HasMaxLength(13);

                // Values are stored as a plain date, so any time of day is not kept. A value that
                // is not already UTC is only marked Utc, without shifting its clock, so the stored
                // day is the day given. Values read back are marked Utc, never Local.
                entity.Property(e => e.InvoiceDate).HasColumnName("invdate").HasColumnType("date")
                    .HasConversion(v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);

                // Due and cheque dates use the same two-way conversion as the invoice date. A
                // Local value at 23:30 is stored under its own day instead of being shifted into a
                // neighbouring one.
                entity.Property(e => e.DueDate).HasColumnName("duedate").HasColumnType("date")
                    .HasConversion(v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);

                entity.Property(e => e.ChequeDate).HasColumnName("chqdate").HasColumnType("date")
                    .HasConversion(v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);

                entity.Property(e => e.ChequeNumber).HasColumnName("chqno").HasMaxLength(8);

                // numeric(20,2) keeps 20 digits in all, 2 of them after the point, leaving 18
                // before it. A value such as 10.005 has more decimals than the column keeps, so it
                // is not stored as given.
                entity.Property(e => e.InvoiceAmount).HasColumnName("invamt").HasColumnType("numeric(20,2)");

                entity.Property(e => e.DiscountAmount).HasColumnName("dscamt").HasColumnType("numeric(20,2)");

                entity.Property(e => e.RetentionAmount).HasColumnName("rtnamt").HasColumnType("numeric(20,2)");

                entity.Property(e => e.WithholdingTax).HasColumnName("wthtax").HasColumnType("numeric(20,2)");

                entity.Property(e => e.PpsAmount).HasColumnName("ppsamt").HasColumnType("numeric(20,2)");

                entity.Property(e => e.LsvAmount).HasColumnName("lsvamt").HasColumnType("numeric(20,2)");

                entity.Property(e => e.OtherAmount).HasColumnName("otheramt").HasColumnType("numeric(20,2)");

                entity.Property(e => e.FolioNote301).HasColumnName("nfolio_note_301").HasMaxLength(9);

                entity.Property(e => e.Note301Text).HasColumnName("note_301_t").HasMaxLength(40);

                entity.Property(e => e.FolioOpendoc).HasColumnName("wfolio_opendoc").HasMaxLength(9);

                entity.Property(e => e.SentGroup660).HasColumnName("sent_group_660").HasMaxLength(5);

                entity.Property(e => e.TemplateId).HasColumnName("template_id").HasMaxLength(3);

                entity.Property(e => e.Project).HasColumnName("proj").HasMaxLength(7);

                entity.Property(e => e.Allocation).HasColumnName("alloc").HasMaxLength(4);

                // numeric(5,2) leaves three digits before the point, so the largest rate the
                // column holds is 999.99.
                entity.Property(e => e.TaxRate).HasColumnName("taxrate").HasColumnType("numeric(5,2)");

                entity.Property(e => e.BasApplyTo).HasColumnName("bas_applyto").HasMaxLength(6);

                entity.Property(e => e.BasField).HasColumnName("bas_field").HasMaxLength(3);

                entity.Property(e => e.ApVat319).HasColumnName("ap_vat_319").HasMaxLength(3);

                entity.Property(e => e.Vat).HasColumnName("vat").HasColumnType("numeric(20,2)");

                entity.Property(e => e.VatInput).HasColumnName("vat_input").HasColumnType("numeric(20,2)");

                entity.Property(e => e.ExpenseGroup283).HasColumnName("exp_grp_283").HasMaxLength(2);

                entity.Property(e => e.NoPay284).HasColumnName("no_pay_284").HasMaxLength(1);

                entity.Property(e => e.AdjustmentValue).HasColumnName("adjustment_value").HasColumnType("numeric(20,2)");

                entity.Property(e => e.BankId).HasColumnName("bank_id").HasMaxLength(2);

                entity.Property(e => e.CreditReferenceNumber).HasColumnName("cr_ref_no").HasMaxLength(9);

                // One character long, and it is the foreign key to Company.CompanyId, so Company
                // rows must use matching one-character values to be linked.
                entity.Property(e => e.CompanyId).HasColumnName("company").HasMaxLength(1);

                entity.Property(e => e.ProfitCentre).HasColumnName("pc").HasMaxLength(1);

                entity.Property(e => e.ProgramFlag).HasColumnName("prog_fl").HasMaxLength(1);

                entity.Property(e => e.RpcCreator).HasColumnName("rpc_creator").HasMaxLength(6);

                // Values not already UTC are marked UTC without shifting and stored date-only, so
                // the audit creation time keeps only its calendar day.
                entity.Property(e => e.CreateDate).HasColumnName("create_date").HasColumnType("date")
                    .HasConversion(v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);

                entity.Property(e => e.RpcModifier).HasColumnName("rpc_mod").HasMaxLength(6);

                // Same rule as the creation date: the modification time is reduced to its
                // calendar day.
                entity.Property(e => e.ModificationDate).HasColumnName("mod_date").HasColumnType("date")
                    .HasConversion(v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);

                entity.Property(e => e.FxType223).HasColumnName("fx_type_223").HasMaxLength(3);

                // The three foreign-currency amounts use numeric(20,3), which leaves 17 digits
                // before the point.
                entity.Property(e => e.FxInvoiceAmount).HasColumnName("fx_invamt").HasColumnType("numeric(20,3)");

                entity.Property(e => e.FxVariance).HasColumnName("fx_variance").HasColumnType("numeric(20,3)");

                entity.Property(e => e.Expense285).HasColumnName("expense_285").HasMaxLength(6);

                entity.Property(e => e.WbsCode).HasColumnName("wbs_code").HasMaxLength(20);

                entity.Property(e => e.RpcExpense).HasColumnName("rpc_expense").HasMaxLength(6);

                entity.Property(e => e.OrganisationProvider).HasColumnName("org_provider").HasMaxLength(6);

                entity.Property(e => e.FxPaymentValue).HasColumnName("fx_payment_value").HasColumnType("numeric(20,3)");

                // numeric(10,1) keeps tenths of an hour, so 7.5 fits exactly but 7.25 does not.
                entity.Property(e => e.LabourHours).HasColumnName("labour_hrs").HasColumnType("numeric(10,1)");

                entity.Property(e => e.AccountProcessingPoint230).HasColumnName("acc_processing_pt_230").HasMaxLength(3);

                entity.Property(e => e.OtherAmount291).HasColumnName("otheramt_291").HasMaxLength(1);

                entity.Property(e => e.ArClaimReference).HasColumnName("ar_claim_ref").HasMaxLength(11);

                entity.Property(e => e.FxAdjustmentFlag).HasColumnName("fx_adj_fl").HasMaxLength(1);

                entity.Property(e => e.ArClaimNumber).HasColumnName("ar_claim_no").HasColumnType("numeric(3,0)");

                entity.Property(e => e.FinalCertificateFlag).HasColumnName("final_certificate_fl").HasMaxLength(1);

                entity.Property(e => e.FolioRemittance).HasColumnName("wfolio_remittance").HasMaxLength(9);

                // NoAction means EF Core neither deletes nor clears AccPay rows when their
                // Organisation is deleted. Any foreign key constraint in the database decides
                // whether that delete succeeds while rows still refer to it.
                entity.HasOne(ap => ap.Organisation).WithMany().HasForeignKey(ap => ap.OrgId).HasPrincipalKey(o => o.Id).OnDelete(DeleteBehavior.NoAction);
                // The four dependent properties pair by position with the four principal ones:
                // Project with ProjectCode, then Allocation, OrderNumber and OrgId. Reordering
                // either list would pair the wrong columns. The target is not Order's primary key,
                // so EF Core treats the four as an alternate key, and each combination must be
                // unique among Orders.
                entity.HasOne(ap => ap.Order).WithMany().HasForeignKey(ap => new { ap.Project, ap.Allocation, ap.OrderNumber, ap.OrgId }).HasPrincipalKey(o => new { o.ProjectCode, o.Allocation, o.OrderNumber, o.OrgId }).OnDelete(DeleteBehavior.NoAction);
                // Company is also matched on a non-primary property, so CompanyId becomes an
                // alternate key on Company and must be unique there. NoAction again leaves AccPay
                // rows untouched when a Company is deleted.
                entity.HasOne(ap => ap.Company).WithMany().HasForeignKey(ap => ap.CompanyId).HasPrincipalKey(c => c.CompanyId).OnDelete(DeleteBehavior.NoAction);
            });
        }
    }
}

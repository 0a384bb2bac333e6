/*
 * Maps five tables to Entity Framework Core entity classes: Outgoing, Outlink, PamRpc,
 * PayChargeRate and PayCore. Each class names its table and columns with attributes. Each one also
 * repeats those names in a static ConfigureModelBuilder method, adding lengths, numeric types,
 * keys and date conversions, and that method must be handed the context's ModelBuilder for these
 * settings to apply. Outgoing and PayCore join to Project on ProjectCode, and Outlink joins to
 * Outgoing on GfolioOutgoing, with no cascading deletes. The two date-only columns only relabel a
 * value's kind as UTC, while the one timestamp column shifts it to UTC first.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    [Table("outgoing")]
    public class Outgoing
    {
        [Column("gfolio_outgoing")]
        public required string GfolioOutgoing { get; set; }

        [Column("proj")]
        public required string ProjectCode { get; set; }
        /// <summary>
        /// Filled through the relationship configured below, by matching ProjectCode against
        /// Project.ProjectCode. It stays null unless the query loads it.
        /// </summary>
        public virtual Project Project { get; set; }

        [Column("alloc")]
        public string AllocationCode { get; set; }

        [Column("elem")]
        public string? Element { get; set; }

        [Column("ord")]
        public string? OrderNumber { get; set; }

        [Column("org")]
        public string? OrgId { get; set; }

        [Column("stage")]
        public string? Stage { get; set; }

        [Column("sent_date")]
        public DateTime? SentDate { get; set; }

        [Column("who_do")]
        public string? WhoDo { get; set; }

        [Column("rpc_do")]
        public string? RpcDo { get; set; }

        [Column("nfolio_note_603")]
        public string? NfolioNote603 { get; set; }

        [Column("note_603_t")]
        public string? Note603T { get; set; }

        [Column("response_664")]
        public string? Response664 { get; set; }

        [Column("how_sent_666")]
        public string? HowSent666 { get; set; }

        [Column("sent_group_662")]
        public string? SentGroup662 { get; set; }

        [Column("keep_201")]
        public string? Keep201 { get; set; }

        [Column("pages")]
        public decimal? Pages { get; set; }

        [Column("object_folio")]
        public string? ObjectFolio { get; set; }

        [Column("revision")]
        public string? Revision { get; set; }

        [Column("outlink_fl")]
        public string? OutlinkFlag { get; set; }

        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            // The fluent settings here give the same column names as the attributes above; where
            // the two disagree, EF Core uses the fluent setting.
            modelBuilder.Entity<Outgoing>(entity =>
            {
                // GfolioOutgoing alone identifies a row, so inserting a second Outgoing with the
                // same value fails. It is also the principal key that Outlink rows point to.
                entity.HasKey(e => e.GfolioOutgoing);
                entity.Property(e => e.GfolioOutgoing).HasColumnName("gfolio_outgoing").HasMaxLength(9).IsRequired();
                entity.Property(e => e.ProjectCode).HasColumnName("proj").HasMaxLength(7);
                entity.Property(e => e.AllocationCode).HasColumnName("alloc").HasMaxLength(4);
                entity.Property(e => e.Element).HasColumnName("elem").HasMaxLength(4);
                entity.Property(e => e.OrderNumber).HasColumnName("ord").HasMaxLength(8);
                entity.Property(e => e.OrgId).HasColumnName("org").HasMaxLength(6);
                entity.Property(e => e.Stage).HasColumnName("stage").HasMaxLength(4);
                // A "date" column keeps no time or zone, so this keeps the calendar day of the
                // value as given, whatever its kind.
                // Values read back are marked Utc so they compare cleanly with other UTC values.
                entity.Property(e => e.SentDate).HasColumnName("sent_date").HasColumnType("date")
                      .HasConversion(v => v.HasValue ? (DateTime?)(DateTimeKind.Utc == v.Value.Kind ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null, v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
                entity.Property(e => e.WhoDo).HasColumnName("who_do").HasMaxLength(6);
                entity.Property(e => e.RpcDo).HasColumnName("rpc_do").HasMaxLength(6);
                entity.Property(e => e.NfolioNote603).HasColumnName("nfolio_note_603").HasMaxLength(9);
                entity.Property(e => e.Note603T).HasColumnName("note_603_t").HasMaxLength(40);
                entity.Property(e => e.Response664).HasColumnName("response_664").HasMaxLength(1);
                entity.Property(e => e.HowSent666).HasColumnName("how_sent_666").HasMaxLength(1);
                entity.Property(e => e.SentGroup662).HasColumnName("sent_group_662").HasMaxLength(5);
                entity.Property(e => e.Keep201).HasColumnName("keep_201").HasMaxLength(1);
                // numeric(2,0) holds whole numbers from -99 to 99. The column keeps no fractional
                // part, and a value of 100 or more does not fit.
                entity.Property(e => e.Pages).HasColumnName("pages").HasColumnType("numeric(2,0)");
                entity.Property(e => e.ObjectFolio).HasColumnName("object_folio").HasMaxLength(9);
                entity.Property(e => e.Revision).HasColumnName("revision").HasMaxLength(2);
                entity.Property(e => e.OutlinkFlag).HasColumnName("outlink_fl").HasMaxLength(1);

                // WithMany() is called without a collection, so Project gets no list of its
                // Outgoing rows. The join uses Project.ProjectCode, which EF Core then treats as a
                // unique key on Project. No cascade is set, so deleting a referenced Project does
                // not delete or null these rows; the database's foreign key rule decides the
                // outcome.
                entity.HasOne(d => d.Project).WithMany().HasForeignKey(d => d.ProjectCode).HasPrincipalKey(p => p.ProjectCode).OnDelete(DeleteBehavior.NoAction);
            });
        }
    }

    /// <summary>
    /// Each row ties one Outgoing, found by its GfolioOutgoing, to one object folio with an
    /// optional revision.
    /// </summary>
    [Table("outlink")]
    public class Outlink
    {
        [Column("gfolio_outgoing")]
        public required string GfolioOutgoing { get; set; }
        /// <summary>
        /// Resolved by matching GfolioOutgoing to Outgoing.GfolioOutgoing, as configured below.
        /// </summary>
        public virtual Outgoing Outgoing { get; set; }

        [Column("object_folio")]
        public required string ObjectFolio { get; set; }

        [Column("revision")]
        public string? Revision { get; set; }

        [Column("object_408")]
        public string? Object408 { get; set; }

        [Column("rpc_creator")]
        public string? RpcCreator { get; set; }

        [Column("create_date")]
        public DateTime? CreateDate { get; set; }

        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Outlink>(entity =>
            {
                // The pair forms the key. One Outgoing can link many folios, but the same pair can
                // appear only once. For example, outgoing "A" with folios "X" and "Y" is two rows,
                // and a second "A"/"X" row is rejected.
                entity.HasKey(e => new { e.GfolioOutgoing, e.ObjectFolio });
                entity.Property(e => e.GfolioOutgoing).HasColumnName("gfolio_outgoing").HasMaxLength(9).IsRequired();
                entity.Property(e => e.ObjectFolio).HasColumnName("object_folio").HasMaxLength(9).IsRequired();
                entity.Property(e => e.Revision).HasColumnName("revision").HasMaxLength(2).IsRequired();
                entity.Property(e => e.Object408).HasColumnName("object_408").HasMaxLength(1);
                entity.Property(e => e.RpcCreator).HasColumnName("rpc_creator").HasMaxLength(6);
                // Same handling as the sent date. Values keep the calendar day they were given,
                // whatever their kind.
                entity.Property(e => e.CreateDate).HasColumnName("create_date").HasColumnType("date")
                      .HasConversion(v => v.HasValue ? (DateTime?)(DateTimeKind.Utc == v.Value.Kind ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null, v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
                
                // No collection is exposed on Outgoing. Without a cascade, deleting an Outgoing
                // that still has Outlink rows is left to the database's foreign key rule.
                entity.HasOne(e => e.Outgoing).WithMany().HasForeignKey(e => e.GfolioOutgoing).HasPrincipalKey(o => o.GfolioOutgoing).OnDelete(DeleteBehavior.NoAction);
            });
        }
    }

    [Table("pamrpc")]
    public class PamRpc
    {
        [Column("rpc")]
        public required string RpcId { get; set; }

        [Column("uid")]
        public decimal? Uid { get; set; }

        [Column("password_enc")]
        public string? PasswordEncrypted { get; set; }

        [Column("surname")]
        public string? Surname { get; set; }

        [Column("given_name")]
        public string? GivenName { get; set; }

        [Column("titlex")]
        public string? Title { get; set; }
        [Column("password_date")]
        public DateTime? PasswordDate { get; set;  }

        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<PamRpc>(entity =>
            {
                entity.HasKey(e => e.RpcId);
                entity.Property(e => e.RpcId).HasColumnName("rpc").HasMaxLength(6).IsRequired();
                // numeric(5,0) limits Uid to whole numbers of at most five digits.
                entity.Property(e => e.Uid).HasColumnName("uid").HasColumnType("numeric(5,0)");
                entity.Property(e => e.PasswordEncrypted).HasColumnName("password_enc").HasMaxLength(1024);
                entity.Property(e => e.Surname).HasColumnName("surname").HasMaxLength(25);
                entity.Property(e => e.GivenName).HasColumnName("given_name").HasMaxLength(25);
                entity.Property(e => e.Title).HasColumnName("titlex").HasMaxLength(10);
                // Unlike the date-only columns, this timestamp column shifts non-UTC values rather
                // than relabelling them. ToUniversalTime treats both Local and Unspecified kinds
                // as local time, so 10:00 on a machine at UTC+2 is stored as 08:00. Values read
                // back are marked Utc without changing the clock time.
                entity.Property(e => e.PasswordDate).HasColumnName("password_date").HasColumnType("timestamp with time zone")
                      .HasConversion(v => v.HasValue ? (DateTime?)(DateTimeKind.Utc == v.Value.Kind ? v.Value : v.Value.ToUniversalTime()) : null, v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            });
        }
    }

    [Table("paychargerate")]
    public class PayChargeRate
    {
        [Column("charge_507")]
        public required string Charge507 { get; set; }
        [Column("charge_out_531")]
        public required string ChargeOut531 { get; set; }
        [Column("charge_out_rate")]
        public decimal? ChargeOutRate { get; set; }
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<PayChargeRate>(entity =>
            {
                // The key puts ChargeOut531 before Charge507. Each pair of codes has at most one
                // rate row, so one ChargeOut531 value can carry many Charge507 rates.
                entity.HasKey(e => new { e.ChargeOut531, e.Charge507 });
                entity.Property(e => e.Charge507).HasColumnName("charge_507").HasMaxLength(6).IsRequired();
                entity.Property(e => e.ChargeOut531).HasColumnName("charge_out_531").HasMaxLength(1).IsRequired();
                // numeric(10,2) allows up to eight digits before the point and two after, so the
                // largest rate is 99999999.99.
                entity.Property(e => e.ChargeOutRate).HasColumnName("charge_out_rate").HasColumnType("numeric(10,2)");
            });
        }
    }

    [Table("paycore")]
    public class PayCore
    {
        [Column("fin_year")]
        public required string FinancialYear { get; set; }
        [Column("company")]
        public required string CompanyId { get; set; }
        [Column("payseq")]
        public required string PaySequence { get; set; }

        [Column("proj")]
        public string? ProjectCode { get; set; }
        public virtual Project Project { get; set; }

        [Column("alloc")]
        public string? AllocationCode { get; set; }
        [Column("ord")]
        public string? OrderNumber { get; set; }

        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<PayCore>(entity =>
            {
                // A row is identified by all three parts together. The same PaySequence can recur
                // under another FinancialYear or CompanyId.
                entity.HasKey(e => new { e.FinancialYear, e.CompanyId, e.PaySequence });
                entity.Property(e => e.FinancialYear).HasColumnName("fin_year").HasMaxLength(4).IsRequired();
                entity.Property(e => e.CompanyId).HasColumnName("company").HasMaxLength(1).IsRequired();
                entity.Property(e => e.PaySequence).HasColumnName("payseq").HasMaxLength(4).IsRequired();
                entity.Property(e => e.ProjectCode).HasColumnName("proj").HasMaxLength(7);
                entity.Property(e => e.AllocationCode).HasColumnName("alloc").HasMaxLength(4);
                entity.Property(e => e.OrderNumber).HasColumnName("ord").HasMaxLength(8).IsRequired();

                // Because ProjectCode is nullable here, the relationship is optional: a PayCore
                // with no project code leaves Project null. An Outgoing, by contrast, must always
                // name a project.
                entity.HasOne(d => d.Project).WithMany().HasForeignKey(d => d.ProjectCode).HasPrincipalKey(p => p.ProjectCode).OnDelete(DeleteBehavior.NoAction);
            });
        }
    }
}

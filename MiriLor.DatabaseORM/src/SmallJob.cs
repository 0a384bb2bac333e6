using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Represents small job data.
/// Contains detailed site-level information and financial data.
/// </summary>
[Table("smalljobs")]
public class SmallJob
{
    /// <summary>
    /// Project code (Primary Key, Required)
    /// </summary>
    [Column("proj")]
    public required string ProjectCode { get; set; }

    /// <summary>
    /// Project this small job belongs to
    /// </summary>
    public virtual Project? Project { get; set; }

    /// <summary>
    /// Job allocation ID (Primary Key, Required)
    /// </summary>
    [Column("job_alloc")]
    public required string JobAlloc { get; set; }

    /// <summary>
    /// NFolio note 260
    /// </summary>
    [Column("nfolio_note_260")]
    public string? NfolioNote260 { get; set; }

    /// <summary>
    /// Note 260 text
    /// </summary>
    [Column("note_260_t")]
    public string? Note260T { get; set; }

    /// <summary>
    /// Organization ID
    /// </summary>
    [Column("org")]
    public string? OrgId { get; set; }

    /// <summary>
    /// RPC code
    /// </summary>
    [Column("rpc")]
    public string? Rpc { get; set; }

    /// <summary>
    /// Small job type 248
    /// </summary>
    [Column("type_sj_248")]
    public string? TypeSj248 { get; set; }

    /// <summary>
    /// Framework project
    /// </summary>
    [Column("framework_proj")]
    public string? FrameworkProj { get; set; }

    /// <summary>
    /// Framework job allocation
    /// </summary>
    [Column("framework_job_alloc")]
    public string? FrameworkJobAlloc { get; set; }

    /// <summary>
    /// Status 242
    /// </summary>
    [Column("status_242")]
    public string? Status242 { get; set; }

    /// <summary>
    /// Payment method 323
    /// </summary>
    [Column("payment_method_323")]
    public string? PaymentMethod323 { get; set; }

    /// <summary>
    /// Accounts receivable invoiced amount
    /// </summary>
    [Column("ar_invoiced")]
    public decimal? ArInvoiced { get; set; }

    /// <summary>
    /// Accounts receivable received amount
    /// </summary>
    [Column("ar_received")]
    public decimal? ArReceived { get; set; }

    /// <summary>
    /// Accounts payable committed amount
    /// </summary>
    [Column("ap_committed")]
    public decimal? ApCommitted { get; set; }

    /// <summary>
    /// Accounts payable approved amount
    /// </summary>
    [Column("ap_approved")]
    public decimal? ApApproved { get; set; }

    /// <summary>
    /// Accounts payable paid amount
    /// </summary>
    [Column("ap_paid")]
    public decimal? ApPaid { get; set; }

    /// <summary>
    /// NFolio note 261
    /// </summary>
    [Column("nfolio_note_261")]
    public string? NfolioNote261 { get; set; }

    /// <summary>
    /// Note 261 text
    /// </summary>
    [Column("note_261_t")]
    public string? Note261T { get; set; }

    /// <summary>
    /// NFolio note 262
    /// </summary>
    [Column("nfolio_note_262")]
    public string? NfolioNote262 { get; set; }

    /// <summary>
    /// Note 262 text
    /// </summary>
    [Column("note_262_t")]
    public string? Note262T { get; set; }

    /// <summary>
    /// Margin calculation method 249
    /// </summary>
    [Column("margin_method_249")]
    public string? MarginMethod249 { get; set; }

    /// <summary>
    /// Margin value amount
    /// </summary>
    [Column("margin_value")]
    public decimal? MarginValue { get; set; }

    /// <summary>
    /// Margin percentage
    /// </summary>
    [Column("margin_percentage")]
    public decimal? MarginPercentage { get; set; }

    /// <summary>
    /// RPC creator code
    /// </summary>
    [Column("rpc_creator")]
    public string? RpcCreator { get; set; }

    /// <summary>
    /// Creation date
    /// </summary>
    [Column("create_date")]
    public DateTime? CreateDate { get; set; }

    /// <summary>
    /// Creation time
    /// </summary>
    [Column("create_time")]
    public string? CreateTime { get; set; }

    /// <summary>
    /// Accounts receivable forecast amount
    /// </summary>
    [Column("ar_forecast")]
    public decimal? ArForecast { get; set; }

    /// <summary>
    /// Address line 1
    /// </summary>
    [Column("address1")]
    public string? Address1 { get; set; }

    /// <summary>
    /// Address line 2
    /// </summary>
    [Column("address2")]
    public string? Address2 { get; set; }

    /// <summary>
    /// Address line 3
    /// </summary>
    [Column("address3")]
    public string? Address3 { get; set; }
    #region Static Configuration Methods

    /// <summary>
    /// Configures the SmallJob entity model using Fluent API
    /// Table: smalljobs
    /// PK: (proj, job_alloc)
    /// FK: proj -> Project (NO ACTION on delete)
    /// </summary>
    /// <param name="modelBuilder">Entity Framework model builder</param>
    /// <remarks>
    /// This is a static method for centralized model configuration in DatabaseContext.OnModelCreating().
    /// </remarks>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<SmallJob>(entity =>
        {
            // Configure composite Primary Key (proj, job_alloc)
            entity.HasKey(e => new { e.ProjectCode, e.JobAlloc });

            // Configure ProjectCode property
            entity.Property(e => e.ProjectCode)
                .HasColumnName("proj")
                .HasMaxLength(7)
                .IsRequired();

            // Configure JobAlloc property
            entity.Property(e => e.JobAlloc)
                .HasColumnName("job_alloc")
                .HasMaxLength(4)
                .IsRequired();

            // Configure NfolioNote260 property
            entity.Property(e => e.NfolioNote260)
                .HasColumnName("nfolio_note_260")
                .HasMaxLength(9);

            // Configure Note260T property
            entity.Property(e => e.Note260T)
                .HasColumnName("note_260_t")
                .HasMaxLength(40);

            // Configure OrgId property
            entity.Property(e => e.OrgId)
                .HasColumnName("org")
                .HasMaxLength(6);

            // Configure Rpc property
            entity.Property(e => e.Rpc)
                .HasColumnName("rpc")
                .HasMaxLength(6);

            // Configure TypeSj248 property
            entity.Property(e => e.TypeSj248)
                .HasColumnName("type_sj_248")
                .HasMaxLength(1);

            // Configure FrameworkProj property
            entity.Property(e => e.FrameworkProj)
                .HasColumnName("framework_proj")
                .HasMaxLength(7);

            // Configure FrameworkJobAlloc property
            entity.Property(e => e.FrameworkJobAlloc)
                .HasColumnName("framework_job_alloc")
                .HasMaxLength(4);

            // Configure Status242 property
            entity.Property(e => e.Status242)
                .HasColumnName("status_242")
                .HasMaxLength(1);

            // Configure PaymentMethod323 property
            entity.Property(e => e.PaymentMethod323)
                .HasColumnName("payment_method_323")
                .HasMaxLength(3);

            // Configure ArInvoiced property
            entity.Property(e => e.ArInvoiced)
                .HasColumnName("ar_invoiced")
                .HasColumnType("numeric(20,2)");

            // Configure ArReceived property
            entity.Property(e => e.ArReceived)
                .HasColumnName("ar_received")
                .HasColumnType("numeric(20,2)");

            // Configure ApCommitted property
            entity.Property(e => e.ApCommitted)
                .HasColumnName("ap_committed")
                .HasColumnType("numeric(20,2)");

            // Configure ApApproved property
            entity.Property(e => e.ApApproved)
                .HasColumnName("ap_approved")
                .HasColumnType("numeric(20,2)");

            // Configure ApPaid property
            entity.Property(e => e.ApPaid)
                .HasColumnName("ap_paid")
                .HasColumnType("numeric(20,2)");

            // Configure NfolioNote261 property
            entity.Property(e => e.NfolioNote261)
                .HasColumnName("nfolio_note_261")
                .HasMaxLength(9);

            // Configure Note261T property
            entity.Property(e => e.Note261T)
                .HasColumnName("note_261_t")
                .HasMaxLength(40);

            // Configure NfolioNote262 property
            entity.Property(e => e.NfolioNote262)
                .HasColumnName("nfolio_note_262")
                .HasMaxLength(9);

            // Configure Note262T property
            entity.Property(e => e.Note262T)
                .HasColumnName("note_262_t")
                .HasMaxLength(40);

            // Configure MarginMethod249 property
            entity.Property(e => e.MarginMethod249)
                .HasColumnName("margin_method_249")
                .HasMaxLength(2);

            // Configure MarginValue property
            entity.Property(e => e.MarginValue)
                .HasColumnName("margin_value")
                .HasColumnType("numeric(20,2)");

            // Configure MarginPercentage property
            entity.Property(e => e.MarginPercentage)
                .HasColumnName("margin_percentage")
                .HasColumnType("numeric(5,2)");

            // Configure RpcCreator property
            entity.Property(e => e.RpcCreator)
                .HasColumnName("rpc_creator")
                .HasMaxLength(6);

            // Configure CreateDate property
            entity.Property(e => e.CreateDate)
                .HasColumnName("create_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Local) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Local) : null);

            // Configure CreateTime property
            entity.Property(e => e.CreateTime)
                .HasColumnName("create_time")
                .HasMaxLength(8);

            // Configure ArForecast property
            entity.Property(e => e.ArForecast)
                .HasColumnName("ar_forecast")
                .HasColumnType("numeric(20,2)");

            // Configure Address1 property
            entity.Property(e => e.Address1)
                .HasColumnName("address1")
                .HasMaxLength(40);

            // Configure Address2 property
            entity.Property(e => e.Address2)
                .HasColumnName("address2")
                .HasMaxLength(40);

            // Configure Address3 property
            entity.Property(e => e.Address3)
                .HasColumnName("address3")
                .HasMaxLength(40);

            // Configure Foreign Key relationship to Project
            entity.HasOne<Project>(e => e.Project)
                .WithMany()
                .HasForeignKey(e => e.ProjectCode)
                .HasPrincipalKey(p => p.ProjectCode)
                .OnDelete(DeleteBehavior.NoAction);
        });
    }

    #endregion
}

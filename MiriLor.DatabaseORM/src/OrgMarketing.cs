using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace MiriLor.DatabaseORM.Objects.Contract
{
/// <summary>
/// One row per organisation, company and profit centre with contact and marketing details, keyed
/// the same way as OrgCustomer but stored separately.
/// </summary>
[Table("orgmktg")]
public class OrgMarketing
{
    /// <summary>
    /// org: Organisation link [primary key]
    /// </summary>
    [Column("org")]
    public required string OrgId
    {
        get; set;
    }

    /// <summary>
    /// Navigation property to Organisation
    /// </summary>
    public virtual Organisation Organisation
    {
        get; set;
    }

    /// <summary>
    /// company: Company [primary key]
    /// </summary>
    [Column("company")]
    public required string CompanyId
    {
        get; set;
    }

    /// <summary>
    /// pc: Profit centre [primary key]
    /// </summary>
    [Column("pc")]
    public required string ProfitCentreId
    {
        get; set;
    }

    /// <summary>
    /// nFolio_note_103: nFolio note-103
    /// </summary>
    [Column("nfolio_note_103")]
    public string NfolioNote103
    {
        get; set;
    }

    /// <summary>
    /// note_103_t: Notepad of 103
    /// </summary>
    [Column("note_103_t")]
    public string Note103t
    {
        get; set;
    }

    /// <summary>
    /// rpc_email: Email rep for this customer (if blank use profit centre)
    /// </summary>
    [Column("rpc_email")]
    public string RpcEmail
    {
        // Limited to 6 characters, the same width as RpcId, so it holds a rep code rather than an
        // address. The field comment says a blank value falls back to the profit centre.
        get; set;
    }

    /// <summary>
    /// rpc: Rep code
    /// </summary>
    [Column("rpc")]
    public string RpcId
    {
        get; set;
    }

    /// <summary>
    /// Sort1_641: General Sort 1-
    /// </summary>
    [Column("sort1_641")]
    public string Sort1641
    {
        get; set;
    }

    /// <summary>
    /// Sort2_642: Sub Sort 2-
    /// </summary>
    [Column("sort2_642")]
    public string Sort2642
    {
        get; set;
    }

    /// <summary>
    /// Sort3_643: Client type-
    /// </summary>
    [Column("sort3_643")]
    public string Sort3643
    {
        get; set;
    }

    /// <summary>
    /// Market_code_647: Market code-647
    /// </summary>
    [Column("market_code_647")]
    public string MarketCode647
    {
        get; set;
    }

    /// <summary>
    /// nick_name: Nick Name
    /// </summary>
    [Column("nick_name")]
    public string NickName
    {
        get; set;
    }

    /// <summary>
    /// spouse_name: Spouse's Name
    /// </summary>
    [Column("spouse_name")]
    public string SpouseName
    {
        get; set;
    }

    /// <summary>
    /// anniversary: Anniversary date (ddmmyyyy)
    /// </summary>
    [Column("anniversary")]
    public string Anniversary
    {
        // Text of exactly 8 characters in ddmmyyyy order. For example, 5 March 2020 is stored as
        // 05032020, so sorting this column does not give date order.
        get; set;
    }

    /// <summary>
    /// home_phone: Phone (Home)
    /// </summary>
    [Column("home_phone")]
    public string HomePhone
    {
        get; set;
    }

    /// <summary>
    /// attn: Attention To
    /// </summary>
    [Column("attn")]
    public string Attention
    {
        get; set;
    }

    /// <summary>
    /// dear: Dear
    /// </summary>
    [Column("dear")]
    public string Dear
    {
        get; set;
    }

    /// <summary>
    /// quotes: No of quotes
    /// </summary>
    [Column("quotes")]
    public string Quotes
    {
        // Counts held as text of up to 5 characters, so they are compared as strings. For example,
        // "9" sorts after "10".
        get; set;
    }

    /// <summary>
    /// quote_success: Successful quotes
    /// </summary>
    [Column("quote_success")]
    public string QuoteSuccess
    {
        get; set;
    }

    /// <summary>
    /// followup_date: Follow up date
    /// </summary>
    [Column("followup_date")]
    public DateTime? FollowupDate
    {
        // Stored as a date with no time part. Null means no follow-up is set.
        get; set;
    }


    /// <summary>
    /// Shares the key layout and delete rule of OrgCustomer. A change to the key width in one
    /// should be made in the other too.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {

        modelBuilder.Entity<OrgMarketing>(entity =>
        {
            entity.ToTable("orgmktg");

            // Composite primary key
            entity.HasKey(e => new { e.OrgId, e.CompanyId, e.ProfitCentreId });

            entity.Property(e => e.OrgId)
                .HasColumnName("org")
                .HasMaxLength(6);

            entity.Property(e => e.CompanyId)
                .HasColumnName("company")
                .HasMaxLength(1);

            entity.Property(e => e.ProfitCentreId)
                .HasColumnName("pc")
                .HasMaxLength(1);

            entity.Property(e => e.NfolioNote103)
                .HasColumnName("nfolio_note_103")
                .HasMaxLength(9);

            entity.Property(e => e.Note103t)
                .HasColumnName("note_103_t")
                .HasMaxLength(40);

            entity.Property(e => e.RpcEmail)
                .HasColumnName("rpc_email")
                .HasMaxLength(6);

            entity.Property(e => e.RpcId)
                .HasColumnName("rpc")
                .HasMaxLength(6);

            entity.Property(e => e.Sort1641)
                .HasColumnName("sort1_641")
                .HasMaxLength(1);

            entity.Property(e => e.Sort2642)
                .HasColumnName("sort2_642")
                .HasMaxLength(2);

            entity.Property(e => e.Sort3643)
                .HasColumnName("sort3_643")
                .HasMaxLength(3);

            entity.Property(e => e.MarketCode647)
                .HasColumnName("market_code_647")
                .HasMaxLength(2);

            entity.Property(e => e.NickName)
                .HasColumnName("nick_name")
                .HasMaxLength(40);

            entity.Property(e => e.SpouseName)
                .HasColumnName("spouse_name")
                .HasMaxLength(40);

            entity.Property(e => e.Anniversary)
                .HasColumnName("anniversary")
                .HasMaxLength(8);

            entity.Property(e => e.HomePhone)
                .HasColumnName("home_phone")
                .HasMaxLength(20);

            entity.Property(e => e.Attention)
                .HasColumnName("attn")
                .HasMaxLength(30);

            entity.Property(e => e.Dear)
                .HasColumnName("dear")
                .HasMaxLength(30);

            entity.Property(e => e.Quotes)
                .HasColumnName("quotes")
                .HasMaxLength(5);

            entity.Property(e => e.QuoteSuccess)
                .HasColumnName("quote_success")
                .HasMaxLength(5);

            // The date type drops the time of day, so only the calendar day survives a round trip.
            entity.Property(e => e.FollowupDate)
                .HasColumnName("followup_date")
                .HasColumnType("date")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);

            // Foreign key relationship to Organisation
            entity.HasOne(om => om.Organisation)
                .WithMany()
                .HasForeignKey(om => om.OrgId)
                .HasPrincipalKey(org => org.Id)
                .OnDelete(DeleteBehavior.NoAction);
        });
    }
}
}

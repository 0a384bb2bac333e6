using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Represents a row in the banks table.
/// </summary>
[Table("banks")]
public class Bank
{
    /// <summary>
    /// Identifies the bank.
    /// </summary>
    /// <example>AN</example>
    [Column("bank_id")]
    public required string BankId { get; set; }

    /// <summary>
    /// Bank name.
    /// </summary>
    /// <example>E-Cash COL</example>
    [Column("name")]
    public string Name { get; set; }

    /// <summary>
    /// Bank description.
    /// </summary>
    /// <example>Collection</example>
    [Column("des")]
    public string Description { get; set; }

    /// <summary>
    /// Reel Sequence identifier.
    /// </summary>
    /// <example>8A</example>
    [Column("reel_seq")]
    public string ReelSequence { get; set; }

    /// <summary>
    /// User Bank3 code.
    /// </summary>
    /// <example>777</example>
    [Column("user_bank3")]
    public string UserBank3 { get; set; }

    /// <summary>
    /// Account Name.
    /// </summary>
    /// <example>PREPAY COLLECTION</example>
    [Column("user_name")]
    public string UserName { get; set; }

    /// <summary>
    /// User Identification Number.
    /// </summary>
    [Column("user_id")]
    public string UserId { get; set; }

    /// <summary>
    /// EFT allowed
    /// </summary>
    /// <example>0</example>
    [Column("eft_allowed")]
    public string EftAllowed { get; set; }

    /// <summary>
    /// Cheque Payment Format File.
    /// </summary>
    [Column("chq_format_383")]
    public string ChequeFormat383 { get; set; }

    /// <summary>
    /// Related Company.
    /// </summary>
    /// <example>1</example>
    [Column("company")]
    public string CompanyId { get; set; }

    /// <summary>
    /// Behalf of.
    /// </summary>
    /// <example>0</example>
    [Column("behalf")]
    public string Behalf { get; set; }

    /// <summary>
    /// Bank tape format file type.
    /// </summary>
    /// <example>GBP</example>
    [Column("fx_type_223")]
    public string FxType223 { get; set; }

    /// <summary>
    /// Bank tape national format file.
    /// </summary>
    /// <example>GBR</example>
    [Column("country_222")]
    public string Country222 { get; set; }

    /// <summary>
    /// Send format template file number identifier.
    /// </summary>
    /// <example>805</example>
    [Column("template_id")]
    public string TemplateId { get; set; }

    /// <summary>
    /// Prepaid bank account flag.
    /// </summary>
    /// <example>1</example>
    [Column("credit_card_fl")]
    public string CreditCardFlag { get; set; }

    /// <summary>
    /// Active flag.
    /// </summary>
    [Column("active_fl")]
    public string ActiveFlag { get; set; }

    /// <summary>
    /// Bank Type.
    /// </summary>
    /// <example>0</example>
    [Column("bank_type")]
    public string BankType { get; set; }

    /// <summary>
    /// Trust Project.
    /// </summary>
    [Column("t_proj")]
    public string TrustProject { get; set; }

    /// <summary>
    /// Trust name relative to account.
    /// </summary>
    [Column("t_name")]
    public string TrustName { get; set; }

    /// <summary>
    /// Trust Title.
    /// </summary>
    [Column("t_title")]
    public string TrustTitle { get; set; }

    /// <summary>
    /// Qldtrst flag.
    /// </summary>
    /// <example>1</example>
    [Column("qld_trust_fl")]
    public int QldTrustFlag { get; set; }

    /// <summary>
    /// Exclusive access to this bank account.
    /// </summary>
    /// <example>1</example>
    [Column("exclusive_fl")]
    public int ExclusiveFlag { get; set; }

    /// <summary>
    /// BBID.
    /// </summary>
    [Column("bb_id")]
    public string BbId { get; set; }

    /// <summary>
    /// Account Number.
    /// </summary>
    [Column("account_id")]
    public string AccountId { get; set; }

    /// <summary>
    /// IBAN Number.
    /// </summary>
    [Column("iban_no")]
    public string IbanNumber { get; set; }

    /// <summary>
    /// SWIFT/BIC.
    /// </summary>
    [Column("swift_bic")]
    public string SwiftBic { get; set; }

    /// <summary>
    /// Configures Entity Framework Core mapping for the <see cref="Bank"/> type.
    /// </summary>
    /// <param name="modelBuilder">The EF Core model builder.</param>
    /// <example>
    /// <code>
    /// protected override void OnModelCreating(ModelBuilder modelBuilder)
    /// {
    ///     Bank.ConfigureModelBuilder(modelBuilder);
    /// }
    /// </code>
    /// </example>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // Banks are keyed by a two-character code, and the bank relation of bankcoypc points at
        // this key.
        modelBuilder.Entity<Bank>(entity =>
        {
            entity.ToTable("banks");
            // BankId is the principal key used by BankCoyPc.Bank, so changing its type or length
            // must be matched on the bankcoypc side.
            entity.HasKey(e => e.BankId);

            entity.Property(e => e.BankId)
                .HasColumnName("bank_id")
                .HasMaxLength(2);

            // These string lengths become varchar limits in migrations; a longer value is rejected
            // by PostgreSQL on save rather than cut short.
            entity.Property(e => e.Name)
                .HasColumnName("name")
                .HasMaxLength(26);

            entity.Property(e => e.Description)
                .HasColumnName("des")
                .HasMaxLength(10);

            entity.Property(e => e.ReelSequence)
                .HasColumnName("reel_seq")
                .HasMaxLength(2);

            entity.Property(e => e.UserBank3)
                .HasColumnName("user_bank3")
                .HasMaxLength(3);

            entity.Property(e => e.UserName)
                .HasColumnName("user_name")
                .HasMaxLength(26);

            entity.Property(e => e.UserId)
                .HasColumnName("user_id")
                .HasMaxLength(6);

            entity.Property(e => e.EftAllowed)
                .HasColumnName("eft_allowed")
                .HasMaxLength(1);

            entity.Property(e => e.ChequeFormat383)
                .HasColumnName("chq_format_383")
                .HasMaxLength(5);

            // Company is a single character here and in bankbal and bankcoypc, so the three tables
            // can only be joined on company if the lengths stay equal.
            entity.Property(e => e.CompanyId)
                .HasColumnName("company")
                .HasMaxLength(1);

            entity.Property(e => e.Behalf)
                .HasColumnName("behalf")
                .HasMaxLength(1);

            entity.Property(e => e.FxType223)
                .HasColumnName("fx_type_223")
                .HasMaxLength(3);

            entity.Property(e => e.Country222)
                .HasColumnName("country_222")
                .HasMaxLength(3);

            entity.Property(e => e.TemplateId)
                .HasColumnName("template_id")
                .HasMaxLength(3);

            entity.Property(e => e.CreditCardFlag)
                .HasColumnName("credit_card_fl")
                .HasMaxLength(1);

            entity.Property(e => e.ActiveFlag)
                .HasColumnName("active_fl")
                .HasMaxLength(1);

            entity.Property(e => e.BankType)
                .HasColumnName("bank_type")
                .HasMaxLength(1);

            entity.Property(e => e.TrustProject)
                .HasColumnName("t_proj")
                .HasMaxLength(7);

            entity.Property(e => e.TrustName)
                .HasColumnName("t_name")
                .HasMaxLength(100);

            entity.Property(e => e.TrustTitle)
                .HasColumnName("t_title")
                .HasMaxLength(32);

            // QldTrustFlag and ExclusiveFlag are ints stored as numeric(1,0), so only -9 to 9 fit;
            // 10 fails on save.
            entity.Property(e => e.QldTrustFlag)
                .HasColumnName("qld_trust_fl")
                .HasColumnType("numeric(1,0)");

            entity.Property(e => e.ExclusiveFlag)
                .HasColumnName("exclusive_fl")
                .HasColumnType("numeric(1,0)");

            entity.Property(e => e.BbId)
                .HasColumnName("bb_id")
                .HasMaxLength(6);

            // Account, IBAN and SWIFT/BIC are kept as text so leading zeros and letters survive;
            // 40 characters leaves room for the longest IBAN and 11 matches a full BIC.
            entity.Property(e => e.AccountId)
                .HasColumnName("account_id")
                .HasMaxLength(10);

            entity.Property(e => e.IbanNumber)
                .HasColumnName("iban_no")
                .HasMaxLength(40);

            entity.Property(e => e.SwiftBic)
                .HasColumnName("swift_bic")
                .HasMaxLength(11);
        });
    }
}

using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Represents a row in the bankcoypc table.
/// </summary>
[Table("bankcoypc")]
public class BankCoyPc
{
    /// <summary>
    /// Bank identifier.
    /// </summary>
    /// <example>AN</example>
    [Column("bank_id")]
    public required string BankId { get; set; }

    /// <summary>
    /// Navigation property to the Bank table.
    /// </summary>
    public virtual Bank? Bank { get; set; }

    /// <summary>
    /// Company identifier.
    /// </summary>
    /// <example>1</example>
    [Column("company")]
    public required string CompanyId { get; set; }

    /// <summary>
    /// Profit centre identifier.
    /// </summary>
    /// <example>1</example>
    [Column("pc")]
    public required string ProfitCentreId { get; set; }

    /// <summary>
    /// Allowed flag.
    /// </summary>
    /// <example>1</example>
    [Column("allow")]
    public string Allowed { get; set; } = string.Empty;

    /// <summary>
    /// Configures Entity Framework Core mapping for the <see cref="BankCoyPc"/> type.
    /// </summary>
    /// <param name="modelBuilder">The EF Core model builder.</param>
    /// <example>
    /// <code>
    /// protected override void OnModelCreating(ModelBuilder modelBuilder)
    /// {
    ///     BankCoyPc.ConfigureModelBuilder(modelBuilder);
    /// }
    /// </code>
    /// </example>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // A row says whether one company and profit-centre pair may use one bank, keyed by all
        // three codes.
        modelBuilder.Entity<BankCoyPc>(entity =>
        {
            entity.ToTable("bankcoypc");
            // Each bank, company and profit-centre combination appears at most once, so a second
            // allow setting for the same pair updates the row rather than adding one.
            entity.HasKey(e => new { e.BankId, e.CompanyId, e.ProfitCentreId });

            entity.Property(e => e.BankId)
                .HasColumnName("bank_id")
                .HasMaxLength(2);

            entity.Property(e => e.CompanyId)
                .HasColumnName("company")
                .HasMaxLength(1);

            entity.Property(e => e.ProfitCentreId)
                .HasColumnName("pc")
                .HasMaxLength(1);

            // Allowed defaults to an empty string, which is neither Disabled nor Enabled in
            // BankCompanyPcAllowed.
            entity.Property(e => e.Allowed)
                .HasColumnName("allow")
                .HasMaxLength(1);

            // WithMany has no collection on Bank, so the relation is only navigable from this
            // side.
            entity.HasOne(e => e.Bank)
                .WithMany()
                .HasForeignKey(e => e.BankId)
                .HasPrincipalKey(b => b.BankId)
                .OnDelete(DeleteBehavior.NoAction);
        });
    }
}

using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Represents a row in the <c>auth_commit_org</c> table.
/// </summary>
[Table("auth_commit_org")]
public class AuthCommitOrg
{
    /// <summary>
    /// Rf.2.1.2 Past Purchase And Current Commit Folio
    /// </summary>
    /// <example>123456</example>
    [Column("rfolio_risk2do")]
    public string FolioRisk2do { get; set; } = string.Empty;

    /// <summary>
    /// Organisation Code
    /// </summary>
    /// <example>200301</example>
    [Column("org")]
    public string Organisation { get; set; } = string.Empty;

    /// <summary>
    /// Note 702 Folio
    /// </summary>
    /// <example>123456</example>
    [Column("nfolio_note_702")]
    public string FolioNote702 { get; set; } = string.Empty;

    /// <summary>
    /// Note 702 Reference
    /// </summary>
    [Column("note_702_t")]
    public string Note702Text { get; set; } = string.Empty;

    /// <summary>
    /// Amount Committed
    /// Authorised committed amount.
    /// </summary>
    /// <example>5000.00</example>
    [Column("amount")]
    public decimal Amount { get; set; }

    /// <summary>
    /// Sequence Number
    /// 1 to 999 (this is technical in nature, and is used to allow more than one row
    /// for a given folio/organisation combination if needed).
    /// </summary>
    /// <example>1</example>
    [Column("seq")]
    public int Sequence { get; set; }

    /// <summary>
    /// Configures Entity Framework Core mapping for the <see cref="AuthCommitOrg"/> type.
    /// </summary>
    /// <param name="modelBuilder">The EF Core model builder.</param>
    /// <example>
    /// <code>
    /// protected override void OnModelCreating(ModelBuilder modelBuilder)
    /// {
    ///     AuthCommitOrg.ConfigureModelBuilder(modelBuilder);
    /// }
    /// </code>
    /// </example>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // The key is folio, organisation and sequence together, so one folio may hold several rows
        // for the same organisation as long as each has its own sequence.
        modelBuilder.Entity<AuthCommitOrg>(entity =>
        {
            entity.ToTable("auth_commit_org");
            // Sequence is part of the key, so a second row for the same folio and organisation
            // needs a new sequence value; reusing one raises a key conflict on save.
            entity.HasKey(e => new { e.FolioRisk2do, e.Organisation, e.Sequence });

            entity.Property(e => e.FolioRisk2do)
                .HasColumnName("rfolio_risk2do")
                .HasMaxLength(9);

            entity.Property(e => e.Organisation)
                .HasColumnName("org")
                .HasMaxLength(6);

            // numeric(3,0) holds whole numbers up to 999 only, so a sequence of 1000 or more, or
            // any negative beyond -999, fails at the database even though the property is an int.
            entity.Property(e => e.Sequence)
                .HasColumnName("seq")
                .HasColumnType("numeric(3,0)");

            entity.Property(e => e.FolioNote702)
                .HasColumnName("nfolio_note_702")
                .HasMaxLength(9);

            entity.Property(e => e.Note702Text)
                .HasColumnName("note_702_t")
                .HasMaxLength(40);

            // numeric(20,2) keeps two decimal places, so 5000.005 is rounded by PostgreSQL to two
            // places on save; the integer part may have up to 18 digits.
            entity.Property(e => e.Amount)
                .HasColumnName("amount")
                .HasColumnType("numeric(20,2)");
        });
    }
}

using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using MiriLor.Definition;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Master reference table for Australian SCOA (Standard Chart of Accounts).
/// Maps to the PostgreSQL table <c>aus_scoa_m</c>.
/// </summary>
[Table("aus_scoa_m")]
public class MasterAusScoa
{
    /// <summary>Maps to PostgreSQL column <c>acc_num</c>, VARCHAR(6).</summary>
    [Column("acc_num")]
    public required string AccountNumber { get; set; }

    /// <summary>Maps to PostgreSQL column <c>account_name</c>, VARCHAR(256).</summary>
    [Column("account_name")]
    public string? AccountName { get; set; }

    /// <summary>Configures the entity model builder for this contract type.</summary>
    /// <param name="modelBuilder">The EF Core model builder.</param>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // Chart-of-accounts entries are keyed by a six-character account number; the name is
        // optional and limited to 256 characters.
        _ = modelBuilder.Entity<MasterAusScoa>(entity =>
        {
            // Only the table, key and two lengths are set here; everything else follows EF Core
            // conventions.
            _ = entity.ToTable("aus_scoa_m");
            // The account number is the sole key, so every account number appears at most once.
            _ = entity.HasKey(e => e.AccountNumber);

            // Max length 6 is validated only by the database column, not on assignment in C#.
            _ = entity.Property(e => e.AccountNumber)
                .HasColumnName("acc_num")
                .HasMaxLength(6);

            _ = entity.Property(e => e.AccountName)
                .HasColumnName("account_name")
                .HasMaxLength(256);
        });
    }
}

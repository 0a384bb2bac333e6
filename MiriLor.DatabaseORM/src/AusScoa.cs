/*
 * Maps the aus_scoa table through Entity Framework Core, with nullable reference types enabled so
 * that only the account name may be null.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("aus_scoa")]
public class AusScoa
{
    [Column("acc_num")]
    public required string AccountNumber { get; set; }

    [Column("account_name")]
    public string? AccountName { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<AusScoa>(entity =>
        {
            entity.ToTable("aus_scoa");
            // The account number alone is the key, at most six characters, so each number maps to
            // exactly one name.
            entity.HasKey(e => e.AccountNumber);

            entity.Property(e => e.AccountNumber).HasColumnName("acc_num").HasMaxLength(6);
            entity.Property(e => e.AccountName).HasColumnName("account_name").HasMaxLength(256);
        });
    }
}

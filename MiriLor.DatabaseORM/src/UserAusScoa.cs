/*
 * Maps the aus_scoa_u table of account numbers and names. ConfigureModelBuilder keys it by
 * AccountNumber, capped at six characters, and allows names of up to 256.
 */
namespace MiriLor.DatabaseORM.Objects.Contract;

using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

[Table("aus_scoa_u")]
public class UserAusScoa
{
    [Column("acc_num")]
    public required string AccountNumber { get; set; }

    [Column("account_name")]
    public string? AccountName { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<UserAusScoa>(entity =>
        {
            // This is the same table name as the attribute; the fluent setting wins if they
            // diverge.
            entity.ToTable("aus_scoa_u");
            entity.HasKey(e => e.AccountNumber);
            entity.Property(e => e.AccountNumber).HasColumnName("acc_num").HasMaxLength(6);
            entity.Property(e => e.AccountName).HasColumnName("account_name").HasMaxLength(256);
        });
    }
}

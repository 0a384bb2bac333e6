/*
 * Maps the aptran_lookup table to an Entity Framework Core entity keyed by org and ffolio_accpay,
 * with a set of old_ columns alongside that key. ConfigureModelBuilder sets the composite key and
 * the column lengths. No relationship to other entities is configured, even though org and
 * ffolio_accpay share their names and lengths (6 and 9) with columns of ApCreditReq.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("aptran_lookup")]
public class ApTranLookup
{
    /// <summary>
    /// Every string starts as string.Empty, so a newly constructed instance holds no nulls, and a
    /// field left unset is saved as an empty string rather than NULL.
    /// </summary>
    [Column("org")]
    public string OrgId { get; set; } = string.Empty;

    [Column("ffolio_accpay")]
    public string FolioAccpay { get; set; } = string.Empty;

    [Column("old_supp")]
    public string OldSupplier { get; set; } = string.Empty;

    [Column("old_folio")]
    public string OldFolio { get; set; } = string.Empty;

    [Column("old_ord")]
    public string OldOrder { get; set; } = string.Empty;

    [Column("old_proj")]
    public string OldProject { get; set; } = string.Empty;

    [Column("old_alloc")]
    public string OldAllocation { get; set; } = string.Empty;

    [Column("old_chqno")]
    public string OldChequeNumber { get; set; } = string.Empty;

    [Column("old_des")]
    public string OldDescription { get; set; } = string.Empty;

    #region Model Configuration
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<ApTranLookup>(entity =>
        {
            entity.ToTable("aptran_lookup");
            // Allows one row per org and folio pair, so adding a second row with the same pair is
            // rejected by EF's tracking or by the database.
            entity.HasKey(e => new { e.OrgId, e.FolioAccpay });

            entity.Property(e => e.OrgId)
                .HasColumnName("org")
                .HasMaxLength(6);

            entity.Property(e => e.FolioAccpay)
                .HasColumnName("ffolio_accpay")
                .HasMaxLength(9);

            entity.Property(e => e.OldSupplier)
                .HasColumnName("old_supp")
                .HasMaxLength(5);

            entity.Property(e => e.OldFolio)
                .HasColumnName("old_folio")
                .HasMaxLength(7);

            entity.Property(e => e.OldOrder)
                .HasColumnName("old_ord")
                .HasMaxLength(6);

            entity.Property(e => e.OldProject)
                .HasColumnName("old_proj")
                .HasMaxLength(6);

            entity.Property(e => e.OldAllocation)
                .HasColumnName("old_alloc")
                .HasMaxLength(4);

            entity.Property(e => e.OldChequeNumber)
                .HasColumnName("old_chqno")
                .HasMaxLength(6);

            entity.Property(e => e.OldDescription)
                .HasColumnName("old_des")
                .HasMaxLength(30);


        });
    }
    #endregion
}

/*
 * Maps one row of the xid table, an organisation or registered-position record holding names,
 * address, contact and status values, to an Entity Framework Core entity. Column names come from
 * attributes on each property and are repeated in ConfigureModelBuilder, which also sets the key,
 * value generation and maximum lengths. Where the two disagree, the fluent setting wins, so a
 * renamed column has to change in both places.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// The table name is also set by ToTable in ConfigureModelBuilder, and both must name the same
/// table.
/// </summary>
[Table("xid")]
public class Xid
{
    /// <summary>
    ///     Xid type:
    ///     O = Organisation,
    ///     R = Rpc (registered positions)
    /// </summary>
    [Column("type"), StringLength(1), RegularExpression("^[OR]$", ErrorMessage = "Xid type O (Organisation), or R (Rpc)")]
    public string Type { get; set; } = XidTypes.Organisation;

    /// <summary>
    /// This is the primary key and its value is generated by the store, so leave it at 0 on a new
    /// entity; after SaveChanges it holds the assigned number.
    /// </summary>
    [Column("xid_seq")]
    public int XidSequence { get; set; }

    [Column("given_trading_name")]
    public string? GivenTradingName { get; set; }

    [Column("family_legal_name")]
    public string? FamilyLegalName { get; set; }

    [Column("address1")]
    public string? Address1 { get; set; }

    [Column("address2")]
    public string? Address2 { get; set; }

    [Column("town")]
    public string? Town { get; set; }

    [Column("state")]
    public string? State { get; set; }

    [Column("postcode")]
    public string? Postcode { get; set; }

    [Column("country")]
    public string? Country { get; set; }

    [Column("country_222")]
    public string? Country222 { get; set; }

    /// <summary>
    ///     Australian Business Number
    /// </summary>
    [Column("abn")]
    public string? Abn { get; set; }

    [Column("mobile")]
    public string? Mobile { get; set; }

    [Column("phone")]
    public string? Phone { get; set; }

    [Column("email")]
    public string? Email { get; set; }

    [Column("sex")]
    public string? Sex { get; set; }

    /// <summary>
    /// Held as text, not a number; the fluent limit allows at most four characters, such as "1985".
    /// </summary>
    [Column("year_of_birth")]
    public string? YearOfBirth { get; set; }

    [Column("nfolio_note_120")]
    public string? NfolioNote120 { get; set; }

    /// <summary>
    ///     Description of nfolio_note_120
    /// </summary>
    [Column("note_120_t")]
    public string? Note120T { get; set; }

    [Column("employing_org")]
    public string? EmployingOrg { get; set; }

    [Column("new_rpc")]
    public string? NewRpc { get; set; }

    [Column("new_org")]
    public string? NewOrg { get; set; }

    [Column("last_proj")]
    public string? LastProj { get; set; }

    /// <summary>
    /// Stored as at most one character; no allowed values are checked in this class.
    /// </summary>
    [Column("active_fl")]
    public string? ActiveFlag { get; set; }

    /// <summary>
    /// Adds the entity's key, table and column rules to the model builder passed in, so it must run
    /// while that model is being built.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Xid>(entity =>
        {
            // The key is the generated sequence alone, so two rows can share every other value,
            // including Type.
            entity.HasKey(e => e.XidSequence);

            entity.ToTable("xid");

            // ValueGeneratedOnAdd makes Entity Framework leave the column out of the INSERT when
            // the property still holds its default of 0, and then read the new value back.
            entity.Property(e => e.XidSequence)
                  .HasColumnName("xid_seq")
                  .ValueGeneratedOnAdd()
                  .IsRequired();

            // The RegularExpression attribute on Type is validation metadata that Entity Framework
            // does not check on save. Only the length of 1 and the not-null rule shape the column.
            entity.Property(e => e.Type)
                  .HasColumnName("type")
                  .HasMaxLength(1)
                  .IsRequired();

            // These limits size the columns in the model. Entity Framework does not trim a longer
            // string, so a 61-character trading name goes to the database as it is.
            entity.Property(e => e.GivenTradingName)
                  .HasColumnName("given_trading_name")
                  .HasMaxLength(60);

            entity.Property(e => e.FamilyLegalName)
                  .HasColumnName("family_legal_name")
                  .HasMaxLength(60);

            entity.Property(e => e.Address1)
                  .HasColumnName("address1")
                  .HasMaxLength(40);

            entity.Property(e => e.Address2)
                  .HasColumnName("address2")
                  .HasMaxLength(40);

            entity.Property(e => e.Town)
                  .HasColumnName("town")
                  .HasMaxLength(30);

            entity.Property(e => e.State)
                  .HasColumnName("state")
                  .HasMaxLength(10);

            entity.Property(e => e.Postcode)
                  .HasColumnName("postcode")
                  .HasMaxLength(10);

            entity.Property(e => e.Country)
                  .HasColumnName("country")
                  .HasMaxLength(20);

            entity.Property(e => e.Country222)
                  .HasColumnName("country_222")
                  .HasMaxLength(3);

            // Eleven characters fits an eleven-digit number with no spaces. A spaced form such as
            // "12 345 678 901" has 14 characters and exceeds the limit.
            entity.Property(e => e.Abn)
                  .HasColumnName("abn")
                  .HasMaxLength(11);

            entity.Property(e => e.Mobile)
                  .HasColumnName("mobile")
                  .HasMaxLength(20);

            entity.Property(e => e.Phone)
                  .HasColumnName("phone")
                  .HasMaxLength(20);

            entity.Property(e => e.Email)
                  .HasColumnName("email")
                  .HasMaxLength(55);

            entity.Property(e => e.Sex)
                  .HasColumnName("sex")
                  .HasMaxLength(1);

            entity.Property(e => e.YearOfBirth)
                  .HasColumnName("year_of_birth")
                  .HasMaxLength(4);

            entity.Property(e => e.NfolioNote120)
                  .HasColumnName("nfolio_note_120")
                  .HasMaxLength(9);

            entity.Property(e => e.Note120T)
                  .HasColumnName("note_120_t")
                  .HasMaxLength(40);

            // The reference columns below allow only 6 or 7 characters, so each can hold only a
            // short code.
            entity.Property(e => e.EmployingOrg)
                  .HasColumnName("employing_org")
                  .HasMaxLength(6);

            entity.Property(e => e.NewRpc)
                  .HasColumnName("new_rpc")
                  .HasMaxLength(6);

            entity.Property(e => e.NewOrg)
                  .HasColumnName("new_org")
                  .HasMaxLength(6);

            entity.Property(e => e.LastProj)
                  .HasColumnName("last_proj")
                  .HasMaxLength(7);

            // Like every optional column here, this one can be null and has no default value set
            // in the model.
            entity.Property(e => e.ActiveFlag)
                  .HasColumnName("active_fl")
                  .HasMaxLength(1);
        });
    }
}

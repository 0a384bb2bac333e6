/*
 * Maps rows of the paysuperprov table to an EF Core entity whose identity is the four required
 * strings taken together, with the remaining columns as optional text. The attributes on the class
 * name the table and columns. ConfigureModelBuilder repeats those names through the fluent API and
 * adds the composite key and length limits, which the attributes don't carry. Without that method
 * the attributes give EF Core no key for this entity, since no property follows the Id naming
 * convention.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("paysuperprov")]
public class PaySuperProv
{
    /// <summary>
    /// The four required properties form the key, so an object initializer must set each one, and
    /// two rows that differ only in nullable columns would clash.
    /// </summary>
    [Column("company")]
    public required string CompanyId { get; set; }
    [Column("org")]
    public required string OrgId { get; set; }
    [Column("element_525")]
    public required string Element525 { get; set; }
    [Column("payseq")]
    public required string PaySequence { get; set; }
    [Column("des")]
    public string? Description { get; set; }
    [Column("policy_number")]
    public string? PolicyNumber { get; set; }
    [Column("nfolio_note_502")]
    public string? NfolioNote502 { get; set; }
    [Column("note_502_t")]
    public string? Note502T { get; set; }
    [Column("spin")]
    public string? Spin { get; set; }
    [Column("pay_method")]
    public string? PayMethod { get; set; }
    [Column("active_fl")]
    public string? ActiveFlag { get; set; }

    /// <summary>
    /// Fluent settings take precedence over the attributes, so a column rename made only in an
    /// attribute is ignored once this runs.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PaySuperProv>(entity =>
        {
            entity.ToTable("paysuperprov");

            // No single property is unique alone, so a lookup needs all four values, and Find
            // takes them in this order: company, org, Element525, sequence.
            entity.HasKey(e => new
            {
                e.CompanyId,
                e.OrgId,
                e.Element525,
                e.PaySequence
            });

            entity.Property(e => e.CompanyId)
                .HasColumnName("company")
                .HasMaxLength(1);

            entity.Property(e => e.OrgId)
                .HasColumnName("org")
                .HasMaxLength(6);

            entity.Property(e => e.Element525)
                .HasColumnName("element_525")
                .HasMaxLength(2);

            entity.Property(e => e.PaySequence)
                .HasColumnName("payseq")
                .HasMaxLength(4);

            entity.Property(e => e.Description)
                .HasColumnName("des")
                .HasMaxLength(30);

            entity.Property(e => e.PolicyNumber)
                .HasColumnName("policy_number")
                .HasMaxLength(15);

            entity.Property(e => e.NfolioNote502)
                .HasColumnName("nfolio_note_502")
                .HasMaxLength(9);

            entity.Property(e => e.Note502T)
                .HasColumnName("note_502_t")
                .HasMaxLength(40);

            entity.Property(e => e.Spin)
                .HasColumnName("spin")
                .HasMaxLength(20);

            entity.Property(e => e.PayMethod)
                .HasColumnName("pay_method")
                .HasMaxLength(1);

            entity.Property(e => e.ActiveFlag)
                .HasColumnName("active_fl")
                .HasMaxLength(1);        });
    }
}

/*
 * Maps each row of the paysuperid table to a PaySuperId entity, keyed by the combination of
 * company, product, element 5.20 and pay sequence. The Table and Column attributes and
 * ConfigureModelBuilder name the same table and columns. Where both are set, the fluent calls win,
 * so a rename has to be made in both places to keep them in step. ConfigureModelBuilder also
 * supplies the composite key and the column sizes, which the attributes alone do not give.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    /// <summary>
    /// No property is named Id or PaySuperIdId, so EF Core finds no key by convention. The model
    /// only becomes valid once ConfigureModelBuilder declares the composite key.
    /// </summary>
    [Table("paysuperid")]
    public class PaySuperId
    {
        /// <summary>
        /// Company Identifier
        /// </summary>
        [Column("company")]
        public required string CompanyId { get; set; }

        /// <summary>
        /// Product Identifier
        /// </summary>
        [Column("product_id")]
        public required string ProductId { get; set; }

        /// <summary>
        /// Element 5.20
        /// </summary>
        [Column("element_520")]
        public required string Element520 { get; set; }

        /// <summary>
        /// Pay Sequence
        /// </summary>
        [Column("payseq")]
        public required string PaySequence { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        [Column("des")]
        public string? Description { get; set; }

        /// <summary>
        /// Policy Number
        /// </summary>
        [Column("policy_number")]
        public string? PolicyNumber { get; set; }

        /// <summary>
        /// Folio Note 502
        /// </summary>
        [Column("nfolio_note_502")]
        public string? NfolioNote502 { get; set; }

        /// <summary>
        /// Note 502 Type
        /// </summary>
        [Column("note_502_t")]
        public string? Note502T { get; set; }

        /// <summary>
        /// Fund Type 528
        /// </summary>
        [Column("fund_type_528")]
        public string? FundType528 { get; set; }

        /// <summary>
        /// Active Flag
        /// </summary>
        [Column("active_fl")]
        public string? ActiveFlag { get; set; }

        /// <summary>
        /// Account Name
        /// </summary>
        [Column("account_name")]
        public string? AccountName { get; set; }

        /// <summary>
        /// Australian Business Number
        /// </summary>
        [Column("abn")]
        public string? Abn { get; set; }

        /// <summary>
        /// ESA
        /// </summary>
        [Column("esa")]
        public string? Esa { get; set; }

        /// <summary>
        /// Bank BSB (Bank-State-Branch)
        /// </summary>
        [Column("bb_id")]
        public string? Bsb { get; set; }

        /// <summary>
        /// Account Identifier
        /// </summary>
        [Column("account_id")]
        public string? AccountId { get; set; }

        /// <summary>
        /// Configure the entity type in the Entity Framework model builder.
        /// </summary>
        /// <param name="modelBuilder">The model builder instance.</param>
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<PaySuperId>(entity =>
            {
                entity.ToTable("paysuperid");

                // The order of the four properties fixes the primary key's column order, and
                // DbSet.Find expects its values in this same order, e.g. Find(company, productId,
                // element520, payseq). All four are required strings, so none may be null when a
                // row is saved.
                entity.HasKey(e => new { e.CompanyId, e.ProductId, e.Element520, e.PaySequence });

                // These four key lengths match the same columns in PaySuper (1, 18, 6 and 4), so a
                // value that fits one table fits the other. EF Core does not check lengths before
                // saving; an over-long value is left for the database column to reject.
                entity.Property(e => e.CompanyId)
                    .HasColumnName("company")
                    .HasMaxLength(1);

                entity.Property(e => e.ProductId)
                    .HasColumnName("product_id")
                    .HasMaxLength(18);

                entity.Property(e => e.Element520)
                    .HasColumnName("element_520")
                    .HasMaxLength(6);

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

                entity.Property(e => e.FundType528)
                    .HasColumnName("fund_type_528")
                    .HasMaxLength(1);

                entity.Property(e => e.ActiveFlag)
                    .HasColumnName("active_fl")
                    .HasMaxLength(1);

                entity.Property(e => e.AccountName)
                    .HasColumnName("account_name")
                    .HasMaxLength(26);

                entity.Property(e => e.Abn)
                    .HasColumnName("abn")
                    .HasMaxLength(11);

                entity.Property(e => e.Esa)
                    .HasColumnName("esa")
                    .HasMaxLength(99);

                // The property is named Bsb but the column is bb_id, so SQL written by hand must
                // use the column name.
                entity.Property(e => e.Bsb)
                    .HasColumnName("bb_id")
                    .HasMaxLength(6);

                // A property added to the class without a Property call here still maps through
                // its Column attribute, but it gets no length limit.
                entity.Property(e => e.AccountId)
                    .HasColumnName("account_id")
                    .HasMaxLength(10);
            });
        }
    }
}

/*
 * Maps one row of the "orgcust" table, which holds customer settings for an organisation within a
 * company and profit centre, to an Entity Framework Core entity. The attributes on the properties
 * name the table and columns. ConfigureModelBuilder repeats those names in the fluent API and adds
 * the composite key, the maximum column lengths and the link back to Organisation. A row is
 * identified by three codes together, and OrgId doubles as the foreign key to the organisation
 * those codes belong to.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace MiriLor.DatabaseORM.Objects.Contract
{
[Table("orgcust")]
public class OrgCustomer
{
    /// <summary>
    /// org: Organisation link [primary key]
    /// </summary>
    [Column("org")]
    public required string OrgId
    {
        get; set;
    }

    /// <summary>
    /// Navigation property to Organisation
    /// </summary>
    public virtual Organisation Organisation
    {
        get; set;
    }

    /// <summary>
    /// company: Company [primary key]
    /// </summary>
    [Column("company")]
    public required string CompanyId
    {
        get; set;
    }

    /// <summary>
    /// pc: Profit centre [primary key]
    /// </summary>
    [Column("pc")]
    public required string ProfitCentreId
    {
        get; set;
    }

    /// <summary>
    /// Discount_322: Discount level-322
    /// </summary>
    [Column("discount_322")]
    public string Discount322
    {
        get; set;
    }

    /// <summary>
    /// credit_limit: Credit Limit
    /// </summary>
    [Column("credit_limit")]
    public string CreditLimit
    {
        get; set;
    }

    /// <summary>
    /// credit_type_324: Credit Type-324
    /// </summary>
    [Column("credit_type_324")]
    public string CreditType324
    {
        get; set;
    }

    /// <summary>
    /// rpc_cust: Customer Representative
    /// </summary>
    [Column("rpc_cust")]
    public string RpcCustomer
    {
        get; set;
    }

    /// <summary>
    /// nFolio_note_102: nFolio note-102
    /// </summary>
    [Column("nfolio_note_102")]
    public string NfolioNote102
    {
        get; set;
    }

    /// <summary>
    /// note_102_t: Notepad of 102
    /// </summary>
    [Column("note_102_t")]
    public string Note102t
    {
        get; set;
    }

    /// <summary>
    /// Risk_rating_232: Risk rating-232
    /// </summary>
    [Column("risk_rating_232")]
    public string RiskRating232
    {
        get; set;
    }

        /// <summary>
        /// Registers the entity on the given ModelBuilder: its table, its three-part key, its
        /// column names and lengths, and a many-to-one link to Organisation with no collection on
        /// the Organisation side. Because delete is set to NoAction, EF Core does not remove these
        /// rows when their organisation is deleted.
        /// </summary>
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {

        modelBuilder.Entity<OrgCustomer>(entity =>
        {
            entity.ToTable("orgcust");

            // Composite primary key
            entity.HasKey(e => new { e.OrgId, e.CompanyId, e.ProfitCentreId });

            // Six characters, the same as Organisation.Id, so any organisation code fits in this
            // foreign key column.
            entity.Property(e => e.OrgId)
                .HasColumnName("org")
                .HasMaxLength(6);

            // CompanyId and ProfitCentreId are one character each and form the key together with
            // OrgId. For example, ("ABC123","A","1") and ("ABC123","A","2") are separate rows for
            // the same organisation.
            entity.Property(e => e.CompanyId)
                .HasColumnName("company")
                .HasMaxLength(1);

            entity.Property(e => e.ProfitCentreId)
                .HasColumnName("pc")
                .HasMaxLength(1);

            entity.Property(e => e.Discount322)
                .HasColumnName("discount_322")
                .HasMaxLength(1);

            // The credit limit is kept as text of up to 20 characters, so any arithmetic or
            // comparison on it needs parsing first.
            entity.Property(e => e.CreditLimit)
                .HasColumnName("credit_limit")
                .HasMaxLength(20);

            entity.Property(e => e.CreditType324)
                .HasColumnName("credit_type_324")
                .HasMaxLength(1);

            entity.Property(e => e.RpcCustomer)
                .HasColumnName("rpc_cust")
                .HasMaxLength(6);

            entity.Property(e => e.NfolioNote102)
                .HasColumnName("nfolio_note_102")
                .HasMaxLength(9);

            entity.Property(e => e.Note102t)
                .HasColumnName("note_102_t")
                .HasMaxLength(40);

            entity.Property(e => e.RiskRating232)
                .HasColumnName("risk_rating_232")
                .HasMaxLength(1);

            // Foreign key relationship to Organisation
            entity.HasOne(d => d.Organisation)
                .WithMany()
                .HasForeignKey(d => d.OrgId)
                .HasPrincipalKey(p => p.Id)
                .OnDelete(DeleteBehavior.NoAction);
        });
    }
}
}

/*
 * Maps one row of the paygs table to an Entity Framework Core entity keyed by four columns:
 * GovernmentYear, Company, RpcId and StartId. Apart from two numeric columns and one timestamp,
 * every column is stored as bounded text, including those whose names read as dates or amounts.
 * The Column attributes name the columns, and ConfigureModelBuilder, which must run against the
 * context's ModelBuilder before use, adds the key, sizes, numeric types and the UTC conversion for
 * AutoICreateDate.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("paygs")]
public class PayGs
{
    /// <summary>
    /// The four members marked required are exactly the key members, so every object initializer
    /// must supply a complete key.
    /// </summary>
    [Column("gov_year")]
    public required string GovernmentYear { get; set; }
    
    [Column("company")]
    public required string Company { get; set; }
    
    /// <summary>
    /// The property is RpcId but the column is rpc, named both by this attribute and by
    /// HasColumnName below.
    /// </summary>
    [Column("rpc")]
    public required string RpcId { get; set; }
    
    /// <summary>
    /// Last key part, stored as numeric(2,0): only whole numbers from -99 to 99 fit, and PostgreSQL
    /// rounds a fraction such as 1.5 to 2 when it stores it.
    /// </summary>
    [Column("start_id")]
    public required decimal StartId { get; set; }
    
    [Column("surname")]
    public string Surname { get; set; }
    
    [Column("given_name")]
    public string GivenName { get; set; }
    
    [Column("second_given_name")]
    public string SecondGivenName { get; set; }
    
    [Column("address1")]
    public string Address1 { get; set; }
    
    [Column("address2")]
    public string Address2 { get; set; }
    
    [Column("town")]
    public string Town { get; set; }
    
    [Column("state")]
    public string State { get; set; }
    
    [Column("postcode")]
    public string Postcode { get; set; }
    
    [Column("country")]
    public string Country { get; set; }
    
    /// <summary>
    /// Held as text of up to 8 characters rather than a date type, so the database neither checks
    /// nor parses it; the same holds for PeriodStartDate and PeriodEndDate.
    /// </summary>
    [Column("birth_date")]
    public string BirthDate { get; set; }
    
    [Column("income_type")]
    public string IncomeType { get; set; }
    
    [Column("com_dev_proj")]
    public string CommunityDevelopmentProject { get; set; }
    
    [Column("fringe_benefits")]
    public string FringeBenefits { get; set; }
    
    [Column("amend")]
    public string Amendment { get; set; }
    
    [Column("employer_super")]
    public string EmployerSuper { get; set; }
    
    [Column("lumpa_type")]
    public string LumpAType { get; set; }
    
    [Column("giving")]
    public string Giving { get; set; }
    
    [Column("union_fees")]
    public string UnionFees { get; set; }
    
    [Column("exempt_fx")]
    public string ExemptForeignEmploymentIncome { get; set; }
    
    [Column("deduct_annuity")]
    public string DeductibleAnnuity { get; set; }
    
    [Column("period_start_date")]
    public string PeriodStartDate { get; set; }
    
    [Column("period_end_date")]
    public string PeriodEndDate { get; set; }
    
    /// <summary>
    /// Amount-named columns such as this one, GrossPayments and the Lump fields are text of up to 8
    /// characters, so sums need parsing in code and query comparisons are by text, where '9' orders
    /// after '10'.
    /// </summary>
    [Column("total_tax_withheld")]
    public string TotalTaxWithheld { get; set; }
    
    [Column("gross_payments")]
    public string GrossPayments { get; set; }
    
    [Column("total_allowances")]
    public string TotalAllowances { get; set; }
    
    [Column("lumpa")]
    public string LumpA { get; set; }
    
    [Column("lumpb")]
    public string LumpB { get; set; }
    
    [Column("lumpd")]
    public string LumpD { get; set; }
    
    [Column("lumpe")]
    public string LumpE { get; set; }
    
    [Column("etp_done_fl")]
    public string EtpDoneFlag { get; set; }
    
    /// <summary>
    /// Nullable and stored as numeric(8,0), so whole numbers up to 99,999,999 in size fit.
    /// </summary>
    [Column("sbr_number")]
    public decimal? SbrNumber { get; set; }
    
    [Column("mag_run")]
    public string MagRun { get; set; }
    
    [Column("rpc_creator")]
    public string RpcCreator { get; set; }
    
    /// <summary>
    /// Same conversion as PayGc's timestamp: non-UTC values are shifted to UTC on save and read
    /// values are stamped Kind Utc.
    /// </summary>
    [Column("auto_i_create_date")]
    public DateTime? AutoICreateDate { get; set; }
    
    [Column("fbt_exempt_fl")]
    public string FbtExemptFlag { get; set; }

    /// <summary>
    /// HasMaxLength only sizes the column for migrations; EF Core does not trim or reject a longer
    /// string before saving, so the database decides what happens to it.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PayGs>(entity =>
        {
            // Key order is year, company, RpcId, StartId; one year and company can hold many rows,
            // told apart by RpcId and then StartId, so two rows sharing RpcId differ only in
            // StartId.
            entity.HasKey(e => new { e.GovernmentYear, e.Company, e.RpcId, e.StartId });

            entity
                .Property(e => e.GovernmentYear)
                .HasColumnName("gov_year")
                .HasMaxLength(4)
                .IsRequired();

            entity
                .Property(e => e.Company)
                .HasColumnName("company")
                .HasMaxLength(1)
                .IsRequired();

            // IsRequired marks the column not null, matching the required modifier on the
            // property.
            entity
                .Property(e => e.RpcId)
                .HasColumnName("rpc")
                .HasMaxLength(6)
                .IsRequired();

            // No IsRequired call, yet the decimal is not nullable and is a key part, so the column
            // is still not null.
            entity
                .Property(e => e.StartId)
                .HasColumnName("start_id")
                .HasColumnType("numeric(2,0)");

            entity
                .Property(e => e.Surname)
                .HasColumnName("surname")
                .HasMaxLength(30);

            entity
                .Property(e => e.GivenName)
                .HasColumnName("given_name")
                .HasMaxLength(15);

            entity
                .Property(e => e.SecondGivenName)
                .HasColumnName("second_given_name")
                .HasMaxLength(15);

            entity
                .Property(e => e.Address1)
                .HasColumnName("address1")
                .HasMaxLength(38);

            entity
                .Property(e => e.Address2)
                .HasColumnName("address2")
                .HasMaxLength(38);

            entity
                .Property(e => e.Town)
                .HasColumnName("town")
                .HasMaxLength(27);

            entity
                .Property(e => e.State)
                .HasColumnName("state")
                .HasMaxLength(3);

            entity
                .Property(e => e.Postcode)
                .HasColumnName("postcode")
                .HasMaxLength(4);

            entity
                .Property(e => e.Country)
                .HasColumnName("country")
                .HasMaxLength(20);

            entity
                .Property(e => e.BirthDate)
                .HasColumnName("birth_date")
                .HasMaxLength(8);

            entity
                .Property(e => e.IncomeType)
                .HasColumnName("income_type")
                .HasMaxLength(1);

            entity
                .Property(e => e.CommunityDevelopmentProject)
                .HasColumnName("com_dev_proj")
                .HasMaxLength(8);

            entity
                .Property(e => e.FringeBenefits)
                .HasColumnName("fringe_benefits")
                .HasMaxLength(8);

            entity
                .Property(e => e.Amendment)
                .HasColumnName("amend")
                .HasMaxLength(1);

            entity
                .Property(e => e.EmployerSuper)
                .HasColumnName("employer_super")
                .HasMaxLength(8);

            entity
                .Property(e => e.LumpAType)
                .HasColumnName("lumpa_type")
                .HasMaxLength(1);

            entity
                .Property(e => e.Giving)
                .HasColumnName("giving")
                .HasMaxLength(8);

            entity
                .Property(e => e.UnionFees)
                .HasColumnName("union_fees")
                .HasMaxLength(8);

            entity
                .Property(e => e.ExemptForeignEmploymentIncome)
                .HasColumnName("exempt_fx")
                .HasMaxLength(8);

            entity
                .Property(e => e.DeductibleAnnuity)
                .HasColumnName("deduct_annuity")
                .HasMaxLength(8);

            entity
                .Property(e => e.PeriodStartDate)
                .HasColumnName("period_start_date")
                .HasMaxLength(8);

            entity
                .Property(e => e.PeriodEndDate)
                .HasColumnName("period_end_date")
                .HasMaxLength(8);

            entity
                .Property(e => e.TotalTaxWithheld)
                .HasColumnName("total_tax_withheld")
                .HasMaxLength(8);

            entity
                .Property(e => e.GrossPayments)
                .HasColumnName("gross_payments")
                .HasMaxLength(8);

            entity
                .Property(e => e.TotalAllowances)
                .HasColumnName("total_allowances")
                .HasMaxLength(8);

            entity
                .Property(e => e.LumpA)
                .HasColumnName("lumpa")
                .HasMaxLength(8);

            entity
                .Property(e => e.LumpB)
                .HasColumnName("lumpb")
                .HasMaxLength(8);

            entity
                .Property(e => e.LumpD)
                .HasColumnName("lumpd")
                .HasMaxLength(8);

            entity
                .Property(e => e.LumpE)
                .HasColumnName("lumpe")
                .HasMaxLength(8);

            entity
                .Property(e => e.EtpDoneFlag)
                .HasColumnName("etp_done_fl")
                .HasMaxLength(1);

            // Like StartId, any fraction is rounded to a whole number on save, so 12.6 is stored
            // as 13.
            entity
                .Property(e => e.SbrNumber)
                .HasColumnName("sbr_number")
                .HasColumnType("numeric(8,0)");

            entity
                .Property(e => e.MagRun)
                .HasColumnName("mag_run")
                .HasMaxLength(1);

            entity
                .Property(e => e.RpcCreator)
                .HasColumnName("rpc_creator")
                .HasMaxLength(6);

            // A DateTime with Kind Unspecified, such as one built from a bare year, month and day,
            // is treated as local by ToUniversalTime and shifted by the machine's offset before
            // saving.
            entity.Property(e => e.AutoICreateDate)
                .HasColumnName("auto_i_create_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue
                        ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime())
                        : (DateTime?)null, 
                    v => v.HasValue 
                        ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) 
                        : null);

            // One-character column; the fluent call sets only name and size, leaving nullability
            // to EF Core's conventions.
            entity
                .Property(e => e.FbtExemptFlag)
                .HasColumnName("fbt_exempt_fl")
                .HasMaxLength(1);
        });
    }
}

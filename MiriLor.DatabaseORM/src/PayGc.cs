/*
 * Maps one row of the paygc table, keyed by GovernmentYear plus Company, to an Entity Framework
 * Core entity whose other columns are optional text and one creation timestamp. The attributes
 * name the table and columns, while ConfigureModelBuilder repeats those names and adds the key,
 * text sizes and a UTC conversion for the timestamp. That static method must run against the
 * context's ModelBuilder before the model is used, because EF Core's conventions find no key on
 * this class by themselves.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// The class has no property named Id or PayGcId, so only the key declared in ConfigureModelBuilder
/// makes it a valid entity.
/// </summary>
[Table("paygc")]
public class PayGc
{
    [Column("gov_year")]
    public string GovernmentYear { get; set; }
    
    [Column("company")]
    public string Company { get; set; }
    
    [Column("legal_name")]
    public string LegalName { get; set; }
    
    [Column("abn")]
    public string Abn { get; set; }
    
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
    
    [Column("contact_name")]
    public string ContactName { get; set; }
    
    [Column("contact_phone")]
    public string ContactPhone { get; set; }
    
    [Column("fax")]
    public string Fax { get; set; }
    
    [Column("email")]
    public string Email { get; set; }
    
    [Column("rpc_creator")]
    public string RpcCreator { get; set; }
    
    [Column("auto_i_create_date")]
    public DateTime? AutoICreateDate { get; set; }

    /// <summary>
    /// Fluent settings here override the Column attributes above when they disagree, so a column
    /// rename has to be made here to take effect.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PayGc>(entity =>
        {
            // Two-part key ordered year then company; EF Core cannot track two instances with the
            // same pair in one context.
            entity.HasKey(e => new { e.GovernmentYear, e.Company });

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

            entity
                .Property(e => e.LegalName)
                .HasColumnName("legal_name")
                .HasMaxLength(200);

            entity
                .Property(e => e.Abn)
                .HasColumnName("abn")
                .HasMaxLength(11);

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
                .Property(e => e.ContactName)
                .HasColumnName("contact_name")
                .HasMaxLength(38);

            entity
                .Property(e => e.ContactPhone)
                .HasColumnName("contact_phone")
                .HasMaxLength(15);

            entity
                .Property(e => e.Fax)
                .HasColumnName("fax")
                .HasMaxLength(15);

            entity
                .Property(e => e.Email)
                .HasColumnName("email")
                .HasMaxLength(76);

            entity
                .Property(e => e.RpcCreator)
                .HasColumnName("rpc_creator")
                .HasMaxLength(6);

            // On write a null stays null, a UTC value passes unchanged and any other Kind goes
            // through ToUniversalTime, which treats Unspecified as local; 10:00 Local at UTC+10 is
            // stored as 00:00. On read the value is only stamped Kind Utc, so it returns as 00:00
            // UTC.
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
        });
    }
}

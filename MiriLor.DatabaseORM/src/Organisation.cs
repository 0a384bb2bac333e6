/*
 * Maps one row of the "orgs" table, the organisation master record, to an Entity Framework Core
 * entity. Id, stored in column "org", is the single-column key, and every other field is a string
 * with a maximum length. The class has no navigation properties. OrgCustomer and OrgMarketing each
 * point at it with HasOne(...).WithMany() and HasPrincipalKey(Id), so those links are configured
 * on their side. ConfigureModelBuilder repeats the table and column names from the attributes and
 * adds the key and the length of each column.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace MiriLor.DatabaseORM.Objects.Contract
{
/// <summary>
/// The names in the [Table] and [Column] attributes match those in ConfigureModelBuilder, so the
/// attribute mapping and the fluent mapping agree.
/// </summary>
[Table("orgs")]
public class Organisation
{
    /// <summary>
    /// org: Organisation Code [primary key]
    /// </summary>
    [Column("org")]
    public required string Id
    {
        get; set;
    }

    /// <summary>
    /// Status_239: Status (Unapproved, Approved...)
    /// </summary>
    [Column("status_239")]
    public string Status239
    {
        get; set;
    }

    /// <summary>
    /// des: Name
    /// </summary>
    [Column("des")]
    public string Description
    {
        get; set;
    }

    /// <summary>
    /// short_name: Short name
    /// </summary>
    [Column("short_name")]
    public string ShortName
    {
        get; set;
    }

    /// <summary>
    /// Address1: Adress1
    /// </summary>
    [Column("address1")]
    public string Address1
    {
        get; set;
    }

    /// <summary>
    /// Address2: Adress2
    /// </summary>
    [Column("address2")]
    public string Address2
    {
        get; set;
    }

    /// <summary>
    /// Town: Town
    /// </summary>
    [Column("town")]
    public string Town
    {
        get; set;
    }

    /// <summary>
    /// State: State
    /// </summary>
    [Column("state")]
    public string State
    {
        get; set;
    }

    /// <summary>
    /// Postcode: Postcode
    /// </summary>
    [Column("postcode")]
    public string Postcode
    {
        get; set;
    }

    /// <summary>
    /// Country: Country
    /// </summary>
    [Column("country")]
    public string Country
    {
        get; set;
    }

    /// <summary>
    /// Country_222: ISO country-222
    /// </summary>
    [Column("country_222")]
    public string Country222
    {
        get; set;
    }

    /// <summary>
    /// Pickup1: Pickup1
    /// </summary>
    [Column("pickup1")]
    public string Pickup1
    {
        get; set;
    }

    /// <summary>
    /// Pickup2: Pickup2
    /// </summary>
    [Column("pickup2")]
    public string Pickup2
    {
        get; set;
    }

    /// <summary>
    /// Pickup3: Pickup3
    /// </summary>
    [Column("pickup3")]
    public string Pickup3
    {
        get; set;
    }

    /// <summary>
    /// ABN: Business Number
    /// </summary>
    [Column("abn")]
    public string Abn
    {
        get; set;
    }

    /// <summary>
    /// ACN: Company Number
    /// </summary>
    [Column("acn")]
    public string Acn
    {
        get; set;
    }

    /// <summary>
    /// Tax_file_no: Tax file no
    /// </summary>
    [Column("tax_file_no")]
    public string TaxFileNo
    {
        get; set;
    }

    /// <summary>
    /// alloc: Not used any more, use NAAG codes
    /// </summary>
    [Column("alloc")]
    public string Allocation
    {
        get; set;
    }

    /// <summary>
    /// Region_221: Region-221
    /// </summary>
    [Column("region_221")]
    public string Region221
    {
        get; set;
    }

    /// <summary>
    /// Geo_type_224: Government Geographic type-224
    /// </summary>
    [Column("geo_type_224")]
    public string GeoType224
    {
        get; set;
    }

    /// <summary>
    /// geo_loc: Government geographic location
    /// </summary>
    [Column("geo_loc")]
    public string GeoLocation
    {
        get; set;
    }

    /// <summary>
    /// Phone: Telephone
    /// </summary>
    [Column("phone")]
    public string Phone
    {
        get; set;
    }

    /// <summary>
    /// Fax: Fax
    /// </summary>
    [Column("fax")]
    public string Fax
    {
        get; set;
    }

    /// <summary>
    /// Mobile: Mobile
    /// </summary>
    [Column("mobile")]
    public string Mobile
    {
        get; set;
    }

    /// <summary>
    /// email: Email
    /// </summary>
    [Column("email")]
    public string Email
    {
        get; set;
    }

    /// <summary>
    /// web: Web
    /// </summary>
    [Column("web")]
    public string Web
    {
        get; set;
    }

    /// <summary>
    /// new_org: New org (org-new)
    /// </summary>
    [Column("new_org")]
    public string NewOrg
    {
        get; set;
    }

    /// <summary>
    /// old_mxcode: org-old_
    /// </summary>
    [Column("old_mxcode")]
    public string OldMxCode
    {
        get; set;
    }

    /// <summary>
    /// old_mxseq: org-old
    /// </summary>
    [Column("old_mxseq")]
    public string OldMxSequence
    {
        get; set;
    }

    /// <summary>
    /// digital_1: Free field 3
    /// </summary>
    [Column("digital_1")]
    public string Digital1
    {
        get; set;
    }

    /// <summary>
    /// digital_2: Free field 4
    /// </summary>
    [Column("digital_2")]
    public string Digital2
    {
        get; set;
    }

    /// <summary>
    /// digital_3: Free field 5
    /// </summary>
    [Column("digital_3")]
    public string Digital3
    {
        get; set;
    }

    /// <summary>
    /// auth_212: Authority
    /// </summary>
    [Column("auth_212")]
    public string Auth212
    {
        get; set;
    }

    /// <summary>
    /// Legal_name: Legal name-CLO2 only
    /// </summary>
    [Column("legal_name")]
    public string LegalName
    {
        get; set;
    }

    /// <summary>
    /// secure_org_fl: Secure Restricted-
    /// </summary>
    [Column("secure_org_fl")]
    public string SecureOrgFlag
    {
        get; set;
    }

    /// <summary>
    /// gln_gs1_nzbn: GLN & GS1 NZBN (Global Loc
    /// </summary>
    [Column("gln_gs1_nzbn")]
    public string GlnGs1Nzbn
    {
        get; set;
    }


    /// <summary>
    /// Registers the entity on the given ModelBuilder with only its table, key, column names and
    /// lengths. No relationships are declared here, because the dependent entities declare them.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {

        modelBuilder.Entity<Organisation>(entity =>
        {
            entity.ToTable("orgs");

            // OrgCustomer.OrgId and OrgMarketing.OrgId reference this key through HasPrincipalKey.
            // Both sides are limited to six characters, so each organisation code can be stored in
            // their foreign key columns.
            entity.HasKey(e => e.Id);

            entity.Property(e => e.Id)
                .HasColumnName("org")
                .HasMaxLength(6);

            // The status is one character, so each status code the application uses must fit in a
            // single character.
            entity.Property(e => e.Status239)
                .HasColumnName("status_239")
                .HasMaxLength(1);

            // Description and LegalName both allow 60 characters, while ShortName allows 15. EF
            // Core does not trim longer values; the lengths only shape the column types it
            // generates, so an overlong value is left to the database.
            entity.Property(e => e.Description)
                .HasColumnName("des")
                .HasMaxLength(60);

            entity.Property(e => e.ShortName)
                .HasColumnName("short_name")
                .HasMaxLength(15);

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

            // Country is free text of up to 20 characters, while Country222 is limited to three.
            entity.Property(e => e.Country222)
                .HasColumnName("country_222")
                .HasMaxLength(3);

            entity.Property(e => e.Pickup1)
                .HasColumnName("pickup1")
                .HasMaxLength(40);

            entity.Property(e => e.Pickup2)
                .HasColumnName("pickup2")
                .HasMaxLength(40);

            entity.Property(e => e.Pickup3)
                .HasColumnName("pickup3")
                .HasMaxLength(40);

            // Abn, Acn and TaxFileNo are stored as text of 11, 10 and 9 characters. Any leading
            // zeros or spacing therefore stay exactly as entered, and no numeric check is made
            // here.
            entity.Property(e => e.Abn)
                .HasColumnName("abn")
                .HasMaxLength(11);

            entity.Property(e => e.Acn)
                .HasColumnName("acn")
                .HasMaxLength(10);

            entity.Property(e => e.TaxFileNo)
                .HasColumnName("tax_file_no")
                .HasMaxLength(9);

            entity.Property(e => e.Allocation)
                .HasColumnName("alloc")
                .HasMaxLength(4);

            // The Region221 and GeoType224 codes are short (2 and 3 characters), while GeoLocation
            // holds up to 20 characters.
            entity.Property(e => e.Region221)
                .HasColumnName("region_221")
                .HasMaxLength(2);

            entity.Property(e => e.GeoType224)
                .HasColumnName("geo_type_224")
                .HasMaxLength(3);

            entity.Property(e => e.GeoLocation)
                .HasColumnName("geo_loc")
                .HasMaxLength(20);

            // Phone, Fax and Mobile each allow 20 characters of text, so formatting characters
            // such as spaces or a leading plus count toward the limit.
            entity.Property(e => e.Phone)
                .HasColumnName("phone")
                .HasMaxLength(20);

            entity.Property(e => e.Fax)
                .HasColumnName("fax")
                .HasMaxLength(20);

            entity.Property(e => e.Mobile)
                .HasColumnName("mobile")
                .HasMaxLength(20);

            // Email allows 55 characters and Web 40. Neither format is checked by this mapping.
            entity.Property(e => e.Email)
                .HasColumnName("email")
                .HasMaxLength(55);

            entity.Property(e => e.Web)
                .HasColumnName("web")
                .HasMaxLength(40);

            // NewOrg has the same six-character length as Id. It is mapped as a plain column with
            // no relationship configured, so EF Core does not check it against the orgs table.
            entity.Property(e => e.NewOrg)
                .HasColumnName("new_org")
                .HasMaxLength(6);

            // OldMxCode and OldMxSequence are text of five and two characters, stored as they are
            // given.
            entity.Property(e => e.OldMxCode)
                .HasColumnName("old_mxcode")
                .HasMaxLength(5);

            entity.Property(e => e.OldMxSequence)
                .HasColumnName("old_mxseq")
                .HasMaxLength(2);

            // Digital1, Digital2 and Digital3 share a 15-character limit.
            entity.Property(e => e.Digital1)
                .HasColumnName("digital_1")
                .HasMaxLength(15);

            entity.Property(e => e.Digital2)
                .HasColumnName("digital_2")
                .HasMaxLength(15);

            entity.Property(e => e.Digital3)
                .HasColumnName("digital_3")
                .HasMaxLength(15);

            entity.Property(e => e.Auth212)
                .HasColumnName("auth_212")
                .HasMaxLength(1);

            entity.Property(e => e.LegalName)
                .HasColumnName("legal_name")
                .HasMaxLength(60);

            // The flag is a single character; what each character means is not set by this
            // mapping.
            entity.Property(e => e.SecureOrgFlag)
                .HasColumnName("secure_org_fl")
                .HasMaxLength(1);

            // Allows up to 13 characters for the GLN / GS1 NZBN value.
            entity.Property(e => e.GlnGs1Nzbn)
                .HasColumnName("gln_gs1_nzbn")
                .HasMaxLength(13);


        });
    }
}
}

/*
 * Maps each row of the old_rpcs table to an Entity Framework Core entity keyed by the
 * six-character rpc string. Each property carries a Column attribute, and ConfigureModelBuilder
 * repeats those names through the fluent API. It also adds what the attributes lack: the key,
 * string lengths, numeric precisions and the converters for the three date columns. The entity
 * type can only be used once a caller passes the context's ModelBuilder to ConfigureModelBuilder,
 * because the key is declared nowhere else.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// This table name and the ToTable call in ConfigureModelBuilder agree. When both are present the
/// fluent call wins in EF Core, so a rename has to change both to keep them in step.
/// </summary>
[Table("old_rpcs")]
public class OldRpc
{
    /// <summary>
    /// Becomes the primary key only through HasKey below, since no attribute marks it and the name
    /// fits neither the Id nor the OldRpcId convention. It starts as string.Empty, which EF Core
    /// counts as a set key value, so two new entities left at that default clash when both are
    /// tracked in one context.
    /// </summary>
    [Column("rpc")]
    public string Rpc { get; set; } = string.Empty;

    /// <summary>
    /// Non-nullable, so a new instance holds 0. It is mapped to numeric(3,0), which holds whole
    /// numbers from -999 to 999; PostgreSQL rounds a value such as 12.6 to 13 and rejects 1000.
    /// </summary>
    [Column("printer")]
    public decimal Printer { get; set; }

    /// <summary>
    /// String fields start as string.Empty rather than null, so a freshly built entity writes empty
    /// text, not NULL, for every string field left unset.
    /// </summary>
    [Column("surname")]
    public string Surname { get; set; } = string.Empty;

    [Column("given_name")]
    public string GivenName { get; set; } = string.Empty;

    /// <summary>
    /// The property drops the trailing x of its column name titlex. Queries send the column name,
    /// not the property name, to the database.
    /// </summary>
    [Column("titlex")]
    public string Title { get; set; } = string.Empty;

    [Column("short_name")]
    public string ShortName { get; set; } = string.Empty;

    [Column("pos_273")]
    public string Position273 { get; set; } = string.Empty;

    [Column("org")]
    public string Organisation { get; set; } = string.Empty;

    [Column("employee")]
    public string Employee { get; set; } = string.Empty;

    [Column("org_emp")]
    public string OrgEmployee { get; set; } = string.Empty;

    [Column("alloc")]
    public string Allocation { get; set; } = string.Empty;

    [Column("address1")]
    public string Address1 { get; set; } = string.Empty;

    [Column("address2")]
    public string Address2 { get; set; } = string.Empty;

    [Column("town")]
    public string Town { get; set; } = string.Empty;

    [Column("state")]
    public string State { get; set; } = string.Empty;

    [Column("postcode")]
    public string Postcode { get; set; } = string.Empty;

    [Column("country")]
    public string Country { get; set; } = string.Empty;

    [Column("region_221")]
    public string Region221 { get; set; } = string.Empty;

    [Column("country_222")]
    public string Country222 { get; set; } = string.Empty;

    [Column("phone")]
    public string Phone { get; set; } = string.Empty;

    [Column("fax")]
    public string Fax { get; set; } = string.Empty;

    [Column("mobile")]
    public string Mobile { get; set; } = string.Empty;

    [Column("email")]
    public string Email { get; set; } = string.Empty;

    [Column("alternate_email")]
    public string AlternateEmail { get; set; } = string.Empty;

    [Column("email_action_226")]
    public string EmailAction226 { get; set; } = string.Empty;

    [Column("email_redirect")]
    public string EmailRedirect { get; set; } = string.Empty;

    [Column("login")]
    public string Login { get; set; } = string.Empty;

    [Column("login_code")]
    public string LoginCode { get; set; } = string.Empty;

    [Column("return_date")]
    public DateTime? ReturnDate { get; set; }

    [Column("pub_cal_url")]
    public string PublicCalendarUrl { get; set; } = string.Empty;

    [Column("free_busy_url")]
    public string FreeBusyUrl { get; set; } = string.Empty;

    [Column("postm_privil")]
    public string PostmasterPrivilege { get; set; } = string.Empty;

    [Column("nfolio_note_111")]
    public string NoteFolio111 { get; set; } = string.Empty;

    [Column("note_111_t")]
    public string Note111Text { get; set; } = string.Empty;

    [Column("wp_tmpl_type")]
    public string WpTemplateType { get; set; } = string.Empty;

    [Column("gs_printer")]
    public string GsPrinter { get; set; } = string.Empty;

    [Column("local_prt_share")]
    public string LocalPrintShare { get; set; } = string.Empty;

    [Column("print_method")]
    public string PrintMethod { get; set; } = string.Empty;

    [Column("geo_type1_224")]
    public string GeoType1224 { get; set; } = string.Empty;

    [Column("geo_loc1")]
    public string GeoLocation1 { get; set; } = string.Empty;

    [Column("geo_type2_224")]
    public string GeoType224 { get; set; } = string.Empty;

    [Column("geo_loc2")]
    public string GeoLocation2 { get; set; } = string.Empty;

    [Column("miresp_code")]
    public string MirespCode { get; set; } = string.Empty;

    [Column("display_secure")]
    public string DisplaySecure { get; set; } = string.Empty;

    [Column("display_rpc")]
    public string DisplayRpc { get; set; } = string.Empty;

    [Column("digital_1")]
    public string Digital1 { get; set; } = string.Empty;

    [Column("digital_2")]
    public string Digital2 { get; set; } = string.Empty;

    [Column("digital_3")]
    public string Digital3 { get; set; } = string.Empty;

    [Column("sort1_644")]
    public string Sort1644 { get; set; } = string.Empty;

    [Column("sort2_645")]
    public string Sort2645 { get; set; } = string.Empty;

    [Column("sort3_646")]
    public string Sort3646 { get; set; } = string.Empty;

    [Column("presence_227")]
    public string Presence227 { get; set; } = string.Empty;

    [Column("rpc_refer_to")]
    public string RpcReferTo { get; set; } = string.Empty;

    [Column("rego_point_225")]
    public string RegoPoint225 { get; set; } = string.Empty;

    /// <summary>
    /// Non-nullable numeric(5,0), so it holds whole numbers from -99999 to 99999, and a new
    /// instance holds 0. It is not part of the key; only Rpc is.
    /// </summary>
    [Column("uid")]
    public decimal Uid { get; set; }

    /// <summary>
    /// Unlike the two date-only columns, this one keeps the time of day, and its converter shifts
    /// non-UTC values instead of only retagging them.
    /// </summary>
    [Column("password_date")]
    public DateTime? PasswordDate { get; set; }

    [Column("password_status")]
    public string PasswordStatus { get; set; } = string.Empty;

    [Column("duplexing")]
    public string Duplexing { get; set; } = string.Empty;

    [Column("sbr_agree_date")]
    public DateTime? SbrAgreeDate { get; set; }

    [Column("sms_timing_default_781")]
    public string SmsTimingDefault781 { get; set; } = string.Empty;

    [Column("holiday_redirect_rpc")]
    public string HolidayRedirectRpc { get; set; } = string.Empty;

    [Column("other_name")]
    public string OtherName { get; set; } = string.Empty;

    [Column("secure_org_access")]
    public string SecureOrgAccess { get; set; } = string.Empty;

    /// <summary>
    /// Adds the full OldRpc configuration to the given builder. It has to run while the model is
    /// being built, since every query and save depends on the key it declares.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // Entity with a lambda gathers all settings for one entity type. The order of the Property
        // calls inside it does not change the resulting model.
        modelBuilder.Entity<OldRpc>(entity =>
        {
            entity.ToTable("old_rpcs");
            // Without this the model has no key, because Rpc matches no key naming convention and
            // has no Key attribute, so EF Core would reject the entity type when building the
            // model.
            entity.HasKey(e => e.Rpc);

            // HasMaxLength records limits that migrations turn into varchar(n) columns. EF Core
            // does not trim or check the text on SaveChanges, so a seven-character rpc such as
            // ABCDEFG reaches the database unaltered and fails there if the column holds six.
            entity.Property(e => e.Rpc).HasColumnName("rpc").HasMaxLength(6);
            entity.Property(e => e.Surname).HasColumnName("surname").HasMaxLength(25);
            entity.Property(e => e.GivenName).HasColumnName("given_name").HasMaxLength(25);
            entity.Property(e => e.Title).HasColumnName("titlex").HasMaxLength(10);
            entity.Property(e => e.ShortName).HasColumnName("short_name").HasMaxLength(20);
            entity.Property(e => e.Position273).HasColumnName("pos_273").HasMaxLength(2);
            entity.Property(e => e.Organisation).HasColumnName("org").HasMaxLength(6);
            entity.Property(e => e.Employee).HasColumnName("employee").HasMaxLength(1);
            entity.Property(e => e.OrgEmployee).HasColumnName("org_emp").HasMaxLength(6);
            entity.Property(e => e.Allocation).HasColumnName("alloc").HasMaxLength(4);
            entity.Property(e => e.Address1).HasColumnName("address1").HasMaxLength(40);
            entity.Property(e => e.Address2).HasColumnName("address2").HasMaxLength(40);
            entity.Property(e => e.Town).HasColumnName("town").HasMaxLength(30);
            entity.Property(e => e.State).HasColumnName("state").HasMaxLength(10);
            entity.Property(e => e.Postcode).HasColumnName("postcode").HasMaxLength(10);
            entity.Property(e => e.Country).HasColumnName("country").HasMaxLength(20);
            entity.Property(e => e.Region221).HasColumnName("region_221").HasMaxLength(2);
            entity.Property(e => e.Country222).HasColumnName("country_222").HasMaxLength(3);
            entity.Property(e => e.Phone).HasColumnName("phone").HasMaxLength(20);
            entity.Property(e => e.Fax).HasColumnName("fax").HasMaxLength(20);
            entity.Property(e => e.Mobile).HasColumnName("mobile").HasMaxLength(20);
            entity.Property(e => e.Email).HasColumnName("email").HasMaxLength(55);
            entity.Property(e => e.AlternateEmail).HasColumnName("alternate_email").HasMaxLength(55);
            entity.Property(e => e.EmailAction226).HasColumnName("email_action_226").HasMaxLength(1);
            entity.Property(e => e.EmailRedirect).HasColumnName("email_redirect").HasMaxLength(55);
            entity.Property(e => e.Login).HasColumnName("login").HasMaxLength(1);
            entity.Property(e => e.LoginCode).HasColumnName("login_code").HasMaxLength(6);
            entity.Property(e => e.PublicCalendarUrl).HasColumnName("pub_cal_url").HasMaxLength(55);
            entity.Property(e => e.FreeBusyUrl).HasColumnName("free_busy_url").HasMaxLength(55);
            entity.Property(e => e.PostmasterPrivilege).HasColumnName("postm_privil").HasMaxLength(1);
            entity.Property(e => e.NoteFolio111).HasColumnName("nfolio_note_111").HasMaxLength(9);
            entity.Property(e => e.Note111Text).HasColumnName("note_111_t").HasMaxLength(40);
            entity.Property(e => e.WpTemplateType).HasColumnName("wp_tmpl_type").HasMaxLength(8);
            // The precision exists only here, not in the attribute. Without this call the provider
            // would pick its default numeric type for Printer and the three-digit range would not
            // apply.
            entity.Property(e => e.Printer).HasColumnName("printer").HasColumnType("numeric(3,0)");
            entity.Property(e => e.GsPrinter).HasColumnName("gs_printer").HasMaxLength(30);
            entity.Property(e => e.LocalPrintShare).HasColumnName("local_prt_share").HasMaxLength(40);
            entity.Property(e => e.PrintMethod).HasColumnName("print_method").HasMaxLength(1);
            entity.Property(e => e.GeoType1224).HasColumnName("geo_type1_224").HasMaxLength(3);
            entity.Property(e => e.GeoLocation1).HasColumnName("geo_loc1").HasMaxLength(20);
            // GeoType224 is the property for the second geo type column, geo_type2_224, and pairs
            // with GeoLocation2 on the next line, just as GeoType1224 pairs with GeoLocation1.
            entity.Property(e => e.GeoType224).HasColumnName("geo_type2_224").HasMaxLength(3);
            entity.Property(e => e.GeoLocation2).HasColumnName("geo_loc2").HasMaxLength(20);
            entity.Property(e => e.MirespCode).HasColumnName("miresp_code").HasMaxLength(4);
            entity.Property(e => e.DisplaySecure).HasColumnName("display_secure").HasMaxLength(1);
            entity.Property(e => e.DisplayRpc).HasColumnName("display_rpc").HasMaxLength(6);
            entity.Property(e => e.Digital1).HasColumnName("digital_1").HasMaxLength(15);
            entity.Property(e => e.Digital2).HasColumnName("digital_2").HasMaxLength(15);
            entity.Property(e => e.Digital3).HasColumnName("digital_3").HasMaxLength(15);
            entity.Property(e => e.Sort1644).HasColumnName("sort1_644").HasMaxLength(1);
            entity.Property(e => e.Sort2645).HasColumnName("sort2_645").HasMaxLength(2);
            entity.Property(e => e.Sort3646).HasColumnName("sort3_646").HasMaxLength(3);
            entity.Property(e => e.Presence227).HasColumnName("presence_227").HasMaxLength(1);
            // Stored as a PostgreSQL date, so any time of day is dropped. On write, a non-UTC
            // value is only tagged as UTC, without a shift, so a local midnight ten hours ahead of
            // UTC is stored as the date that was set. On read the value is tagged as UTC
            // unchanged, and null passes through both ways.
            entity.Property(e => e.ReturnDate).HasColumnName("return_date").HasColumnType("date")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            entity.Property(e => e.RpcReferTo).HasColumnName("rpc_refer_to").HasMaxLength(6);
            entity.Property(e => e.RegoPoint225).HasColumnName("rego_point_225").HasMaxLength(2);
            entity.Property(e => e.Uid).HasColumnName("uid").HasColumnType("numeric(5,0)");
            // Here a non-UTC value is shifted rather than retagged. A Local 09:00 on a machine ten
            // hours ahead of UTC is stored as 23:00 UTC the day before. ToUniversalTime also
            // treats an Unspecified kind as local, so it shifts the same way. On read the value is
            // tagged UTC, so callers get UTC back rather than the local time they set.
            entity.Property(e => e.PasswordDate).HasColumnName("password_date").HasColumnType("timestamp with time zone")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            entity.Property(e => e.PasswordStatus).HasColumnName("password_status").HasMaxLength(1);
            entity.Property(e => e.Duplexing).HasColumnName("duplexing").HasMaxLength(1);
            // Same conversion as the return date: a date column tagged as UTC on write without a
            // shift, so a non-UTC value near midnight keeps its calendar day.
            entity.Property(e => e.SbrAgreeDate).HasColumnName("sbr_agree_date").HasColumnType("date")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            entity.Property(e => e.SmsTimingDefault781).HasColumnName("sms_timing_default_781").HasMaxLength(1);
            // Like RpcReferTo and DisplayRpc, this field uses the six-character length of the rpc
            // key. None of them is configured as a relationship here, so this model declares no
            // database link between rows.
            entity.Property(e => e.HolidayRedirectRpc).HasColumnName("holiday_redirect_rpc").HasMaxLength(6);
            entity.Property(e => e.OtherName).HasColumnName("other_name").HasMaxLength(40);
            // Every property of the class is configured in this method. A property added later
            // without a matching line here would fall back to its Column attribute alone, with the
            // provider's default type and no length limit.
            entity.Property(e => e.SecureOrgAccess).HasColumnName("secure_org_access").HasMaxLength(1);
        });
    }
}

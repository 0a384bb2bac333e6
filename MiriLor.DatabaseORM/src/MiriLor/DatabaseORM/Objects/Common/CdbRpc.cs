/*
 * Maps one row of the cdb_rpcs table to a plain object of nullable string, number and date
 * properties, and supplies the Entity Framework Core mapping for it. The Column attributes name
 * each stored column. ConfigureModelBuilder repeats those names and adds lengths, column types,
 * the key and value converters. It has to run while the model is being built, or none of those
 * settings apply. String values go to the database unchanged but are trimmed as they are read
 * back, so space-padded char values arrive without padding. Date values are labelled Utc on read,
 * and PasswordDate is also shifted to UTC on write.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MiriLor.DatabaseORM.Objects.Common;

/// <summary>
/// Represents the cdb_rpcs table model for entity: CdbRpc
/// </summary>
[Table("cdb_rpcs")]
public class CdbRpc
{
    /// <summary>Primary key</summary>
    [Column("rpc")]
    public string RpcId { get; set; } = string.Empty;  // Primary Key

    /// <summary>
    /// Like every nullable string below, this keeps null as null on read and loses leading and
    /// trailing whitespace otherwise, through the safetyTrimmer converter.
    /// </summary>
    [Column("surname")]
    public string? Surname { get; set; }  // varchar(25) nullable

    [Column("given_name")]
    public string? GivenName { get; set; }  // varchar(25) nullable

    [Column("display_rpc")]
    public string? DisplayRpcId { get; set; }  // varchar(6) nullable

    [Column("titlex")]
    public string? Title { get; set; }  // varchar(10) nullable

    [Column("short_name")]
    public string? ShortName { get; set; }  // varchar(20) nullable

    [Column("address1")]
    public string? Address1 { get; set; }  // varchar(40) nullable

    [Column("address2")]
    public string? Address2 { get; set; }  // varchar(40) nullable

    [Column("town")]
    public string? Town { get; set; }  // varchar(30) nullable

    [Column("state")]
    public string? State { get; set; }  // varchar(10) nullable

    [Column("postcode")]
    public string? Postcode { get; set; }  // varchar(10) nullable

    [Column("country")]
    public string? Country { get; set; }  // varchar(20) nullable

    /// <summary>
    /// Fixed-width char columns pad short values with spaces in the database, so a stored "ab "
    /// comes back to this property as "ab".
    /// </summary>
    [Column("country_222")]
    public string? Country222 { get; set; }  // char(3) nullable

    [Column("region_221")]
    public string? Region221 { get; set; }  // char(2) nullable

    [Column("rego_point_225")]
    public string? RegoPoint225 { get; set; }  // char(2) nullable

    [Column("phone")]
    public string? Phone { get; set; }  // varchar(20) nullable

    [Column("mobile")]
    public string? Mobile { get; set; }  // varchar(20) nullable

    [Column("email")]
    public string? Email { get; set; }  // varchar(55) nullable

    [Column("alternate_email")]
    public string? AlternateEmail { get; set; }  // varchar(55) nullable

    [Column("email_redirect")]
    public string? EmailRedirect { get; set; }  // varchar(55) nullable

    /// <summary>
    /// A char(1) holding only a space reads back as an empty string, not null, because Trim of " "
    /// gives "".
    /// </summary>
    [Column("employee_fl")]
    public string? EmployeeFlag { get; set; }  // char(1) nullable

    [Column("login")]
    public string? Login { get; set; }  // char(1) nullable

    /// <summary>
    /// The text column has no length limit, and the trim on read still applies, so any leading or
    /// trailing whitespace in the stored value is dropped when it is loaded.
    /// </summary>
    [Column("current_password")]
    public string? CurrentPassword { get; set; }  // text nullable

    [Column("previous_password")]
    public string? PreviousPassword { get; set; }  // text nullable

    /// <summary>
    /// On write, a value not already marked Utc is converted to UTC first. On read, the value is
    /// labelled Utc.
    /// </summary>
    [Column("password_date")]
    public DateTime? PasswordDate { get; set; }  // timestamp with time zone nullable

    [Column("password_reset_fl")]
    public string? PasswordResetFlag { get; set; }  // char(1) nullable

    /// <summary>
    /// numeric(5,0) holds whole numbers from -99999 to 99999, which all fit in int, so no converter
    /// is set.
    /// </summary>
    [Column("uid")]
    public int? Uid { get; set; }  // numeric(5,0) nullable

    [Column("pub_cal_url")]
    public string? PublicCalendarUrl { get; set; }  // varchar(55) nullable

    [Column("free_busy_url")]
    public string? FreeBusyUrl { get; set; }  // varchar(55) nullable

    [Column("print_method")]
    public string? PrintMethod { get; set; }  // char(1) nullable

    /// <summary>
    /// numeric(3,0) holds -999 to 999, again well inside the int range.
    /// </summary>
    [Column("default_printer")]
    public int? DefaultPrinter { get; set; }  // numeric(3,0) nullable

    [Column("duplexing")]
    public string? Duplexing { get; set; }  // char(1) nullable

    [Column("display_secure")]
    public string? DisplaySecure { get; set; }  // char(1) nullable

    [Column("geo_type1_224")]
    public string? GeoType1224 { get; set; }  // char(3) nullable

    [Column("geo_loc1")]
    public string? GeoLoc1 { get; set; }  // varchar(20) nullable

    [Column("geo_type2_224")]
    public string? GeoType2224 { get; set; }  // char(3) nullable

    [Column("geo_loc2")]
    public string? GeoLoc2 { get; set; }  // varchar(20) nullable

    [Column("sort1_644")]
    public string? Sort1644 { get; set; }  // char(1) nullable

    [Column("sort2_645")]
    public string? Sort2645 { get; set; }  // char(2) nullable

    [Column("sort3_646")]
    public string? Sort3646 { get; set; }  // char(3) nullable

    [Column("other_name")]
    public string? OtherName { get; set; }  // varchar(40) nullable

    [Column("current_database")]
    public string? CurrentDatabase { get; set; }  // varchar(6) nullable

    [Column("video_fl")]
    public string? VideoFlag { get; set; }  // char(1) nullable

    [Column("sms_delivery")]
    public string? SmsDelivery { get; set; }  // char(1) nullable

    [Column("sms_timing_default_781")]
    public string? SmsTimingDefault781 { get; set; }  // varchar(2) nullable

    [Column("presence_227")]
    public string? Presence227 { get; set; }  // char(1) nullable

    /// <summary>
    /// Only the date part survives storage in a date column. A value of 14:30 on some day reads
    /// back as midnight of that day.
    /// </summary>
    [Column("absent_from_date")]
    public DateTime? AbsentFromDate { get; set; }  // date nullable

    [Column("return_date")]
    public DateTime? ReturnDate { get; set; }  // date nullable

    /// <summary>Configure EF Core model builder for CdbRpc</summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // Converter for the required key. The write side passes the value through unchanged, and
        // the read side trims it. The null-forgiving operator relies on the key column never
        // returning null, which IsRequired on RpcId provides. Example: a stored "AB    " loads as
        // "AB".
        var stringTrimmer = new Microsoft.EntityFrameworkCore.Storage.ValueConversion.ValueConverter<string?, string?>(
            v => v,
            v => v!.Trim());
        // Same as stringTrimmer except that null is checked first and passed through, which is why
        // every nullable string property uses this one.
        var safetyTrimmer = new Microsoft.EntityFrameworkCore.Storage.ValueConversion.ValueConverter<string?, string?>(
            v => v,
            v => v == null ? null : v.Trim());

        // Where a fluent setting here and a data annotation on the class configure the same thing,
        // EF Core applies the fluent setting.
        modelBuilder.Entity<CdbRpc>(entity =>
        {
            // This repeats the Table attribute. If the two ever differ, this call wins.
            entity.ToTable("cdb_rpcs");

            // RpcId matches neither of EF Core's key naming conventions (Id or CdbRpcId), so
            // without this call the entity would have no primary key and model building would
            // fail.
            entity.HasKey(e => e.RpcId);

            // The key is limited to 6 characters and cannot be null. Trimming happens only on
            // read, so a key written as "AB " is sent with its trailing space, while one read back
            // from a padded column becomes "AB".
            entity.Property(e => e.RpcId)
                .HasColumnName("rpc")
                .HasMaxLength(6)
                .IsRequired()
                .HasConversion(stringTrimmer);

            // HasMaxLength sets the column size used for schema generation and parameter sizing.
            // EF Core does not reject longer values on save, so a 26-character surname reaches the
            // database, which then decides.
            entity.Property(e => e.Surname)
                .HasColumnName("surname")
                .HasMaxLength(25)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.GivenName)
                .HasColumnName("given_name")
                .HasMaxLength(25)
                .HasConversion(safetyTrimmer);

            // Uses the same 6-character limit as the RpcId key.
            entity.Property(e => e.DisplayRpcId)
                .HasColumnName("display_rpc")
                .HasMaxLength(6)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.Title)
                .HasColumnName("titlex")
                .HasMaxLength(10)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.ShortName)
                .HasColumnName("short_name")
                .HasMaxLength(20)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.Address1)
                .HasColumnName("address1")
                .HasMaxLength(40)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.Address2)
                .HasColumnName("address2")
                .HasMaxLength(40)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.Town)
                .HasColumnName("town")
                .HasMaxLength(30)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.State)
                .HasColumnName("state")
                .HasMaxLength(10)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.Postcode)
                .HasColumnName("postcode")
                .HasMaxLength(10)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.Country)
                .HasColumnName("country")
                .HasMaxLength(20)
                .HasConversion(safetyTrimmer);

            // Three-character code column, trimmed on read like the other char columns.
            entity.Property(e => e.Country222)
                .HasColumnName("country_222")
                .HasMaxLength(3)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.Region221)
                .HasColumnName("region_221")
                .HasMaxLength(2)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.RegoPoint225)
                .HasColumnName("rego_point_225")
                .HasMaxLength(2)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.Phone)
                .HasColumnName("phone")
                .HasMaxLength(20)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.Mobile)
                .HasColumnName("mobile")
                .HasMaxLength(20)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.Email)
                .HasColumnName("email")
                .HasMaxLength(55)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.AlternateEmail)
                .HasColumnName("alternate_email")
                .HasMaxLength(55)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.EmailRedirect)
                .HasColumnName("email_redirect")
                .HasMaxLength(55)
                .HasConversion(safetyTrimmer);

            // One-character column. Null stays null and a blank reads back as "".
            entity.Property(e => e.EmployeeFlag)
                .HasColumnName("employee_fl")
                .HasMaxLength(1)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.Login)
                .HasColumnName("login")
                .HasMaxLength(1)
                .HasConversion(safetyTrimmer);

            // The column type is set explicitly to text instead of a length. This converter trims
            // on read but never on write, so the stored value keeps whatever whitespace it was
            // saved with.
            entity.Property(e => e.CurrentPassword)
                .HasColumnName("current_password")
                .HasColumnType("text")
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.PreviousPassword)
                .HasColumnName("previous_password")
                .HasColumnType("text")
                .HasConversion(safetyTrimmer);

            // Write side: a Utc value is kept, and Local or Unspecified values go through
            // ToUniversalTime, which treats Unspecified as local time. Example on a machine at
            // UTC+10: 09:00 Unspecified is stored as 23:00 on the previous day. Read side:
            // SpecifyKind only relabels the clock value as Utc, so a Utc value round-trips
            // unchanged, while a local value comes back as its UTC instant.
            entity.Property(e => e.PasswordDate)
                .HasColumnName("password_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);

            // One-character column, trimmed on read like the other one-character columns.
            entity.Property(e => e.PasswordResetFlag)
                .HasColumnName("password_reset_fl")
                .HasMaxLength(1)
                .HasConversion(safetyTrimmer);

            // Nullable int mapped straight to numeric(5,0) with no conversion. Null stays null.
            entity.Property(e => e.Uid)
                .HasColumnName("uid")
                .HasColumnType("numeric(5,0)");

            // Same 55-character limit as the email columns. The value is trimmed on read.
            entity.Property(e => e.PublicCalendarUrl)
                .HasColumnName("pub_cal_url")
                .HasMaxLength(55)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.FreeBusyUrl)
                .HasColumnName("free_busy_url")
                .HasMaxLength(55)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.PrintMethod)
                .HasColumnName("print_method")
                .HasMaxLength(1)
                .HasConversion(safetyTrimmer);

            // As with Uid, there is no converter. The int value is written as a numeric(3,0)
            // value.
            entity.Property(e => e.DefaultPrinter)
                .HasColumnName("default_printer")
                .HasColumnType("numeric(3,0)");

            entity.Property(e => e.Duplexing)
                .HasColumnName("duplexing")
                .HasMaxLength(1)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.DisplaySecure)
                .HasColumnName("display_secure")
                .HasMaxLength(1)
                .HasConversion(safetyTrimmer);

            // Three-character column, trimmed on read. It is configured independently of GeoLoc1,
            // which is 20 characters.
            entity.Property(e => e.GeoType1224)
                .HasColumnName("geo_type1_224")
                .HasMaxLength(3)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.GeoLoc1)
                .HasColumnName("geo_loc1")
                .HasMaxLength(20)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.GeoType2224)
                .HasColumnName("geo_type2_224")
                .HasMaxLength(3)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.GeoLoc2)
                .HasColumnName("geo_loc2")
                .HasMaxLength(20)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.Sort1644)
                .HasColumnName("sort1_644")
                .HasMaxLength(1)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.Sort2645)
                .HasColumnName("sort2_645")
                .HasMaxLength(2)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.Sort3646)
                .HasColumnName("sort3_646")
                .HasMaxLength(3)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.OtherName)
                .HasColumnName("other_name")
                .HasMaxLength(40)
                .HasConversion(safetyTrimmer);

            // Six-character limit, the same as the key and DisplayRpcId.
            entity.Property(e => e.CurrentDatabase)
                .HasColumnName("current_database")
                .HasMaxLength(6)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.VideoFlag)
                .HasColumnName("video_fl")
                .HasMaxLength(1)
                .HasConversion(safetyTrimmer);

            entity.Property(e => e.SmsDelivery)
                .HasColumnName("sms_delivery")
                .HasMaxLength(1)
                .HasConversion(safetyTrimmer);

            // Two-character column. A single-character value stored in a padded column would come
            // back as one character after the trim.
            entity.Property(e => e.SmsTimingDefault781)
                .HasColumnName("sms_timing_default_781")
                .HasMaxLength(2)
                .HasConversion(safetyTrimmer);

            // This is the last string property configured. Only the two date columns follow, and
            // neither of them uses a trimming converter.
            entity.Property(e => e.Presence227)
                .HasColumnName("presence_227")
                .HasMaxLength(1)
                .HasConversion(safetyTrimmer);

            // The date column keeps no time of day. The clock value is written as given, with no
            // time zone conversion, so the stored date does not depend on the machine's time zone.
            entity.Property(e => e.AbsentFromDate)
                .HasColumnName("absent_from_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);

            // This uses the same conversion as AbsentFromDate, so both dates are stored without a
            // time zone shift. On read, the value comes back as
            // midnight labelled Utc.
            entity.Property(e => e.ReturnDate)
                .HasColumnName("return_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);
        });
    }
}

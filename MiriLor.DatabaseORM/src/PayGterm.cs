/*
 * Maps each row of the PostgreSQL table paygterm onto one object for Entity Framework Core. The
 * [Table] and [Column] attributes bind the class and its properties to table and column names.
 * ConfigureModelBuilder adds what the attributes do not give: the two-part key, text lengths,
 * numeric precision and scale, and DateTime converters. On a save, EF Core passes each property
 * through its converter before Npgsql writes it. On a read, column values are copied back into the
 * properties and the DateTime values get their kind set to Utc.
 */
using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// EF Core quotes identifiers for PostgreSQL, so this lower-case name must match the table name
/// exactly rather than by case folding.
/// </summary>
[Table("paygterm")]
public class PayGterm
{
    /***     DB TABLE DEFINITON    ***
        rpc                 varchar(6)      NOT NULL,
        payrun              numeric(6)      NOT NULL,
        tax_file            varchar(9),
        surname             varchar(30),
        given_name          varchar(15),
        second_given_name   varchar(15),
        address1            varchar(38),
        address2            varchar(38),
        town                varchar(27),
        state               varchar(3),
        postcode            varchar(4),
        country             varchar(20),
        birth_date          date,
        pay_date            date,
        total_tax_withheld  money,
        taxable_component   money,
        tax_free_component  money,
        etp_type            varchar(1),
        amend               varchar(1),
        pay_normal          money,
        tax_pay_normal      money,
        pay_under           money,
        tax_pay_under       money,
        pay_leave_a         money,
        tax_pay_leave_a     money,
        life_ex_single      money,
        tax_life_ex_single  money,
        life_ex_sub         money,
        tax_life_ex_sub     money,
        life_not_ex_single  money,
        tax_life_not_ex_single  money,
        life_not_ex_sub     money,
        tax_life_not_ex_sub money,
        death_non_dep_single    money,
        tax_death_non_dep_single    money,
        rpc_death_non_dep_single    varchar(6),
        death_non_dep_sub   money,
        tax_death_non_dep_sub   money,
        rpc_death_non_dep_sub   varchar(6),
        death_dep           money,
        tax_death_dep       money,
        rpc_death_dep       varchar(6),
        death_trustee       money,
        tax_death_trustee   money,
        who_death_trustee   varchar(6),
        pres_age            numeric(3),
        service_years       numeric(3),
        etp_cap             money,
        woi_cap             money,
        tax_free_limit      money,
        sbr_number          numeric(8),
        mag_run             varchar(1),
        rpc_creator         varchar(6),
        auto_i_create_date  timestamp,
        reversed_payrun     numeric(6),
        pay_leave_b         numeric(20,2),
        tax_pay_leave_b     numeric(20,2)
    */
    [Column("rpc")]
    public required string RpcId { get; set; }
    /// <summary>
    /// This is the second half of the key set in ConfigureModelBuilder. It is not nullable, so an
    /// object built without setting it carries 0. Its numeric(6,0) type holds whole numbers up to
    /// 999999.
    /// </summary>
    [Column("payrun")]
    public decimal PayRun { get; set; }
    /// <summary>
    /// Every property from here on is nullable, so a missing value is stored as SQL NULL rather
    /// than as an empty string or zero.
    /// </summary>
    [Column("tax_file")]
    public string? TaxFile { get; set; }
    [Column("surname")]
    public string? Surname { get; set; }
    [Column("given_name")]
    public string? GivenName { get; set; }
    [Column("second_given_name")]
    public string? SecondGivenName { get; set; }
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
    /// <summary>
    /// The converter in ConfigureModelBuilder keeps the caller's clock time and only relabels its
    /// kind. The stored calendar day is therefore the day the caller gave, whatever the kind.
    /// </summary>
    [Column("birth_date")]
    public DateTime? BirthDate { get; set; }
    /// <summary>
    /// This uses the same date-only mapping as BirthDate, so any time of day on the value does not
    /// reach the column.
    /// </summary>
    [Column("pay_date")]
    public DateTime? PayDate { get; set; }
    /// <summary>
    /// Null and zero are kept apart here: null writes NULL, while 0 writes 0.00 under the
    /// numeric(20,2) type set below.
    /// </summary>
    [Column("total_tax_withheld")]
    public decimal? TotalTaxWithheld { get; set; }
    [Column("taxable_component")]
    public decimal? TaxableComponent { get; set; }
    [Column("tax_free_component")]
    public decimal? TaxFreeComponent { get; set; }
    /// <summary>
    /// This is a one-character text column. ConfigureModelBuilder limits it to length 1, so longer
    /// strings are rejected by the database when saved.
    /// </summary>
    [Column("etp_type")]
    public string? EtpType { get; set; }
    /// <summary>
    /// The property name differs from the column name. The [Column] attribute and HasColumnName
    /// both bind it to amend.
    /// </summary>
    [Column("amend")]
    public string? Amendment { get; set; }
    [Column("pay_normal")]
    public decimal? PayNormal { get; set; }
    [Column("tax_pay_normal")]
    public decimal? TaxPayNormal { get; set; }
    [Column("pay_under")]
    public decimal? PayUnder { get; set; }
    [Column("tax_pay_under")]
    public decimal? TaxPayUnder { get; set; }
    [Column("pay_leave_a")]
    public decimal? PayLeaveA { get; set; }
    [Column("tax_pay_leave_a")]
    public decimal? TaxPayLeaveA { get; set; }
    [Column("life_ex_single")]
    public decimal? LifeExSingle { get; set; }
    [Column("tax_life_ex_single")]
    public decimal? TaxLifeExSingle { get; set; }
    [Column("life_ex_sub")]
    public decimal? LifeExSub { get; set; }
    [Column("tax_life_ex_sub")]
    public decimal? TaxLifeExSub { get; set; }
    [Column("life_not_ex_single")]
    public decimal? LifeNotExSingle { get; set; }
    [Column("tax_life_not_ex_single")]
    public decimal? TaxLifeNotExSingle { get; set; }
    [Column("life_not_ex_sub")]
    public decimal? LifeNotExSub { get; set; }
    [Column("tax_life_not_ex_sub")]
    public decimal? TaxLifeNotExSub { get; set; }
    [Column("death_non_dep_single")]
    public decimal? DeathNonDependentSingle { get; set; }
    [Column("tax_death_non_dep_single")]
    public decimal? TaxDeathNonDependentSingle { get; set; }
    /// <summary>
    /// This has the same six-character width as the rpc key column, so any value that fits RpcId
    /// also fits here.
    /// </summary>
    [Column("rpc_death_non_dep_single")]
    public string? RpcDeathNonDependentSingle { get; set; }
    [Column("death_non_dep_sub")]
    public decimal? DeathNonDependentSub { get; set; }
    [Column("tax_death_non_dep_sub")]
    public decimal? TaxDeathNonDependentSub { get; set; }
    [Column("rpc_death_non_dep_sub")]
    public string? RpcDeathNonDependentSub { get; set; }
    [Column("death_dep")]
    public decimal? DeathDependent { get; set; }
    [Column("tax_death_dep")]
    public decimal? TaxDeathDependent { get; set; }
    [Column("rpc_death_dep")]
    public string? RpcDeathDependent { get; set; }
    [Column("death_trustee")]
    public decimal? DeathTrustee { get; set; }
    [Column("tax_death_trustee")]
    public decimal? TaxDeathTrustee { get; set; }
    [Column("who_death_trustee")]
    public string? WhoDeathTrustee { get; set; }
    /// <summary>
    /// This is a whole number of at most three digits. It is stored as decimal because it is mapped
    /// to numeric(3,0).
    /// </summary>
    [Column("pres_age")]
    public decimal? PreservationAge { get; set; }
    [Column("service_years")]
    public decimal? ServiceYears { get; set; }
    [Column("etp_cap")]
    public decimal? EtpCap { get; set; }
    [Column("woi_cap")]
    public decimal? WoiCap { get; set; }
    [Column("tax_free_limit")]
    public decimal? TaxFreeLimit { get; set; }
    /// <summary>
    /// This is mapped to numeric(8,0), so it holds whole numbers up to 99999999.
    /// </summary>
    [Column("sbr_number")]
    public decimal? SbrNumber { get; set; }
    [Column("mag_run")]
    public string? MagRun { get; set; }
    [Column("rpc_creator")]
    public string? RpcCreator { get; set; }
    /// <summary>
    /// This is the only DateTime that is shifted to UTC before it is written, instead of just being
    /// relabelled. See its converter in ConfigureModelBuilder.
    /// </summary>
    [Column("auto_i_create_date")]
    public DateTime? AutoICreateDate { get; set; }
    /// <summary>
    /// This has the same numeric(6,0) width as PayRun, so any pay run number can be held here.
    /// </summary>
    [Column("reversed_payrun")]
    public decimal? ReversedPayRun { get; set; }
    /// <summary>
    /// The table block lists this and TaxPayLeaveB as numeric(20,2), and the mapping below gives
    /// them the same type.
    /// </summary>
    [Column("pay_leave_b")]
    public decimal? PayLeaveB { get; set; }
    [Column("tax_pay_leave_b")]
    public decimal? TaxPayLeaveB { get; set; }


    /***    METHODS     ***/
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // The key, lengths, column types and converters only take effect when this runs on the
        // ModelBuilder that builds the context's model. Fluent settings here override the
        // attributes. Without HasKey, EF Core would find no key, since no property is named Id or
        // PayGtermId.
        modelBuilder.Entity<PayGterm>(entity =>
        {
            // The key is the pair rpc and payrun, so one rpc can have many pay runs but each pair
            // appears once. Tracking two objects with the same pair in one context throws
            // InvalidOperationException.
            entity.HasKey(e => new { e.RpcId, e.PayRun });
            // HasMaxLength maps the property to varchar(6). EF Core does not check the length on
            // save; a longer string fails in PostgreSQL and surfaces as a DbUpdateException.
            entity.Property(e => e.RpcId).HasColumnName("rpc").HasMaxLength(6).IsRequired();
            // The scale is 0, so PostgreSQL rounds a fractional value such as 12.6 to 13 when
            // storing it in a numeric(6,0) column.
            entity.Property(e => e.PayRun).HasColumnName("payrun").HasColumnType("numeric(6,0)").IsRequired();
            // Each text property below has a length equal to its varchar width in the table block
            // above, so a value that fits the column also passes this mapping.
            entity.Property(e => e.TaxFile).HasColumnName("tax_file").HasMaxLength(9);
            entity.Property(e => e.Surname).HasColumnName("surname").HasMaxLength(30);
            entity.Property(e => e.GivenName).HasColumnName("given_name").HasMaxLength(15);
            entity.Property(e => e.SecondGivenName).HasColumnName("second_given_name").HasMaxLength(15);
            entity.Property(e => e.Address1).HasColumnName("address1").HasMaxLength(38);
            entity.Property(e => e.Address2).HasColumnName("address2").HasMaxLength(38);
            entity.Property(e => e.Town).HasColumnName("town").HasMaxLength(27);
            entity.Property(e => e.State).HasColumnName("state").HasMaxLength(3);
            entity.Property(e => e.Postcode).HasColumnName("postcode").HasMaxLength(4);
            entity.Property(e => e.Country).HasColumnName("country").HasMaxLength(20);
            // Npgsql writes only the date part of this value. The kind is set to Utc without
            // shifting the clock time, so the calendar day given by the caller is the one
            // written. On read, the value only gets its kind set to Utc and is not shifted.
            entity.Property(e => e.BirthDate).HasColumnName("birth_date").HasColumnType("date")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null
                );
            // Same conversion as BirthDate, so the calendar day given is the one stored.
            entity.Property(e => e.PayDate).HasColumnName("pay_date").HasColumnType("date")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null
                );
            // The table block lists money, while this mapping declares numeric(20,2): twenty
            // digits with two after the point. Stored into such a column, a value like 10.005 is
            // rounded by PostgreSQL to 10.01.
            entity.Property(e => e.TotalTaxWithheld).HasColumnName("total_tax_withheld").HasColumnType("numeric(20,2)"); // money
            entity.Property(e => e.TaxableComponent).HasColumnName("taxable_component").HasColumnType("numeric(20,2)"); // money
            entity.Property(e => e.TaxFreeComponent).HasColumnName("tax_free_component").HasColumnType("numeric(20,2)"); // money
            // Single-character codes use length 1, so for example "AB" is rejected by the database
            // on save.
            entity.Property(e => e.EtpType).HasColumnName("etp_type").HasMaxLength(1);
            entity.Property(e => e.Amendment).HasColumnName("amend").HasMaxLength(1);
            entity.Property(e => e.PayNormal).HasColumnName("pay_normal").HasColumnType("numeric(20,2)"); // money
            entity.Property(e => e.TaxPayNormal).HasColumnName("tax_pay_normal").HasColumnType("numeric(20,2)"); // money
            entity.Property(e => e.PayUnder).HasColumnName("pay_under").HasColumnType("numeric(20,2)"); // money
            entity.Property(e => e.TaxPayUnder).HasColumnName("tax_pay_under").HasColumnType("numeric(20,2)"); // money
            entity.Property(e => e.PayLeaveA).HasColumnName("pay_leave_a").HasColumnType("numeric(20,2)"); // money
            entity.Property(e => e.TaxPayLeaveA).HasColumnName("tax_pay_leave_a").HasColumnType("numeric(20,2)"); // money
            entity.Property(e => e.LifeExSingle).HasColumnName("life_ex_single").HasColumnType("numeric(20,2)"); // money
            entity.Property(e => e.TaxLifeExSingle).HasColumnName("tax_life_ex_single").HasColumnType("numeric(20,2)"); // money
            entity.Property(e => e.LifeExSub).HasColumnName("life_ex_sub").HasColumnType("numeric(20,2)"); // money
            entity.Property(e => e.TaxLifeExSub).HasColumnName("tax_life_ex_sub").HasColumnType("numeric(20,2)"); // money
            entity.Property(e => e.LifeNotExSingle).HasColumnName("life_not_ex_single").HasColumnType("numeric(20,2)"); // money
            entity.Property(e => e.TaxLifeNotExSingle).HasColumnName("tax_life_not_ex_single").HasColumnType("numeric(20,2)"); // money
            entity.Property(e => e.LifeNotExSub).HasColumnName("life_not_ex_sub").HasColumnType("numeric(20,2)"); // money
            entity.Property(e => e.TaxLifeNotExSub).HasColumnName("tax_life_not_ex_sub").HasColumnType("numeric(20,2)"); // money
            entity.Property(e => e.DeathNonDependentSingle).HasColumnName("death_non_dep_single").HasColumnType("numeric(20,2)"); // money
            entity.Property(e => e.TaxDeathNonDependentSingle).HasColumnName("tax_death_non_dep_single").HasColumnType("numeric(20,2)"); // money
            entity.Property(e => e.RpcDeathNonDependentSingle).HasColumnName("rpc_death_non_dep_single").HasMaxLength(6);
            entity.Property(e => e.DeathNonDependentSub).HasColumnName("death_non_dep_sub").HasColumnType("numeric(20,2)"); // money
            entity.Property(e => e.TaxDeathNonDependentSub).HasColumnName("tax_death_non_dep_sub").HasColumnType("numeric(20,2)"); // money
            entity.Property(e => e.RpcDeathNonDependentSub).HasColumnName("rpc_death_non_dep_sub").HasMaxLength(6);
            entity.Property(e => e.DeathDependent).HasColumnName("death_dep").HasColumnType("numeric(20,2)"); // money
            entity.Property(e => e.TaxDeathDependent).HasColumnName("tax_death_dep").HasColumnType("numeric(20,2)"); // money
            entity.Property(e => e.RpcDeathDependent).HasColumnName("rpc_death_dep").HasMaxLength(6);
            entity.Property(e => e.DeathTrustee).HasColumnName("death_trustee").HasColumnType("numeric(20,2)"); // money
            entity.Property(e => e.TaxDeathTrustee).HasColumnName("tax_death_trustee").HasColumnType("numeric(20,2)"); // money
            entity.Property(e => e.WhoDeathTrustee).HasColumnName("who_death_trustee").HasMaxLength(6);
            // numeric(3,0) limits values to -999 through 999. Both this and ServiceYears share
            // that range.
            entity.Property(e => e.PreservationAge).HasColumnName("pres_age").HasColumnType("numeric(3,0)");
            entity.Property(e => e.ServiceYears).HasColumnName("service_years").HasColumnType("numeric(3,0)");
            entity.Property(e => e.EtpCap).HasColumnName("etp_cap").HasColumnType("numeric(20,2)"); // money
            entity.Property(e => e.WoiCap).HasColumnName("woi_cap").HasColumnType("numeric(20,2)"); // money
            entity.Property(e => e.TaxFreeLimit).HasColumnName("tax_free_limit").HasColumnType("numeric(20,2)"); // money
            // The eight-digit whole-number column holds at most 99999999; a larger value fails the
            // save with a numeric overflow from PostgreSQL.
            entity.Property(e => e.SbrNumber).HasColumnName("sbr_number").HasColumnType("numeric(8,0)");
            entity.Property(e => e.MagRun).HasColumnName("mag_run").HasMaxLength(1);
            entity.Property(e => e.RpcCreator).HasColumnName("rpc_creator").HasMaxLength(6);
            // On write, a Utc value passes unchanged, while a Local or Unspecified value goes
            // through ToUniversalTime, which treats Unspecified as local time. For example, 10:00
            // Unspecified on a machine at UTC+10 is stored as 00:00 UTC. On read, the value is
            // only relabelled Utc.
            entity.Property(e => e.AutoICreateDate).HasColumnName("auto_i_create_date").HasColumnType("timestamp with time zone")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null
                );
            // Null here means no reversed pay run is recorded. A set value uses the same six-digit
            // range as the payrun key.
            entity.Property(e => e.ReversedPayRun).HasColumnName("reversed_payrun").HasColumnType("numeric(6,0)");
            // These last two money columns use the same numeric(20,2) mapping and rounding as the
            // other amounts.
            entity.Property(e => e.PayLeaveB).HasColumnName("pay_leave_b").HasColumnType("numeric(20,2)"); // money
            entity.Property(e => e.TaxPayLeaveB).HasColumnName("tax_pay_leave_b").HasColumnType("numeric(20,2)"); // money
        });
    }


    /***    CONSTRUCTORS    ***/
    public PayGterm()
    {
    }
}

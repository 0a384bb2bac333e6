/*
 * Maps rows of the ohseqequipvehicle table to an Entity Framework Core entity keyed by folio and
 * item number. Column names appear twice, in the [Column] attributes and again in
 * ConfigureModelBuilder. The fluent calls there also add the composite key, column lengths,
 * numeric precision and a UTC converter for the timestamp. Fluent configuration takes precedence
 * over attributes, so a renamed column must be changed in both places to keep them in agreement.
 * ConfigureModelBuilder has no effect until it is invoked with the context's ModelBuilder during
 * model creation.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Every string property starts as string.Empty, so a newly constructed row has no null text
/// columns, and ItemNumber starts at 0.
/// </summary>
[Table("ohseqequipvehicle")]
public class OhsEqEquipVehicle
{
    [Column("qfolio_ohseq")]
    public string OhsEqFolio { get; set; } = string.Empty;

    [Column("item_no")]
    public decimal ItemNumber { get; set; }

    [Column("entity_type_operator")]
    public string EntityTypeOperator { get; set; } = string.Empty;

    [Column("rpc_operator")]
    public string RpcOperator { get; set; } = string.Empty;

    [Column("entity_type_owner")]
    public string EntityTypeOwner { get; set; } = string.Empty;

    [Column("rpc_owner")]
    public string RpcOwner { get; set; } = string.Empty;

    [Column("org_owner")]
    public string OrgOwner { get; set; } = string.Empty;

    [Column("equip_vehicle_type")]
    public string EquipmentVehicleType { get; set; } = string.Empty;

    [Column("equip_vehicle_size")]
    public string EquipmentVehicleSize { get; set; } = string.Empty;

    [Column("serial_no")]
    public string SerialNumber { get; set; } = string.Empty;

    [Column("rego_no")]
    public string RegistrationNumber { get; set; } = string.Empty;

    [Column("equip_vehicle_cond_481")]
    public string EquipmentVehicleCondition481 { get; set; } = string.Empty;

    [Column("checka_company")]
    public string CheckACompany { get; set; } = string.Empty;

    [Column("checka_policy")]
    public string CheckAPolicy { get; set; } = string.Empty;

    [Column("extent_damage_482")]
    public string ExtentDamage482 { get; set; } = string.Empty;

    [Column("nfolio_note_282")]
    public string NoteFolio282 { get; set; } = string.Empty;

    [Column("note_282_t")]
    public string Note282Text { get; set; } = string.Empty;

    [Column("damage_to_other")]
    public string DamageToOther { get; set; } = string.Empty;

    [Column("sent_group_660")]
    public string SentGroup660 { get; set; } = string.Empty;

    [Column("template_id")]
    public string TemplateId { get; set; } = string.Empty;

    [Column("wfolio_opendoc")]
    public string OpenDocFolio { get; set; } = string.Empty;

    [Column("rpc_creator")]
    public string RpcCreator { get; set; } = string.Empty;

    /// <summary>
    /// Nullable so a row can lack a creation timestamp; the converter in ConfigureModelBuilder
    /// passes null through unchanged in both directions.
    /// </summary>
    [Column("auto_i_create_date")]
    public DateTime? AutoICreateDate { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<OhsEqEquipVehicle>(entity =>
        {
            entity.ToTable("ohseqequipvehicle");

            // One folio can own many rows as long as each has a different item number; saving a
            // second row with the same folio and item pair fails as a duplicate key.
            entity.HasKey(e => new { e.OhsEqFolio, e.ItemNumber });

            entity.Property(e => e.OhsEqFolio)
                .HasColumnName("qfolio_ohseq")
                .HasMaxLength(9);

            // numeric(3, 0) keeps up to three whole digits and no fraction, so an item number of
            // 12 fits but 1000 does not.
            entity.Property(e => e.ItemNumber)
                .HasColumnName("item_no")
                .HasColumnType("numeric(3, 0)");

            // These lengths shape the column types in the model; EF Core does not check them when
            // saving, so an over-long value is only caught by the database.
            entity.Property(e => e.EntityTypeOperator)
                .HasColumnName("entity_type_operator")
                .HasMaxLength(1);

            entity.Property(e => e.RpcOperator)
                .HasColumnName("rpc_operator")
                .HasMaxLength(6);

            entity.Property(e => e.EntityTypeOwner)
                .HasColumnName("entity_type_owner")
                .HasMaxLength(1);

            entity.Property(e => e.RpcOwner)
                .HasColumnName("rpc_owner")
                .HasMaxLength(6);

            entity.Property(e => e.OrgOwner)
                .HasColumnName("org_owner")
                .HasMaxLength(6);

            entity.Property(e => e.EquipmentVehicleType)
                .HasColumnName("equip_vehicle_type")
                .HasMaxLength(32);

            entity.Property(e => e.EquipmentVehicleSize)
                .HasColumnName("equip_vehicle_size")
                .HasMaxLength(32);

            entity.Property(e => e.SerialNumber)
                .HasColumnName("serial_no")
                .HasMaxLength(32);

            entity.Property(e => e.RegistrationNumber)
                .HasColumnName("rego_no")
                .HasMaxLength(32);

            entity.Property(e => e.EquipmentVehicleCondition481)
                .HasColumnName("equip_vehicle_cond_481")
                .HasMaxLength(1);

            entity.Property(e => e.CheckACompany)
                .HasColumnName("checka_company")
                .HasMaxLength(30);

            entity.Property(e => e.CheckAPolicy)
                .HasColumnName("checka_policy")
                .HasMaxLength(30);

            entity.Property(e => e.ExtentDamage482)
                .HasColumnName("extent_damage_482")
                .HasMaxLength(1);

            entity.Property(e => e.NoteFolio282)
                .HasColumnName("nfolio_note_282")
                .HasMaxLength(9);

            entity.Property(e => e.Note282Text)
                .HasColumnName("note_282_t")
                .HasMaxLength(40);

            entity.Property(e => e.DamageToOther)
                .HasColumnName("damage_to_other")
                .HasMaxLength(1);

            entity.Property(e => e.SentGroup660)
                .HasColumnName("sent_group_660")
                .HasMaxLength(5);

            entity.Property(e => e.TemplateId)
                .HasColumnName("template_id")
                .HasMaxLength(3);

            entity.Property(e => e.OpenDocFolio)
                .HasColumnName("wfolio_opendoc")
                .HasMaxLength(9);

            entity.Property(e => e.RpcCreator)
                .HasColumnName("rpc_creator")
                .HasMaxLength(6);

            // On write, a Local or Unspecified value goes through ToUniversalTime, which treats
            // Unspecified as local time, while a Utc value passes unchanged. On read, SpecifyKind
            // only labels the stored value as Utc without shifting it. For example, a Local 10:00
            // on a machine at UTC+10 is stored as 00:00 and comes back as 00:00 with Kind Utc, not
            // as the original local time.
            entity.Property(e => e.AutoICreateDate)
                .HasColumnName("auto_i_create_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : null,
                    v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
        });
    }
}

/*
 * Maps an equipment record onto a relational table through Entity Framework Core. Attributes on
 * each property name its column, and ConfigureModelBuilder repeats that mapping in fluent form,
 * adding the key, length limits and a numeric type. ConfigureModelBuilder must run on the
 * ModelBuilder while the context builds its model, before any query runs.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
	/// <summary>
	/// Maps to the 'equipment' table.
	/// </summary>
	[Table("equipment")]
	public class Equipment
	{
		/// <summary>
		/// Primary key of at most 12 characters; the fluent call below maps it to "equipment_id",
		/// and fluent configuration takes precedence over this attribute.
		/// </summary>
		[Column("equipment_ID")]
		public required string EquipmentId { get; set; }

		[Column("uniclass2_code")]
		public string? Uniclass2Code { get; set; }

		[Column("tsf_id")]
		public string? TsfId { get; set; }

		[Column("equipment_name")]
		public string? EquipmentName { get; set; }

		[Column("company")]
		public string? CompanyId { get; set; }

		[Column("proj_location")]
		public string? ProjectLocation { get; set; }

		[Column("equip_location")]
		public string? EquipmentLocation { get; set; }

		/// <summary>
		/// Non-nullable, so a null in the column cannot be materialised into this property.
		/// </summary>
		[Column("equipment_qty")]
		public decimal EquipmentQuantity { get; set; }

		[Column("nfolio_note_731")]
		public string? NfolioNote731 { get; set; }

		[Column("note_731_t")]
		public string? Note731T { get; set; }

		[Column("asset_purchase_method_604")]
		public string? AssetPurchaseMethod604 { get; set; }

		/// <summary>
		/// The property name follows the column "zendaza_device_fl" exactly; renaming one without the
		/// other breaks the mapping.
		/// </summary>
		[Column("zendaza_device_fl")]
		public string? ZendazaDeviceFlag { get; set; }

		public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
		{
			modelBuilder.Entity<Equipment>(entity =>
			{
				entity.ToTable("equipment");
				// The key must be set before saving; EF Core rejects an insert whose key
				// duplicates a tracked entity.
				entity.HasKey(e => e.EquipmentId);
				entity.Property(e => e.EquipmentId).HasColumnName("equipment_id").HasMaxLength(12);
				entity.Property(e => e.Uniclass2Code).HasColumnName("uniclass2_code").HasMaxLength(14);
				entity.Property(e => e.TsfId).HasColumnName("tsf_id").HasMaxLength(6);
				entity.Property(e => e.EquipmentName).HasColumnName("equipment_name").HasMaxLength(32);
				// Company, purchase method and device flag each hold a single-character code.
				entity.Property(e => e.CompanyId).HasColumnName("company").HasMaxLength(1);
				entity.Property(e => e.ProjectLocation).HasColumnName("proj_location").HasMaxLength(7);
				entity.Property(e => e.EquipmentLocation).HasColumnName("equip_location").HasMaxLength(32);
				// numeric(6,0) keeps no fractional digits, so it holds whole numbers up to 999999
				// and cannot keep 2.5 as is.
				entity.Property(e => e.EquipmentQuantity).HasColumnName("equipment_qty").HasColumnType("numeric(6,0)");
				entity.Property(e => e.NfolioNote731).HasColumnName("nfolio_note_731").HasMaxLength(9);
				entity.Property(e => e.Note731T).HasColumnName("note_731_t").HasMaxLength(40);
				entity.Property(e => e.AssetPurchaseMethod604).HasColumnName("asset_purchase_method_604").HasMaxLength(1);
				entity.Property(e => e.ZendazaDeviceFlag).HasColumnName("zendaza_device_fl").HasMaxLength(1);
			});
		}
	}
}

/*
 * Maps property items of the ohseqproperty table to an Entity Framework Core entity keyed by folio
 * and item number. Annotations name the columns, and ConfigureModelBuilder repeats those names and
 * adds the key, numeric type, length limits and timestamp conversion. Both places have to stay in
 * step. Unlike the health-and-safety mapping, every text column here is a non-nullable string that
 * starts as empty, and the item number must be set when the object is created. The notes 281, 283
 * and 284, the sent group, template, open document folio and creator columns share names and
 * lengths with that mapping.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("ohseqproperty")]
public class OhsEqProperty
{
	[Column("qfolio_ohseq")] public required string OhsEqFolio { get; set; }

	/// <summary>
	/// Marked required, so object initialisation must supply the item number; it cannot fall back
	/// silently to 0.
	/// </summary>
	[Column("item_no")] public required decimal ItemNumber { get; set; }

	/// <summary>
	/// Each text property defaults to an empty string, so a new instance sends "" rather than null
	/// for any field left unset.
	/// </summary>
	[Column("entity_type")] public string EntityType { get; set; } = string.Empty;

	[Column("x_identity_seq_owner")]
	public string XIdentitySequenceOwner { get; set; } = string.Empty;

	[Column("rpc_owner")] public string RpcOwner { get; set; } = string.Empty;

	[Column("org_owner")] public string OrgOwner { get; set; } = string.Empty;

	[Column("property_type_483")] public string PropertyType483 { get; set; } = string.Empty;

	[Column("property_condition")] public string PropertyCondition { get; set; } = string.Empty;

	[Column("checka_company")] public string CheckACompany { get; set; } = string.Empty;

	[Column("checka_policy")] public string CheckAPolicy { get; set; } = string.Empty;

	[Column("checka_type_235")] public string CheckAType235 { get; set; } = string.Empty;

	[Column("nfolio_note_281")] public string NoteFolio281 { get; set; } = string.Empty;

	[Column("note_281_t")] public string Note281Text { get; set; } = string.Empty;

	[Column("extent_damage_482")] public string ExtentDamage482 { get; set; } = string.Empty;

	[Column("nfolio_note_282")] public string NoteFolio282 { get; set; } = string.Empty;

	[Column("note_282_t")] public string Note282Text { get; set; } = string.Empty;

	[Column("nfolio_note_283")] public string NoteFolio283 { get; set; } = string.Empty;

	[Column("note_283_t")] public string Note283Text { get; set; } = string.Empty;

	[Column("nfolio_note_284")] public string NoteFolio284 { get; set; } = string.Empty;

	[Column("note_284_t")] public string Note284Text { get; set; } = string.Empty;

	[Column("sent_group_660")] public string SentGroup660 { get; set; } = string.Empty;

	[Column("template_id")] public string TemplateId { get; set; } = string.Empty;

	[Column("wfolio_opendoc")] public string OpenDocFolio { get; set; } = string.Empty;

	[Column("rpc_creator")] public string RpcCreator { get; set; } = string.Empty;

	[Column("auto_i_create_date")] public DateTime? AutoICreateDate { get; set; }

	/// <summary>
	/// Registers the mapping on the given ModelBuilder; the fluent settings win over the attributes
	/// where the two differ.
	/// </summary>
	public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
	{
		modelBuilder.Entity<OhsEqProperty>(entity =>
		{
			entity.ToTable("ohseqproperty");

			// The key has the same shape as in the health-and-safety entity: folio plus item
			// number, unique per pair.
			entity.HasKey(e => new { e.OhsEqFolio, e.ItemNumber });

			entity.Property(e => e.OhsEqFolio)
				.HasColumnName("qfolio_ohseq")
				.HasMaxLength(9);

			entity.Property(e => e.ItemNumber)
				.HasColumnName("item_no")
				.HasColumnType("numeric(3, 0)");

			entity.Property(e => e.EntityType)
				.HasColumnName("entity_type")
				.HasMaxLength(1);

			// Limited to 5 characters, like the sent group column, while owner codes below allow
			// 6.
			entity.Property(e => e.XIdentitySequenceOwner)
				.HasColumnName("x_identity_seq_owner")
				.HasMaxLength(5);

			entity.Property(e => e.RpcOwner)
				.HasColumnName("rpc_owner")
				.HasMaxLength(6);

			entity.Property(e => e.OrgOwner)
				.HasColumnName("org_owner")
				.HasMaxLength(6);

			entity.Property(e => e.PropertyType483)
				.HasColumnName("property_type_483")
				.HasMaxLength(2);

			entity.Property(e => e.PropertyCondition)
				.HasColumnName("property_condition")
				.HasMaxLength(1);

			// The three checka columns allow 30 characters each. HasMaxLength is not checked by EF
			// Core when saving, so the database decides what happens to longer text.
			entity.Property(e => e.CheckACompany)
				.HasColumnName("checka_company")
				.HasMaxLength(30);

			entity.Property(e => e.CheckAPolicy)
				.HasColumnName("checka_policy")
				.HasMaxLength(30);

			entity.Property(e => e.CheckAType235)
				.HasColumnName("checka_type_235")
				.HasMaxLength(30);

			entity.Property(e => e.NoteFolio281)
				.HasColumnName("nfolio_note_281")
				.HasMaxLength(9);

			entity.Property(e => e.Note281Text)
				.HasColumnName("note_281_t")
				.HasMaxLength(40);

			// Single-character code column; multi-letter values exceed the limit.
			entity.Property(e => e.ExtentDamage482)
				.HasColumnName("extent_damage_482")
				.HasMaxLength(1);

			entity.Property(e => e.NoteFolio282)
				.HasColumnName("nfolio_note_282")
				.HasMaxLength(9);

			entity.Property(e => e.Note282Text)
				.HasColumnName("note_282_t")
				.HasMaxLength(40);

			entity.Property(e => e.NoteFolio283)
				.HasColumnName("nfolio_note_283")
				.HasMaxLength(9);

			entity.Property(e => e.Note283Text)
				.HasColumnName("note_283_t")
				.HasMaxLength(40);

			entity.Property(e => e.NoteFolio284)
				.HasColumnName("nfolio_note_284")
				.HasMaxLength(9);

			entity.Property(e => e.Note284Text)
				.HasColumnName("note_284_t")
				.HasMaxLength(40);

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

			// Converts non-UTC values to UTC on write, treating Unspecified as local time. It
			// marks values read back as Utc, so callers always get Utc-kind dates; null stays null
			// in both directions.
			entity.Property(e => e.AutoICreateDate)
				.HasColumnName("auto_i_create_date")
				.HasColumnType("timestamp with time zone")
				.HasConversion<DateTime?>(
					v => v.HasValue ? v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime() : null,
					v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
		});
	}
}

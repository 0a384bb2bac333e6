/*
 * Maps health-and-safety item rows of the ohseqhealthsafety table to an Entity Framework Core
 * entity, both through data annotations and through the fluent setup in ConfigureModelBuilder. The
 * fluent block repeats the table and column names, so a rename must change both places. It also
 * adds the composite key, the length limits and the UTC handling of the creation timestamp, which
 * the annotations do not express.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("ohseqhealthsafety")]
public class OhsEqHealthSafety
{
	[Column("qfolio_ohseq")] public required string OhsEqFolio { get; set; }

	/// <summary>
	/// Not marked required, so a row built without it gets the decimal default 0 and is keyed as
	/// (folio, 0).
	/// </summary>
	[Column("item_no")] public decimal ItemNumber { get; set; }

	[Column("incident_place")] public string? IncidentPlace { get; set; }

	[Column("nfolio_note_281")] public string? NoteFolio281 { get; set; }

	[Column("note_281_t")] public string? Note281Text { get; set; }

	[Column("worksite_rego_487")] public string? WorksiteRegistration487 { get; set; }

	[Column("nfolio_note_283")] public string? NoteFolio283 { get; set; }

	[Column("note_283_t")] public string? Note283Text { get; set; }

	[Column("nfolio_note_284")] public string? NoteFolio284 { get; set; }

	[Column("note_284_t")] public string? Note284Text { get; set; }

	[Column("effect_worksite_479")] public string? EffectWorksite479 { get; set; }

	[Column("sent_group_660")] public string? SentGroup660 { get; set; }

	[Column("template_id")] public string? TemplateId { get; set; }

	[Column("wfolio_opendoc")] public string? OpenDocFolio { get; set; }

	[Column("rpc_creator")] public string? RpcCreator { get; set; }

	[Column("auto_i_create_date")] public DateTime? AutoICreateDate { get; set; }

	/// <summary>
	/// The fluent settings here take precedence over the attributes above when EF Core builds the
	/// model.
	/// </summary>
	public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
	{
		modelBuilder.Entity<OhsEqHealthSafety>(entity =>
		{
			entity.ToTable("ohseqhealthsafety");

			// Rows are identified by folio plus item number, so one folio can hold several items
			// but never two with the same number.
			entity.HasKey(e => new { e.OhsEqFolio, e.ItemNumber });

			entity.Property(e => e.OhsEqFolio)
				.HasColumnName("qfolio_ohseq")
				.HasMaxLength(9);

			entity.Property(e => e.ItemNumber)
				.HasColumnName("item_no")
				.HasColumnType("numeric(3, 0)");

			entity.Property(e => e.IncidentPlace)
				.HasColumnName("incident_place")
				.HasMaxLength(1);

			entity.Property(e => e.NoteFolio281)
				.HasColumnName("nfolio_note_281")
				.HasMaxLength(9);

			entity.Property(e => e.Note281Text)
				.HasColumnName("note_281_t")
				.HasMaxLength(40);

			entity.Property(e => e.WorksiteRegistration487)
				.HasColumnName("worksite_rego_487")
				.HasMaxLength(1);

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

			entity.Property(e => e.EffectWorksite479)
				.HasColumnName("effect_worksite_479")
				.HasMaxLength(2);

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

			// Writes store UTC: a Local or Unspecified value is shifted with ToUniversalTime, so
			// 10:00 local at UTC+2 is saved as 08:00. Reads stamp the value as Utc, so it comes
			// back as 08:00 Utc rather than as local time.
			entity.Property(e => e.AutoICreateDate)
				.HasColumnName("auto_i_create_date")
				.HasColumnType("timestamp with time zone")
				.HasConversion<DateTime?>(
					v => v.HasValue ? v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime() : null,
					v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
		});
	}
}

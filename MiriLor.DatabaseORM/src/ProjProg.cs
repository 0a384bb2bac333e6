/*
 * Maps rows of the projprog table to objects for Entity Framework Core, each row holding one
 * optional text value identified by project, program and field id. The attributes name the
 * columns, and ConfigureModelBuilder repeats that mapping in fluent form, adding the three-part
 * key and the length limits.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract
{
	[Table("projprog")]
	public class ProjProg
	{
		public ProjProg()
		{
		}

		[Key]
		[Column("proj")]
		public string Project { get; set; } = string.Empty;

		[Key]
		[Column("program")]
		public string Program { get; set; } = string.Empty;

		[Key]
		[Column("field_id")]
		public string FieldId { get; set; } = string.Empty;

		[Column("field_data")]
		public string? FieldData { get; set; }

		/// <summary>
		/// Configures the parent model builder for the custom object.
		/// </summary>
		/// <param name="modelBuilder">The parent model builder.</param>
		public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
		{
			modelBuilder.Entity<ProjProg>(entity =>
			{
				// The three-part key makes each combination of project, program and field id
				// unique, and the order inside the anonymous type sets the key column order.
				entity.HasKey(e => new { e.Project, e.Program, e.FieldId });

				entity.Property(e => e.Project)
					.HasColumnName("proj")
					.HasMaxLength(7)
					.IsRequired();

				entity.Property(e => e.Program)
					.HasColumnName("program")
					.HasMaxLength(20)
					.IsRequired();

				entity.Property(e => e.FieldId)
					.HasColumnName("field_id")
					.HasMaxLength(20)
					.IsRequired();

				entity.Property(e => e.FieldData)
					.HasColumnName("field_data")
					.HasMaxLength(40);
			});
		}
	}
}

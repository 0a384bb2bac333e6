using Microsoft.EntityFrameworkCore;
using Npgsql.EntityFrameworkCore.PostgreSQL;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
	/// <summary>
	/// Maps to the 'finyear' table.
	/// </summary>
	[Table("finyear")]
	public class FinancialYear
	{
		/// <summary>
		/// Gets the start date of the financial year.
		/// </summary>
		[Column("ys_date")]
		public DateTime? StartDate { get; set; }

		/// <summary>
		/// Gets the end date of the financial year.
		/// </summary>
		[Column("ye_date")]
		public DateTime? EndDate { get; set; }

		/// <summary>
		/// Gets the financial year code; the primary key.
		/// </summary>
		[Column("fin_year")]
		public required string Value { get; set; }

		public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
		{
			// Mapping Objects.Contract.FinancialYear and {db}.finyear table
			modelBuilder.Entity<FinancialYear>(entity =>
			{
				// The fluent table name takes precedence over the [Table] attribute; keep both
				// matching.
				entity.ToTable("finyear");                // Explicitly map to lowercase
				entity.HasKey(e => e.Value);                                            // Set Primary Key
				// Four characters at most, so the year code is a short fixed form.
				entity.Property(e => e.Value).HasColumnName("fin_year").HasMaxLength(4);  // Map property to snake_case
				// Local or unspecified times are marked UTC before saving without shifting, and
				// values read back are marked UTC without shifting, since a date column keeps no
				// kind.
				entity.Property(e => e.StartDate).HasColumnName("ys_date").HasColumnType("date").HasConversion<DateTime?>(v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
				entity.Property(e => e.EndDate).HasColumnName("ye_date").HasColumnType("date").HasConversion<DateTime?>(v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
			});
		}
	}
}

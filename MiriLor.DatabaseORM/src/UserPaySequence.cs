/*
 * Maps rows of the payseqs_u table to UserPaySequence objects for Entity Framework Core. Each
 * column name is given twice: once by a [Column] attribute on the property and again in
 * ConfigureModelBuilder, which also sets the primary key, string lengths and decimal precisions.
 * When the fluent configuration runs on a ModelBuilder, its settings take precedence over the
 * attributes. A column renamed in only one place therefore follows the fluent name. The decimal
 * properties are nullable, so a NULL column reads as null rather than zero.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract {
	/// <summary>
	/// The table name here must match the ToTable call below. If they differ, the fluent call wins
	/// once ConfigureModelBuilder has run.
	/// </summary>
	[Table("payseqs_u")]
	public class UserPaySequence {
		/// <summary>
		/// This property is the primary key. It carries no [Key] attribute, so the key exists only
		/// through HasKey in ConfigureModelBuilder.
		/// </summary>
		[Column("payseq")]
		public string Value { get; set; }
		
		[Column("des")]
		public string Description { get; set; }
		
		[Column("nfolio_note_501")]
		public string NfolioNote501 { get; set; }
		
		[Column("note_501_t")]
		public string Note501T { get; set; }
		
		[Column("normal_quantity")]
		public decimal? NormalQuantity { get; set; }

		[Column("base_payseq")]
		public string BasePaySequence { get; set; }
		
		[Column("base_factor_adj")]
		public decimal? BaseFactorAdjustment { get; set; }
		
		[Column("base_value_adj")]
		public decimal? BaseValueAdjustment { get; set; }
		
		[Column("base_rate")]
		public decimal? BaseRate { get; set; }
		
		[Column("quantity_seq")]
		public string QuantitySequence { get; set; }

		[Column("quantity_ext_fl")]
		public string QuantityExtFlag { get; set; }
		
		[Column("quantity_factor_adj")]
		public decimal? QuantityFactorAdjustment { get; set; }
		
		[Column("income_fl")]
		public string IncomeFlag { get; set; }
		
		[Column("tax_fl")]
		public string TaxFlag { get; set; }
		
		[Column("super_fl")]
		public string SuperFlag { get; set; }
		
		[Column("other_fl")]
		public string OtherFlag { get; set; }
		
		[Column("linkage_523")]
		public string Linkage523 { get; set; }
		
		[Column("payg_summary_522")]
		public string PaygSummary522 { get; set; }
		
		[Column("print_fl")]
		public string PrintFlag { get; set; }
		
		[Column("timesheet_537")]
		public string Timesheet537 { get; set; }
		
		[Column("usage_control_200")]
		public string UsageControl200 { get; set; }
		
		[Column("unit_proc_524")]
		public string UnitProc524 { get; set; }
		
		[Column("old_allow")]
		public string OldAllow { get; set; }
		
		[Column("alloc")]
		public string AllocationCode { get; set; }
		
		[Column("payseq_lorder")]
		public string PaySequenceLorder { get; set; }
		
		[Column("l_hrs_accrued")]
		public decimal? LHrsAccrued { get; set; }
		
		[Column("l_period")]
		public string LPeriod { get; set; }
		
		[Column("l_max_hrs")]
		public decimal? LMaxHrs { get; set; }
		
		[Column("l_anniv_entitlement")]
		public decimal? LAnnivEntitlement { get; set; }
		
		[Column("l_dft_recover_prov_payseq")]
		public string LDftRecoverProvPaySequence { get; set; }
		
		[Column("sbr_526")]
		public string Sbr526 { get; set; }
		
		[Column("employee_base_fl")]
		public string EmployeeBaseFlag { get; set; }
		
		[Column("duration_value_fl")]
		public string DurationValueFlag { get; set; }
		
		[Column("d_min")]
		public decimal? DMin { get; set; }
		
		[Column("d_max")]
		public decimal? DMax { get; set; }
		
		[Column("d_code_539")]
		public string DCode539 { get; set; }
		
		[Column("etp_527")]
		public string Etp527 { get; set; }
		
		[Column("zendaza_stp_code")]
		public string ZendazaStpCode { get; set; }
		
		[Column("zendaza_stp2_code")]
		public string ZendazaStp2Code { get; set; }
		
		[Column("stp_usage_fl")]
		public string StpUsageFlag { get; set; }

		// ModelBuilder configuration method
		public static void ConfigureModelBuilder(ModelBuilder modelBuilder) {

			// All settings for UserPaySequence go through this one entity builder. A second
			// Entity<UserPaySequence> call elsewhere would add to the same configuration rather
			// than replace it.
			modelBuilder.Entity<UserPaySequence>(entity => {
				entity.ToTable("payseqs_u");

				// EF Core finds a key by convention only from a property named Id or
				// UserPaySequenceId. Neither exists here, so without this line model building
				// fails for lack of a key.
				entity.HasKey(e => e.Value);

				// Pay sequence codes here are at most 4 characters, the same length used for the
				// other columns that hold a pay sequence code, such as base_payseq and
				// quantity_seq.
				entity.Property(e => e.Value)
					.HasColumnName("payseq")
					.HasMaxLength(4);

				entity.Property(e => e.Description)
					.HasColumnName("des")
					.HasMaxLength(30);

				entity.Property(e => e.NfolioNote501)
					.HasColumnName("nfolio_note_501")
					.HasMaxLength(9);

				entity.Property(e => e.Note501T)
					.HasColumnName("note_501_t")
					.HasMaxLength(40);

				// numeric(10,2) allows 8 digits before the point and 2 after. For example,
				// 12345678.90 fits, but 123456789.00 does not.
				entity.Property(e => e.NormalQuantity)
					.HasColumnName("normal_quantity")
					.HasColumnType("numeric(10,2)");

				entity.Property(e => e.BasePaySequence)
					.HasColumnName("base_payseq")
					.HasMaxLength(4);

				entity.Property(e => e.BaseFactorAdjustment)
					.HasColumnName("base_factor_adj")
					.HasColumnType("numeric(10,3)");

				entity.Property(e => e.BaseValueAdjustment)
					.HasColumnName("base_value_adj")
					.HasColumnType("numeric(10,3)");

				// numeric(11,4) allows 7 integer digits and 4 fractional digits. For example,
				// 1234567.1234 fits.
				entity.Property(e => e.BaseRate)
					.HasColumnName("base_rate")
					.HasColumnType("numeric(11,4)");

				entity.Property(e => e.QuantitySequence)
					.HasColumnName("quantity_seq")
					.HasMaxLength(4);

				// Each flag column is declared with a length of 1, so these properties are meant
				// to hold a single character.
				entity.Property(e => e.QuantityExtFlag)
					.HasColumnName("quantity_ext_fl")
					.HasMaxLength(1);

				entity.Property(e => e.QuantityFactorAdjustment)
					.HasColumnName("quantity_factor_adj")
					.HasColumnType("numeric(10,3)");

				entity.Property(e => e.IncomeFlag)
					.HasColumnName("income_fl")
					.HasMaxLength(1);

				entity.Property(e => e.TaxFlag)
					.HasColumnName("tax_fl")
					.HasMaxLength(1);

				entity.Property(e => e.SuperFlag)
					.HasColumnName("super_fl")
					.HasMaxLength(1);

				entity.Property(e => e.OtherFlag)
					.HasColumnName("other_fl")
					.HasMaxLength(1);

				entity.Property(e => e.Linkage523)
					.HasColumnName("linkage_523")
					.HasMaxLength(1);

				entity.Property(e => e.PaygSummary522)
					.HasColumnName("payg_summary_522")
					.HasMaxLength(1);

				entity.Property(e => e.PrintFlag)
					.HasColumnName("print_fl")
					.HasMaxLength(1);

				entity.Property(e => e.Timesheet537)
					.HasColumnName("timesheet_537")
					.HasMaxLength(1);

				entity.Property(e => e.UsageControl200)
					.HasColumnName("usage_control_200")
					.HasMaxLength(1);

				// This code column allows 2 characters, unlike the single-character flags around
				// it.
				entity.Property(e => e.UnitProc524)
					.HasColumnName("unit_proc_524")
					.HasMaxLength(2);

				entity.Property(e => e.OldAllow)
					.HasColumnName("old_allow")
					.HasMaxLength(4);

				entity.Property(e => e.AllocationCode)
					.HasColumnName("alloc")
					.HasMaxLength(4);

				entity.Property(e => e.PaySequenceLorder)
					.HasColumnName("payseq_lorder")
					.HasMaxLength(4);

				// numeric(10,1) keeps one decimal place and up to 9 integer digits. For example,
				// 37.5 fits, while 37.25 needs more scale than the column has.
				entity.Property(e => e.LHrsAccrued)
					.HasColumnName("l_hrs_accrued")
					.HasColumnType("numeric(10,1)");

				entity.Property(e => e.LPeriod)
					.HasColumnName("l_period")
					.HasMaxLength(1);

				entity.Property(e => e.LMaxHrs)
					.HasColumnName("l_max_hrs")
					.HasColumnType("numeric(10,1)");

				entity.Property(e => e.LAnnivEntitlement)
					.HasColumnName("l_anniv_entitlement")
					.HasColumnType("numeric(10,1)");

				entity.Property(e => e.LDftRecoverProvPaySequence)
					.HasColumnName("l_dft_recover_prov_payseq")
					.HasMaxLength(4);

				entity.Property(e => e.Sbr526)
					.HasColumnName("sbr_526")
					.HasMaxLength(1);

				entity.Property(e => e.EmployeeBaseFlag)
					.HasColumnName("employee_base_fl")
					.HasMaxLength(1);

				entity.Property(e => e.DurationValueFlag)
					.HasColumnName("duration_value_fl")
					.HasMaxLength(1);

				// numeric(20,2) is the widest decimal column in this table. It allows 18 integer
				// digits, so DMin and DMax can hold much larger values than the other decimal
				// properties.
				entity.Property(e => e.DMin)
					.HasColumnName("d_min")
					.HasColumnType("numeric(20,2)");

				entity.Property(e => e.DMax)
					.HasColumnName("d_max")
					.HasColumnType("numeric(20,2)");

				entity.Property(e => e.DCode539)
					.HasColumnName("d_code_539")
					.HasMaxLength(1);

				entity.Property(e => e.Etp527)
					.HasColumnName("etp_527")
					.HasMaxLength(1);

				// These two codes allow 5 characters, one more than the 4-character pay sequence
				// codes.
				entity.Property(e => e.ZendazaStpCode)
					.HasColumnName("zendaza_stp_code")
					.HasMaxLength(5);

				entity.Property(e => e.ZendazaStp2Code)
					.HasColumnName("zendaza_stp2_code")
					.HasMaxLength(5);

				// This is the last mapped column. A property added to the class also needs a
				// matching entry here if it should get its length or precision from the fluent
				// configuration.
				entity.Property(e => e.StpUsageFlag)
					.HasColumnName("stp_usage_fl")
					.HasMaxLength(1);
			});
		}
	}
}

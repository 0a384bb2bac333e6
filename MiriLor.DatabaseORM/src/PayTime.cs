using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using MiriLor.DatabaseORM.Utility.Extensions;
using System.ComponentModel.DataAnnotations.Schema;
namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// 工時表
/// </summary>
[Table("paytimes")]
public class PayTime
{
	/// <summary>
	/// 職工號
	/// </summary>
	[Column("rpc")]
	public required string RpcId { get; set; }

	/// <summary>
	/// 損益月份
	/// </summary>
	[Column("payrun")]
	public required int Payrun { get; set; }

	/// <summary>
	/// 損益順序
	/// </summary>
	[Column("payseq")]
	public required string PaySequence { get; set; }

	/// <summary>
	/// 順序
	/// </summary>
	[Column("seq")]
	public int Sequence { get; set; } = -1;

	#region AutoMatches
	/// <summary>
	/// 504狀態
	/// </summary>
	[Column("status_504")]
	public string? Status504 { get; set; }

	/// <summary>
	/// Folio註釋#228訊息編號
	/// <para>(相當於Notebook中的first/second row)</para>
	/// </summary>
	[Column("nfolio_note_228")]
	public string? NfolioNote228 { get; set; }

	/// <summary>
	/// #228註記文字欄
	/// </summary>
	[Column("note_228_t")]
	public string? Note228T { get; set; }

	/// <summary>
	/// 項目號碼
	/// </summary>
	[Column("proj")]
	public string? ProjectCode { get; set; }

	/// <summary>
	/// 任務代號
	/// <para>(又稱批次號)</para>
	/// </summary>
	[Column("alloc")]
	public string? AllocationCode { get; set; }

	/// <summary>
	/// 訂單號碼
	/// </summary>
	[Column("ord")]
	public string? OrderNumber { get; set; }

	/// <summary>
	/// #2D0訊息編號
	/// </summary>
	[Column("rfolio_risk2do")]
	public string? RfolioRisk2do { get; set; }

	/// <summary>
	/// 傳票比例
	/// </summary>
	[Column("factor")]
	public decimal? Factor { get; set; }

	/// <summary>
	/// 工作時數
	/// </summary>
	[Column("quantity_hrs")]
	public decimal? QuantityHours { get; set; }

	/// <summary>
	/// 調整時數
	/// </summary>
	[Column("adj_hrs")]
	public decimal? AdjustHours { get; set; }

	/// <summary>
	/// 帳號會計率
	/// </summary>
	[Column("rate")]
	public decimal? Rate { get; set; }

	/// <summary>
	/// 投資總值
	/// </summary>
	[Column("invamt")]
	public decimal? InvestmentAmount { get; set; }

	/// <summary>
	/// 1號時間分配
	/// </summary>
	[Column("day1")]
	public decimal? Day1 { get; set; }

	/// <summary>
	/// 2号時間分配
	/// </summary>
	[Column("day2")]
	public decimal? Day2 { get; set; }

	/// <summary>
	/// 3號時間分配
	/// </summary>
	[Column("day3")]
	public decimal? Day3 { get; set; }

	/// <summary>
	/// 4號時間分配
	/// </summary>
	[Column("day4")]
	public decimal? Day4 { get; set; }

	/// <summary>
	/// 5號時間分配
	/// </summary>
	[Column("day5")]
	public decimal? Day5 { get; set; }

	/// <summary>
	/// 6號時間分配
	/// </summary>
	[Column("day6")]
	public decimal? Day6 { get; set; }

	/// <summary>
	/// 7號時間分配
	/// </summary>
	[Column("day7")]
	public decimal? Day7 { get; set; }

	/// <summary>
	/// 8號時間分配
	/// </summary>
	[Column("day8")]
	public decimal? Day8 { get; set; }

	/// <summary>
	/// 9號時間分配
	/// </summary>
	[Column("day9")]
	public decimal? Day9 { get; set; }

	/// <summary>
	/// 10號時間分配
	/// </summary>
	[Column("day10")]
	public decimal? Day10 { get; set; }

	/// <summary>
	/// 11號時間分配
	/// </summary>
	[Column("day11")]
	public decimal? Day11 { get; set; }

	/// <summary>
	/// 12號時間分配
	/// </summary>
	[Column("day12")]
	public decimal? Day12 { get; set; }

	/// <summary>
	/// 13號時間分配
	/// </summary>
	[Column("day13")]
	public decimal? Day13 { get; set; }

	/// <summary>
	/// 14號時間分配
	/// </summary>
	[Column("day14")]
	public decimal? Day14 { get; set; }

	/// <summary>
	/// 15號時間分配
	/// </summary>
	[Column("day15")]
	public decimal? Day15 { get; set; }

	/// <summary>
	/// 16號時間分配
	/// </summary>
	[Column("day16")]
	public decimal? Day16 { get; set; }

	/// <summary>
	/// 17號時間分配
	/// </summary>
	[Column("day17")]
	public decimal? Day17 { get; set; }

	/// <summary>
	/// 18號時間分配
	/// </summary>
	[Column("day18")]
	public decimal? Day18 { get; set; }

	/// <summary>
	/// 19號時間分配
	/// </summary>
	[Column("day19")]
	public decimal? Day19 { get; set; }

	/// <summary>
	/// 20號時間分配
	/// </summary>
	[Column("day20")]
	public decimal? Day20 { get; set; }

	/// <summary>
	/// 21號時間分配
	/// </summary>
	[Column("day21")]
	public decimal? Day21 { get; set; }

	/// <summary>
	/// 22號時間分配
	/// </summary>
	[Column("day22")]
	public decimal? Day22 { get; set; }

	/// <summary>
	/// 23號時間分配
	/// </summary>
	[Column("day23")]
	public decimal? Day23 { get; set; }

	/// <summary>
	/// 24號時間分配
	/// </summary>
	[Column("day24")]
	public decimal? Day24 { get; set; }

	/// <summary>
	/// 25號時間分配
	/// </summary>
	[Column("day25")]
	public decimal? Day25 { get; set; }

	/// <summary>
	/// 26號時間分配
	/// </summary>
	[Column("day26")]
	public decimal? Day26 { get; set; }

	/// <summary>
	/// 27號時間分配
	/// </summary>
	[Column("day27")]
	public decimal? Day27 { get; set; }

	/// <summary>
	/// 28號時間分配
	/// </summary>
	[Column("day28")]
	public decimal? Day28 { get; set; }

	/// <summary>
	/// 29號時間分配
	/// </summary>
	[Column("day29")]
	public decimal? Day29 { get; set; }

	/// <summary>
	/// 30號時間分配
	/// </summary>
	[Column("day30")]
	public decimal? Day30 { get; set; }

	/// <summary>
	/// 31號時間分配
	/// </summary>
	[Column("day31")]
	public decimal? Day31 { get; set; }

	/// <summary>
	/// 分配後序【歷史遺留欄目】
	/// </summary>
	[Column("charge_out")]
	public decimal? ChargeOut { get; set; }

	/// <summary>
	/// 年度累積投資
	/// </summary>
	[Column("invamt_ytd")]
	public decimal? InvestmentAmountYtd { get; set; }

	/// <summary>
	/// 對AP的FOLio FILE的STORAGE參考
	/// </summary>
	[Column("ffolio_accpay")]
	public string? FfolioAccpay { get; set; }

	/// <summary>
	/// 支票日期
	/// </summary>
	[Column("chqdate")]
	public DateTime? ChequeDate { get; set; }

	/// <summary>
	/// 審核員工號
	/// </summary>
	[Column("approver_rpc")]
	public string? ApproverRpcId { get; set; }

	/// <summary>
	/// 審核日期
	/// </summary>
	[Column("approver_date")]
	public DateTime? ApproverDate { get; set; }

	/// <summary>
	/// 成本結轉訂單號
	/// </summary>
	[Column("recharge_ord")]
	public string? RechargeOrder { get; set; }

	/// <summary>
	/// 成本結轉分配比例【歷史遺留欄位】
	/// </summary>
	[Column("recharge_amt")]
	public decimal? RechargeAmount { get; set; }

	/// <summary>
	/// 累計發票額【歷史遺留欄位】
	/// </summary>
	[Column("journal")]
	public decimal? Journal { get; set; }

	/// <summary>
	/// 累積比例【歷史遺留欄位】
	/// </summary>
	[Column("accum_amt")]
	public decimal? AccumAmt { get; set; }

	/// <summary>
	/// hide_fl
	/// </summary>
	[Column("hide_fl")]
	public string? HideFlag { get; set; }

	/// <summary>
	/// 收入流順序
	/// </summary>
	[Column("income_stream_seq")]
	public int? IncomeStreamSequence { get; set; }

	/// <summary>
	/// STP 值
	/// <para>暫存用途，STP 用於內部交易</para>
	/// <para>(存儲了從STP_CALCULATION中，獲取的數值。詳見STP_CALCULATION)</para>
	/// </summary>
	[Column("stp_value")]
	public decimal? StpValue { get; set; }
	#endregion

	/// <summary>
	/// Registers the paytimes mapping on the given model builder; call it from the context's model
	/// setup, or the entity has no key and no column types. The attributes on the properties only
	/// give names, so the types and lengths below are what the schema actually gets.
	/// </summary>
	public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
	{
		modelBuilder.Entity<PayTime>(entity =>
		{
			entity.ToTable("paytimes");

			// A row is identified by staff id, pay month, pay sequence and line sequence together,
			// so two lines for the same person and pay sequence need distinct Sequence values.
			// Sequence defaults to -1, and every new row left at that default collides on the key
			// with any other row that was also left at -1.
			entity.HasKey(e => new { e.RpcId, e.Payrun, e.PaySequence, e.Sequence });

			entity.Property(e => e.RpcId)
				.HasColumnName("rpc")
				.HasMaxLength(6);

			// numeric(6,0) keeps whole numbers of up to six digits, so Payrun stays within -999999
			// to 999999.
			entity.Property(e => e.Payrun)
				.HasColumnName("payrun")
				.HasColumnType("numeric(6,0)");

			entity.Property(e => e.PaySequence)
				.HasColumnName("payseq")
				.HasMaxLength(4);

			// numeric(1,0) holds only whole numbers from -9 to 9, so one staff id, pay month and
			// pay sequence can hold at most nineteen lines, and a value of 10 or more fails on
			// save.
			entity.Property(e => e.Sequence)
				.HasColumnName("seq")
				.HasColumnType("numeric(1,0)");

			{
				// The maximum lengths below bound the strings, so a longer value, such as an
				// eight-character project code, fails on save instead of being cut short.
				entity.Property(e => e.Status504).HasColumnName("status_504").HasMaxLength(1);
				entity.Property(e => e.NfolioNote228).HasColumnName("nfolio_note_228").HasMaxLength(9);
				entity.Property(e => e.Note228T).HasColumnName("note_228_t").HasMaxLength(40);
				entity.Property(e => e.ProjectCode).HasColumnName("proj").HasMaxLength(7);
				entity.Property(e => e.AllocationCode).HasColumnName("alloc").HasMaxLength(4);
				entity.Property(e => e.OrderNumber).HasColumnName("ord").HasMaxLength(8);
				entity.Property(e => e.RfolioRisk2do).HasColumnName("rfolio_risk2do").HasMaxLength(9);
				// numeric(6,3) allows up to 999.999, and three decimals are kept, so a factor like
				// 0.3333 is rounded to 0.333.
				entity.Property(e => e.Factor).HasColumnName("factor").HasColumnType("numeric(6,3)");
				// numeric(6,1) keeps one decimal and at most 99999.9 hours, so 7.25 is stored as
				// 7.3.
				entity.Property(e => e.QuantityHours).HasColumnName("quantity_hrs").HasColumnType("numeric(6,1)");
				entity.Property(e => e.AdjustHours).HasColumnName("adj_hrs").HasColumnType("numeric(6,1)");
				// numeric(11,4) keeps four decimals and seven integer digits, so the largest value
				// is 9999999.9999.
				entity.Property(e => e.Rate).HasColumnName("rate").HasColumnType("numeric(11,4)");
				// The numeric(20,2) amount columns keep two decimals, so amounts are rounded to
				// cents on save.
				entity.Property(e => e.InvestmentAmount).HasColumnName("invamt").HasColumnType("numeric(20,2)");
				// Each day column is numeric(3,1), so a single day holds at most 99.9 and keeps
				// one decimal; 7.75 is stored as 7.8. Days that do not occur in the pay month have
				// nothing to store and are expected to stay null.
				entity.Property(e => e.Day1).HasColumnName("day1").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day2).HasColumnName("day2").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day3).HasColumnName("day3").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day4).HasColumnName("day4").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day5).HasColumnName("day5").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day6).HasColumnName("day6").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day7).HasColumnName("day7").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day8).HasColumnName("day8").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day9).HasColumnName("day9").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day10).HasColumnName("day10").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day11).HasColumnName("day11").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day12).HasColumnName("day12").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day13).HasColumnName("day13").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day14).HasColumnName("day14").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day15).HasColumnName("day15").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day16).HasColumnName("day16").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day17).HasColumnName("day17").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day18).HasColumnName("day18").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day19).HasColumnName("day19").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day20).HasColumnName("day20").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day21).HasColumnName("day21").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day22).HasColumnName("day22").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day23).HasColumnName("day23").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day24).HasColumnName("day24").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day25).HasColumnName("day25").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day26).HasColumnName("day26").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day27).HasColumnName("day27").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day28).HasColumnName("day28").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day29).HasColumnName("day29").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day30).HasColumnName("day30").HasColumnType("numeric(3,1)");
				entity.Property(e => e.Day31).HasColumnName("day31").HasColumnType("numeric(3,1)");
				entity.Property(e => e.ChargeOut).HasColumnName("charge_out").HasColumnType("numeric(20,2)");
				entity.Property(e => e.InvestmentAmountYtd).HasColumnName("invamt_ytd").HasColumnType("numeric(20,2)");
				entity.Property(e => e.FfolioAccpay).HasColumnName("ffolio_accpay").HasMaxLength(9);
				// The column keeps only the calendar day. Values are only marked Local before the
				// write, without shifting their clock, so the stored day is the day given. Values
				// read back are marked Local and carry midnight.
				entity.Property(e => e.ChequeDate).HasColumnName("chqdate").HasColumnType("date")
					.HasConversion(
						v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Local) : (DateTime?)null!,
						v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Local) : v);
				entity.Property(e => e.ApproverRpcId).HasColumnName("approver_rpc").HasMaxLength(6);
				// Values are turned into UTC before the write and into local time on the way back,
				// so callers always see local times. A value whose Kind is Unspecified is treated as
				// local time by ToUniversalTime.
				entity.Property(e => e.ApproverDate).HasColumnName("approver_date").HasColumnType("timestamp with time zone")
					.HasConversion(
						v => v.HasValue ? v.Value.ToUniversalTime() : (DateTime?)null!,
						v => v.HasValue ? v.Value.ToLocalTime() : v);
				entity.Property(e => e.RechargeOrder).HasColumnName("recharge_ord").HasMaxLength(8);
				entity.Property(e => e.RechargeAmount).HasColumnName("recharge_amt").HasColumnType("numeric(20,2)");
				entity.Property(e => e.Journal).HasColumnName("journal").HasColumnType("numeric(20,2)");
				entity.Property(e => e.AccumAmt).HasColumnName("accum_amt").HasColumnType("numeric(20,2)");
				entity.Property(e => e.HideFlag).HasColumnName("hide_fl").HasMaxLength(1);
				// numeric(3,0) holds whole numbers up to 999, which fits the int property without
				// loss.
				entity.Property(e => e.IncomeStreamSequence).HasColumnName("income_stream_seq").HasColumnType("numeric(3,0)");
				entity.Property(e => e.StpValue).HasColumnName("stp_value").HasColumnType("numeric(20,2)");
			}
		});
	}
}

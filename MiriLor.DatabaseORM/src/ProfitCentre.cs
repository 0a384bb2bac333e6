/*
 * Maps each row of the pcs table to a ProfitCentre entity for Entity Framework Core, holding a
 * company reference, a profit-centre code, and letterhead, address and print settings. The column
 * attributes and the fluent calls in ConfigureModelBuilder describe the same columns, and the
 * fluent configuration wins where both apply. Only the fluent configuration sets the key, column
 * lengths, database defaults and the link to Company. ConfigureModelBuilder takes effect only when
 * it runs on the context's ModelBuilder while the model is being built.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    [Table("pcs")]
    public class ProfitCentre
    {
        /// <summary>
        /// Sole key; required forces every object initializer to set it, and nothing in this
        /// mapping checks it against CompanyId and ProfitCentreId, so keeping them consistent is up
        /// to whatever writes rows.
        /// </summary>
        [Column("coypc")] public required string CoyPc { get; set; }          // coypc char(2) NOT NULL PK
        [Column("company")] public required string CompanyId { get; set; }     // company char(1) NOT NULL FK → companies.company
        /// <summary>
        /// Stays null until loaded, for example by Include, because null! only silences the
        /// nullable warning; EF resolves it by matching CompanyId, as configured at the end of
        /// ConfigureModelBuilder.
        /// </summary>
        public virtual Company Company { get; set; } = null!;
        [Column("pc")] public required string ProfitCentreId { get; set; }     // pc char(1) NOT NULL
        /// <summary>
        /// numeric(1,0) holds one whole digit, so only -9 to 9 fit even though int allows far more;
        /// null means nothing stored.
        /// </summary>
        [Column("proj_headers")] public int? ProjHeaders { get; set; }       // proj_headers numeric(1,0)
        [Column("short_name")] public string? ShortName { get; set; }         // short_name varchar(15)
        [Column("coypc_title")] public string? CoyPcTitle { get; set; }        // coypc_title varchar(60)
        [Column("letterhead")] public string? Letterhead { get; set; }         // letterhead varchar(15)
        [Column("add1")] public string? Add1 { get; set; }                // add1 varchar(60)
        [Column("add2")] public string? Add2 { get; set; }                // add2 varchar(60)
        [Column("add3")] public string? Add3 { get; set; }                // add3 varchar(80)
        [Column("phone")] public string? Phone { get; set; }               // phone varchar(20)
        [Column("fax")] public string? Fax { get; set; }                 // fax varchar(20)
        [Column("prt_sec_pay")] public string? PrtSecPay { get; set; }           // prt_sec_pay varchar(1)
        [Column("sec_pay_text")] public string? SecPayText { get; set; }          // sec_pay_text varchar(200)
        [Column("prt_remit")] public string? PrtRemit { get; set; }            // prt_remit varchar(1)
        [Column("old_db")] public string? OldDb { get; set; }              // old_db varchar(6)
        [Column("old_pcc")] public string? OldPcc { get; set; }             // old_pcc varchar(1)
        [Column("old_cons_coy")] public string? OldConsCoy { get; set; }         // old_cons_coy varchar(1)
        [Column("sch_cal_451")] public string? SchCal451 { get; set; }          // sch_cal_451 varchar(3)
        [Column("registration")] public string? Registration { get; set; }        // registration varchar(40)
        [Column("country_222")] public string? Country222 { get; set; }          // country_222 varchar(3) DEFAULT 'AUS'
        [Column("region_221")] public string? Region221 { get; set; }           // region_221 varchar(2) DEFAULT 'AA'
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            // Configures the entity in a single lambda; calling this again on the same builder
            // reapplies these settings to the same entity type instead of adding a second mapping.
            modelBuilder.Entity<ProfitCentre>(entity =>
            {
                entity.ToTable("pcs");

                // PK is coypc alone
                entity.HasKey(e => e.CoyPc);

                // EF uses these lengths to size parameters and in any schema it generates, but it
                // does not trim longer strings on save, so an over-long value reaches the
                // database, which decides what happens.
                entity.Property(e => e.CoyPc).HasColumnName("coypc").HasMaxLength(2);
                entity.Property(e => e.CompanyId).HasColumnName("company").HasMaxLength(1);
                entity.Property(e => e.ProfitCentreId).HasColumnName("pc").HasMaxLength(1);
                // HasColumnType overrides the type EF would infer for int, keeping the one-digit
                // numeric column.
                entity.Property(e => e.ProjHeaders).HasColumnName("proj_headers").HasColumnType("numeric(1,0)");
                entity.Property(e => e.ShortName).HasColumnName("short_name").HasMaxLength(15);
                entity.Property(e => e.CoyPcTitle).HasColumnName("coypc_title").HasMaxLength(60);
                entity.Property(e => e.Letterhead).HasColumnName("letterhead").HasMaxLength(15);
                entity.Property(e => e.Add1).HasColumnName("add1").HasMaxLength(60);
                entity.Property(e => e.Add2).HasColumnName("add2").HasMaxLength(60);
                entity.Property(e => e.Add3).HasColumnName("add3").HasMaxLength(80);
                entity.Property(e => e.Phone).HasColumnName("phone").HasMaxLength(20);
                entity.Property(e => e.Fax).HasColumnName("fax").HasMaxLength(20);
                entity.Property(e => e.PrtSecPay).HasColumnName("prt_sec_pay").HasMaxLength(1);
                entity.Property(e => e.SecPayText).HasColumnName("sec_pay_text").HasMaxLength(200);
                entity.Property(e => e.PrtRemit).HasColumnName("prt_remit").HasMaxLength(1);
                entity.Property(e => e.OldDb).HasColumnName("old_db").HasMaxLength(6);
                entity.Property(e => e.OldPcc).HasColumnName("old_pcc").HasMaxLength(1);
                entity.Property(e => e.OldConsCoy).HasColumnName("old_cons_coy").HasMaxLength(1);
                entity.Property(e => e.SchCal451).HasColumnName("sch_cal_451").HasMaxLength(3);
                entity.Property(e => e.Registration).HasColumnName("registration").HasMaxLength(40);
                // The quoted literal is passed as SQL to the database. Because EF leaves a
                // property out of the INSERT when it holds its CLR default and a database default
                // exists, saving a new row with Country222 = null stores 'AUS', not null;
                // Region221 below behaves the same with 'AA'. Updates are unaffected.
                entity.Property(e => e.Country222).HasColumnName("country_222").HasMaxLength(3).HasDefaultValueSql("'AUS'");
                entity.Property(e => e.Region221).HasColumnName("region_221").HasMaxLength(2).HasDefaultValueSql("'AA'");

                // One company to many profit centres, with no collection on Company.
                // HasPrincipalKey makes the join match CompanyId here to Company.CompanyId.
                // NoAction leaves deletes to the database: removing a company makes EF neither
                // delete nor null out its profit centres.
                entity.HasOne(e => e.Company)
                      .WithMany()
                      .HasForeignKey(e => e.CompanyId)
                      .HasPrincipalKey(c => c.CompanyId)
                      .OnDelete(DeleteBehavior.NoAction);
            });
        }
    }
}

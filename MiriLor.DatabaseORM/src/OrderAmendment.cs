/*
 * Maps one amendment of an order to the orderamends table for Entity Framework Core, where each
 * row is identified by an order number and an amendment code. The Table and Column attributes
 * repeat the table and column names that ConfigureModelBuilder also sets through the fluent API.
 * Where the two disagree, the fluent settings win, so edit both together. ConfigureModelBuilder
 * must run while the model is being built, for example from OnModelCreating. It adds the composite
 * key, the lengths, the column types, the date conversions and the link to Order.
 */
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract
{

    [System.ComponentModel.DataAnnotations.Schema.Table("orderamends")]
    public class OrderAmendment
    {
        /// <summary>
        /// Half of the composite key and also the foreign key to Order, limited to 8 characters. EF
        /// Core does not allow changing the key values of a tracked entity, so moving an amendment
        /// to another order means removing the row and adding it again.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("ord")]
        public required string OrderNumber { get; set; }
        /// <summary>
        /// Initialised with null! only to silence nullable warnings. It stays null until the Order
        /// is loaded, for example with Include. Being virtual lets lazy-loading proxies override it
        /// if they are enabled.
        /// </summary>
        public virtual Order Order { get; set; } = null!;

        /// <summary>
        /// Second half of the key, at most 2 characters. The same code may appear under different
        /// orders, but only once within one order.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("amend")]
        public required string Amendment { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("nfolio_note_210")]
        public string? NfolioNote210 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("note_210_t")]
        public string? Note210t { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("amd_date")]
        public DateTime? AmendmentDate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("budget")]
        public decimal Budget { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("committed")]
        public decimal Committed { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("rpc_creator")]
        public string? RpcCreator { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("wfolio_opendoc")]
        public string? WfolioOpendoc { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("issue")]
        public string? Issue { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wk_start_date")]
        public DateTime? WorkStartDate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("wk_finish_date")]
        public DateTime? WorkFinishDate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("serial_xref")]
        public string? SerialXref { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("projected_start_date")]
        public DateTime? ProjectedStartDate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("projected_finish_date")]
        public DateTime? ProjectedFinishDate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("orgs_reference")]
        public string? OrgsReference { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("package")]
        public string? Package { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("old_amend")]
        public string? OldAmendment { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fx_committed")]
        public decimal FxCommitted { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("stage")]
        public string? Stage { get; set; }


        /// <summary>
        /// Configures the entity mapping for OrderAmendment, specifying table name, key fields, column names, and foreign key relationships.
        /// </summary>
        /// <param name="modelBuilder"></param>
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {

            // OrderNumber and Amendment together form the primary key, so each pair may appear
            // only once while neither needs to be unique on its own.
            modelBuilder.Entity<OrderAmendment>(entity =>
            {
                // Setting Table Name
                entity.ToTable("orderamends");

                // Composite key
                entity.HasKey(e => new { e.OrderNumber, e.Amendment });

                // Columns setter extension
                entity.Property(e => e.OrderNumber)
                    .HasColumnName("ord")
                    .HasMaxLength(8);
                entity.Property(e => e.Amendment)
                    .HasColumnName("amend")
                    .HasMaxLength(2);
                entity.Property(e => e.NfolioNote210)
                    .HasColumnName("nfolio_note_210")
                    .HasMaxLength(9);
                entity.Property(e => e.Note210t)
                    .HasColumnName("note_210_t")
                    .HasMaxLength(40);
                // The conversion only relabels the DateTime as Utc in both directions and does not
                // shift the clock value, so 14:30 Local is stored as 14:30 and read back as 14:30
                // Utc. Null passes through unchanged. The date column type keeps only the day
                // part. The same conversion is repeated for all five nullable dates below.
                entity.Property(e => e.AmendmentDate)
                    .HasColumnName("amd_date")
                    .HasColumnType("date")
                    .HasConversion(
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);
                // numeric(20,2) holds 20 digits, 2 of them after the point, which leaves up to 18
                // digits before it. Committed uses the same type.
                entity.Property(e => e.Budget)
                    .HasColumnName("budget")
                    .HasColumnType("numeric(20,2)");
                entity.Property(e => e.Committed)
                    .HasColumnName("committed")
                    .HasColumnType("numeric(20,2)");
                entity.Property(e => e.RpcCreator)
                    .HasColumnName("rpc_creator")
                    .HasMaxLength(6);
                entity.Property(e => e.WfolioOpendoc)
                    .HasColumnName("wfolio_opendoc")
                    .HasMaxLength(9);
                entity.Property(e => e.Issue)
                    .HasColumnName("issue")
                    .HasMaxLength(5);
                entity.Property(e => e.WorkStartDate)
                    .HasColumnName("wk_start_date")
                    .HasColumnType("date")
                    .HasConversion(
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);
                entity.Property(e => e.WorkFinishDate)
                    .HasColumnName("wk_finish_date")
                    .HasColumnType("date")
                    .HasConversion(
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);
                entity.Property(e => e.SerialXref)
                    .HasColumnName("serial_xref")
                    .HasMaxLength(10);
                entity.Property(e => e.ProjectedStartDate)
                    .HasColumnName("projected_start_date")
                    .HasColumnType("date")
                    .HasConversion(
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);
                entity.Property(e => e.ProjectedFinishDate)
                    .HasColumnName("projected_finish_date")
                    .HasColumnType("date")
                    .HasConversion(
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);
                entity.Property(e => e.OrgsReference)
                    .HasColumnName("orgs_reference")
                    .HasMaxLength(13);
                entity.Property(e => e.Package)
                    .HasColumnName("package")
                    .HasMaxLength(1);
                entity.Property(e => e.OldAmendment)
                    .HasColumnName("old_amend")
                    .HasMaxLength(1);
                // Unlike Budget and Committed, this column keeps 3 decimal places, which leaves 17
                // digits before the point.
                entity.Property(e => e.FxCommitted)
                    .HasColumnName("fx_committed")
                    .HasColumnType("numeric(20,3)");
                entity.Property(e => e.Stage)
                    .HasColumnName("stage")
                    .HasMaxLength(4);
                // WithMany() with no argument means Order has no collection pointing back to its
                // amendments. The principal side is Order.OrderNumber, which EF treats as an
                // alternate key if it is not already the primary key of Order. ClientCascade
                // deletes the amendments the context is tracking when their Order is deleted. It
                // sets no cascade in the database, so untracked rows are left to the database
                // constraint.
                entity.HasOne(d => d.Order)
                    .WithMany()
                    .HasForeignKey(d => d.OrderNumber)
                    .HasPrincipalKey(ord => ord.OrderNumber)
                    .OnDelete(DeleteBehavior.ClientCascade);
            });
        }
    }
}

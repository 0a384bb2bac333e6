/*
 * Maps per-day rows for an order within a project to the orderdaily table, one row for each
 * activity date, project code and order number. As in the other entity files, the attributes
 * repeat the names that ConfigureModelBuilder sets fluently. The fluent call must run during model
 * building for the key, the date conversion and the Project link to take effect.
 */
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    [System.ComponentModel.DataAnnotations.Schema.Table("orderdaily")]
    public class OrderDaily
    {
        /// <summary>
        /// On write, a Utc value is kept as it is and any other kind is relabelled Utc without
        /// shifting the time. On read, every value comes back marked Utc. The column is a date, so
        /// only the day part is stored and two times on the same day give the same key value.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("activity_date")]
        public required DateTime ActivityDate { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("proj")]
        public required string ProjectCode { get; set; }
        public virtual Project Project { get; set; } = null!;

        [System.ComponentModel.DataAnnotations.Schema.Column("ord")]
        public required string OrderNumber { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("nfolio_note_703")]
        public string NfolioNote703 { get; set; } = string.Empty;
        [System.ComponentModel.DataAnnotations.Schema.Column("note_703_t")]
        public string Note703t { get; set; } = string.Empty;
        [System.ComponentModel.DataAnnotations.Schema.Column("worked_hours")]
        public decimal WorkedHours { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("weather_465")]
        public string Weather465 { get; set; } = string.Empty;
        [System.ComponentModel.DataAnnotations.Schema.Column("lost_time_466")]
        public string LostTime466 { get; set; } = string.Empty;
        [System.ComponentModel.DataAnnotations.Schema.Column("lost_reason_467")]
        public string LostReason467 { get; set; } = string.Empty;


        /// <summary>
        /// Configures the entity framework model for OrderDaily, defining keys, table mapping, column names,
        /// and foreign key relationships.
        /// </summary>
        /// <param name="modelBuilder"></param>
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {

            // The three-part key allows one row per order, per project, per day. The same order on
            // the same date under two project codes gives two separate rows.
            modelBuilder.Entity<OrderDaily>(entity =>
            {
                // Setting Table Name
                entity.ToTable("orderdaily");

                // Setting up primary key
                entity.HasKey(e => new { e.ActivityDate, e.ProjectCode, e.OrderNumber });

                // Setting up columns
                entity.Property(e => e.ActivityDate)
                    .HasColumnName("activity_date")
                    .HasColumnType("date")
                    .HasConversion(
                        v => v.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v, DateTimeKind.Utc),
                        v => DateTime.SpecifyKind(v, DateTimeKind.Utc));
                entity.Property(e => e.ProjectCode)
                    .HasColumnName("proj")
                    .HasMaxLength(7);

                entity.Property(e => e.OrderNumber)
                    .HasColumnName("ord")
                    .HasMaxLength(8);
                entity.Property(e => e.NfolioNote703)
                    .HasColumnName("nfolio_note_703")
                    .HasMaxLength(9);
                entity.Property(e => e.Note703t)
                    .HasColumnName("note_703_t")
                    .HasMaxLength(40);
                // numeric(5,1) allows four digits before the point and one after, so the largest
                // value is 9999.9.
                entity.Property(e => e.WorkedHours)
                    .HasColumnName("worked_hours")
                    .HasColumnType("numeric(5,1)");
                entity.Property(e => e.Weather465)
                    .HasColumnName("weather_465")
                    .HasMaxLength(6);
                entity.Property(e => e.LostTime466)
                    .HasColumnName("lost_time_466")
                    .HasMaxLength(3);
                entity.Property(e => e.LostReason467)
                    .HasColumnName("lost_reason_467")
                    .HasMaxLength(3);
                // WithMany() leaves Project without a collection pointing back to these rows. With
                // NoAction, EF does nothing to daily rows when a Project is deleted, so the
                // database constraint decides whether the delete succeeds. No relationship is
                // configured for OrderNumber here.
                entity.HasOne(d => d.Project)
                    .WithMany()
                    .HasForeignKey(d => d.ProjectCode)
                    .HasPrincipalKey(p => p.ProjectCode)
                    .OnDelete(DeleteBehavior.NoAction);
            });
        }
    }
}

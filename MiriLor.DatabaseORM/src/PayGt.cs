/*
 * Maps the "paygt" table to an Entity Framework Core entity. Column names come from the
 * attributes, and the static ConfigureModelBuilder repeats them while also setting the four-part
 * key, column sizes and types, and conversions for the date values. None of that configuration
 * takes effect unless ConfigureModelBuilder is called while the context's model is being built.
 */
#nullable disable
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    [Table("paygt")]
    public class PayGt
    {
        /// <summary>
        /// Marking the four key properties required makes any object initializer for PayGt set
        /// them. Together they form the composite key declared in ConfigureModelBuilder.
        /// </summary>
        [Column("gov_year")]
        public required string GovernmentYear { get; set; }

        [Column("company")]
        public required string Company { get; set; }

        [Column("rpc")]
        public required string RpcId { get; set; }

        /// <summary>
        /// Stored as numeric(2,0), so only whole values of at most two digits fit this column.
        /// </summary>
        [Column("start_id")]
        public required decimal StartId { get; set; }

        /// <summary>
        /// Lengths for these text columns are set in ConfigureModelBuilder, for example 9 here and
        /// 30 for Surname.
        /// </summary>
        [Column("tax_file")]
        public string? TaxFile { get; set; }

        [Column("surname")]
        public string? Surname { get; set; }

        [Column("given_name")]
        public string? GivenName { get; set; }

        [Column("second_given_name")]
        public string? SecondGivenName { get; set; }

        [Column("address1")]
        public string? Address1 { get; set; }

        [Column("address2")]
        public string? Address2 { get; set; }

        [Column("town")]
        public string? Town { get; set; }

        [Column("state")]
        public string? State { get; set; }

        [Column("postcode")]
        public string? Postcode { get; set; }

        [Column("country")]
        public string? Country { get; set; }

        [Column("birth_date")]
        public DateTime? BirthDate { get; set; }

        [Column("pay_date")]
        public DateTime? PayDate { get; set; }

        /// <summary>
        /// The three amount columns hold text of up to 8 characters rather than numbers, so
        /// arithmetic on them needs parsing first.
        /// </summary>
        [Column("total_tax_withheld")]
        public string? TotalTaxWithheld { get; set; }

        [Column("taxable_component")]
        public string? TaxableComponent { get; set; }

        [Column("tax_free_component")]
        public string? TaxFreeComponent { get; set; }

        /// <summary>
        /// These flag columns and MagRun are limited to one character each.
        /// </summary>
        [Column("death_benefit")]
        public string? DeathBenefit { get; set; }

        [Column("type_death_benefit")]
        public string? TypeDeathBenefit { get; set; }

        [Column("transitional")]
        public string? Transitional { get; set; }

        [Column("same_termination")]
        public string? SameTermination { get; set; }

        [Column("amend")]
        public string? Amendment { get; set; }

        /// <summary>
        /// Mapped to numeric(8,0), a whole number of up to eight digits.
        /// </summary>
        [Column("sbr_number")]
        public decimal? SbrNumber { get; set; }

        [Column("mag_run")]
        public string? MagRun { get; set; }

        [Column("rpc_creator")]
        public string? RpcCreator { get; set; }

        [Column("auto_i_create_date")]
        public DateTime? AutoICreateDate { get; set; }

        /// <summary>
        /// Where the fluent settings here and the attributes above disagree, the fluent settings
        /// win. Adding a property means adding both its attribute and its entry here to keep the
        /// two in step.
        /// </summary>
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<PayGt>(entity =>
            {
                // The key's column order follows this anonymous type's member order. A change here
                // alters identity, so two rows may share any three of these values but never all
                // four.
                entity.HasKey(e => new { e.GovernmentYear, e.Company, e.RpcId, e.StartId });

                // Each HasMaxLength sizes the column when the schema is generated from this model.
                // EF Core does not check or cut the length of a string when it saves.
                entity.Property(e => e.GovernmentYear)
                    .HasColumnName("gov_year")
                    .HasMaxLength(4)
                    .IsRequired();

                entity.Property(e => e.Company)
                    .HasColumnName("company")
                    .HasMaxLength(1)
                    .IsRequired();

                entity.Property(e => e.RpcId)
                    .HasColumnName("rpc")
                    .HasMaxLength(6)
                    .IsRequired();

                // This has no IsRequired because a non-nullable decimal that belongs to the key is
                // already required.
                entity.Property(e => e.StartId)
                    .HasColumnName("start_id")
                    .HasColumnType("numeric(2,0)");

                entity.Property(e => e.TaxFile)
                    .HasColumnName("tax_file")
                    .HasMaxLength(9);

                entity.Property(e => e.Surname)
                    .HasColumnName("surname")
                    .HasMaxLength(30);

                entity.Property(e => e.GivenName)
                    .HasColumnName("given_name")
                    .HasMaxLength(15);

                entity.Property(e => e.SecondGivenName)
                    .HasColumnName("second_given_name")
                    .HasMaxLength(15);

                entity.Property(e => e.Address1)
                    .HasColumnName("address1")
                    .HasMaxLength(38);

                entity.Property(e => e.Address2)
                    .HasColumnName("address2")
                    .HasMaxLength(38);

                entity.Property(e => e.Town)
                    .HasColumnName("town")
                    .HasMaxLength(27);

                entity.Property(e => e.State)
                    .HasColumnName("state")
                    .HasMaxLength(3);

                entity.Property(e => e.Postcode)
                    .HasColumnName("postcode")
                    .HasMaxLength(4);

                entity.Property(e => e.Country)
                    .HasColumnName("country")
                    .HasMaxLength(20);

                // The calendar date of a value is written as it stands, whatever its Kind, with no
                // time zone shift, and the time of day is dropped.
                entity.Property(e => e.BirthDate)
                    .HasColumnName("birth_date")
                    .HasColumnType("date")
                    .HasConversion<DateTime?>(
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value.Date, DateTimeKind.Utc) : null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);

                // Converted the same way as BirthDate. A value at 23:30 keeps its own calendar day
                // and is stored as that day. When read back, it comes as midnight with Kind Utc.
                entity.Property(e => e.PayDate)
                    .HasColumnName("pay_date")
                    .HasColumnType("date")
                    .HasConversion<DateTime?>(
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value.Date, DateTimeKind.Utc) : null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);

                entity.Property(e => e.TotalTaxWithheld)
                    .HasColumnName("total_tax_withheld")
                    .HasMaxLength(8);

                entity.Property(e => e.TaxableComponent)
                    .HasColumnName("taxable_component")
                    .HasMaxLength(8);

                entity.Property(e => e.TaxFreeComponent)
                    .HasColumnName("tax_free_component")
                    .HasMaxLength(8);

                entity.Property(e => e.DeathBenefit)
                    .HasColumnName("death_benefit")
                    .HasMaxLength(1);

                entity.Property(e => e.TypeDeathBenefit)
                    .HasColumnName("type_death_benefit")
                    .HasMaxLength(1);

                entity.Property(e => e.Transitional)
                    .HasColumnName("transitional")
                    .HasMaxLength(1);

                entity.Property(e => e.SameTermination)
                    .HasColumnName("same_termination")
                    .HasMaxLength(1);

                entity.Property(e => e.Amendment)
                    .HasColumnName("amend")
                    .HasMaxLength(1);

                entity.Property(e => e.SbrNumber)
                    .HasColumnName("sbr_number")
                    .HasColumnType("numeric(8,0)");

                entity.Property(e => e.MagRun)
                    .HasColumnName("mag_run")
                    .HasMaxLength(1);

                entity.Property(e => e.RpcCreator)
                    .HasColumnName("rpc_creator")
                    .HasMaxLength(6);

                // Unlike the two date columns, this keeps the time and shifts it to UTC. A Utc
                // value passes through unchanged, while Local and Unspecified values go through
                // ToUniversalTime, which treats Unspecified as local time. For example, 10:00
                // Local in a UTC+10 zone is stored as 00:00 UTC. Values read back are tagged Utc.
                entity.Property(e => e.AutoICreateDate)
                    .HasColumnName("auto_i_create_date")
                    .HasColumnType("timestamp with time zone")
                    .HasConversion<DateTime?>(
                        v => v.HasValue ? v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime() : null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            });
        }
    }
}

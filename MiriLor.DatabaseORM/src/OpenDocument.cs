/*
 * Maps an Entity Framework Core entity onto the `opendoc` table. It does so twice: once through
 * the attributes on each property and once through the fluent configuration in
 * ConfigureModelBuilder. The fluent method adds the primary key, string length limits, numeric
 * precisions and UTC converters for the date columns. It also links each row to a Project through
 * its ProjectCode. Because the key property does not follow EF's Id naming convention, the model
 * has no key until ConfigureModelBuilder runs against the model builder, so that call must happen
 * before the entity is queried or saved.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    /// <summary>
    /// The table name given here is set again by ToTable in ConfigureModelBuilder, so both places
    /// must be changed together.
    /// </summary>
    [Table("opendoc")]
    public class OpenDocument
    {
        /// <summary>
        /// Primary key, limited to 9 characters by the fluent configuration. The `required`
        /// modifier makes object initializers set it, so a new row cannot be built in code without
        /// a key value.
        /// </summary>
        [Column("wfolio_opendoc")]
        public required string WfolioOpendoc { get; set; }
        /// <summary>
        /// Limited to a single character by the fluent configuration.
        /// </summary>
        [Column("sent_recvd")]
        public string SentReceived { get; set; }
        /// <summary>
        /// Foreign key to Project, matched against Project.ProjectCode rather than Project's
        /// primary key. It is capped at 7 characters, so it must fit the same codes that Project
        /// holds.
        /// </summary>
        [Column("proj")]
        public required string ProjectCode { get; set; }
        /// <summary>
        /// Navigation resolved through ProjectCode. It stays null unless the query loads the
        /// related Project.
        /// </summary>
        public virtual Project Project { get; set; }
        [Column("alloc")]
        public string AllocationCode { get; set; }
        [Column("elem")]
        public string Element { get; set; }
        [Column("ord")]
        public string OrderNumber { get; set; }
        [Column("stage")]
        public string Stage { get; set; }
        [Column("file_type_441")]
        public string FileType441 { get; set; }
        [Column("subject")]
        public string Subject { get; set; }
        [Column("rpc_creator")]
        public string RpcCreator { get; set; }
        /// <summary>
        /// Stored as a timestamp with time zone and converted to UTC on write. Its wall-clock zone,
        /// if kept at all, lives separately in AutoICreateDateTimezone.
        /// </summary>
        [Column("auto_i_create_date")]
        public DateTime? AutoICreateDate { get; set; }
        /// <summary>
        /// Plain text of up to 40 characters. Nothing in the mapping ties it to AutoICreateDate, so
        /// callers must keep the pair consistent themselves.
        /// </summary>
        [Column("auto_i_create_date_tz")]
        public string AutoICreateDateTimezone { get; set; }
        [Column("who_to")]
        public string WhoTo { get; set; }
        [Column("signat")]
        public string Signature { get; set; }
        [Column("address_type")]
        public string AddressType { get; set; }
        [Column("acc_processing_pt_230")]
        public string AccProcessingPt230 { get; set; }
        [Column("address1")]
        public string Address1 { get; set; }
        [Column("address2")]
        public string Address2 { get; set; }
        [Column("town")]
        public string Town { get; set; }
        [Column("state")]
        public string State { get; set; }
        [Column("postcode")]
        public string Postcode { get; set; }
        [Column("country")]
        public string Country { get; set; }
        [Column("country_222")]
        public string Country222 { get; set; }
        [Column("email")]
        public string Email { get; set; }
        [Column("attn")]
        public string Attention { get; set; }
        /// <summary>
        /// Goes through the same UTC conversion as AutoICreateDate.
        /// </summary>
        [Column("to_date")]
        public DateTime? ToDate { get; set; }
        [Column("rpc_sender")]
        public string RpcSender { get; set; }
        [Column("how_sent_666")]
        public string HowSent666 { get; set; }
        [Column("delete_status")]
        public string DeleteStatus { get; set; }
        [Column("sent_group_660")]
        public string SentGroup660 { get; set; }
        [Column("template_id")]
        public string TemplateId { get; set; }
        [Column("templates_wfolio_opendoc")]
        public string TemplatesWfolioOpendoc { get; set; }
        [Column("templates_rev")]
        public string TemplatesRevision { get; set; }
        [Column("external_ref")]
        public string ExternalReference { get; set; }
        [Column("who_from")]
        public string WhoFrom { get; set; }
        [Column("org_from")]
        public string OrgFrom { get; set; }
        [Column("eml_fax")]
        public string EmailFax { get; set; }
        [Column("recvd_group_662")]
        public string ReceivedGroup662 { get; set; }
        [Column("how_recvd_666")]
        public string HowReceived666 { get; set; }
        [Column("response_date")]
        public DateTime? ResponseDate { get; set; }
        [Column("response_date_tz")]
        public string ResponseDateTimezone { get; set; }
        [Column("keep_201")]
        public string Keep201 { get; set; }
        [Column("access_671")]
        public string Access671 { get; set; }
        /// <summary>
        /// Mapped to numeric(1,0), so it holds one whole digit, -9 through 9. A value such as 10
        /// fails at the database when saved.
        /// </summary>
        [Column("system_gen")]
        public decimal SystemGenerated { get; set; }
        [Column("computer")]
        public string Computer { get; set; }
        [Column("wp")]
        public string WordProcessor { get; set; }
        [Column("wp_version")]
        public string WordProcessorVersion { get; set; }
        [Column("link_669")]
        public string Link669 { get; set; }
        [Column("rfolio_risk2do")]
        public string RiskToDoFolio { get; set; }
        [Column("group_670")]
        public string Group670 { get; set; }
        [Column("rpc_do")]
        public string RpcDo { get; set; }
        /// <summary>
        /// Also numeric(1,0), so the same one-digit range applies as for SystemGenerated.
        /// </summary>
        [Column("postponed")]
        public decimal Postponed { get; set; }
        [Column("postponed_rpc")]
        public string PostponedRpc { get; set; }
        [Column("postponed_date")]
        public DateTime? PostponedDate { get; set; }
        [Column("postponed_date_tz")]
        public string PostponedDateTimezone { get; set; }
        /// <summary>
        /// Mapped to numeric(3,0), so it holds -999 through 999. A value of 1000 is rejected by the
        /// database on save.
        /// </summary>
        [Column("cc")]
        public decimal CopyCount { get; set; }
        [Column("links")]
        public decimal Links { get; set; }
        /// <summary>
        /// Stored as a date column. When read back, the value is midnight of the stored day with
        /// Kind set to Utc, whatever Kind it had when written.
        /// </summary>
        [Column("required_date")]
        public DateTime? RequiredDate { get; set; }
        [Column("replied_no")]
        public string RepliedNo { get; set; }
        [Column("activity_421")]
        public string Activity421 { get; set; }
        [Column("priority_495")]
        public string Priority495 { get; set; }
        [Column("received_date")]
        public DateTime? ReceivedDate { get; set; }
        [Column("identifier")]
        public string Identifier { get; set; }
        [Column("document_type_491")]
        public string DocumentType491 { get; set; }
        [Column("yfolio_digital")]
        public string YfolioDigital { get; set; }
        [Column("digital_sign")]
        public string DigitalSign { get; set; }

        /// <summary>
        /// Applies the full fluent mapping for this entity to the given model builder. It sets the
        /// table, key, column names, maximum lengths and numeric types, adds a two-way DateTime
        /// converter for each date column, and defines the Project relationship. Fluent settings
        /// take precedence over the attributes on the properties wherever the two disagree.
        /// </summary>
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<OpenDocument>(entity =>
            {
                entity.ToTable("opendoc");

                // A single-column key on WfolioOpendoc. Without it EF finds no key, because the
                // property is not named Id or OpenDocumentId.
                entity.HasKey(e => e.WfolioOpendoc);

                // EF Core does not check maximum lengths when saving. A longer string reaches the
                // database and is rejected there, so callers must trim or validate values to these
                // limits first.
                entity.Property(e => e.WfolioOpendoc)
                    .HasColumnName("wfolio_opendoc")
                    .HasMaxLength(9);
                entity.Property(e => e.SentReceived)
                    .HasColumnName("sent_recvd")
                    .HasMaxLength(1);
                // The 7-character limit must match the length of Project.ProjectCode values, or
                // the foreign-key match can never succeed.
                entity.Property(e => e.ProjectCode)
                    .HasColumnName("proj")
                    .HasMaxLength(7);
                entity.Property(e => e.AllocationCode)
                    .HasColumnName("alloc")
                    .HasMaxLength(4);
                entity.Property(e => e.Element)
                    .HasColumnName("elem")
                    .HasMaxLength(4);
                entity.Property(e => e.OrderNumber)
                    .HasColumnName("ord")
                    .HasMaxLength(8);
                entity.Property(e => e.Stage)
                    .HasColumnName("stage")
                    .HasMaxLength(4);
                entity.Property(e => e.FileType441)
                    .HasColumnName("file_type_441")
                    .HasMaxLength(3);
                entity.Property(e => e.Subject)
                    .HasColumnName("subject")
                    .HasMaxLength(55);
                entity.Property(e => e.RpcCreator)
                    .HasColumnName("rpc_creator")
                    .HasMaxLength(6);
                // On write, a Utc value passes through unchanged, while Local and Unspecified
                // values go through ToUniversalTime, which treats Unspecified as local. For
                // example, an Unspecified 10:00 on a machine at UTC+2 is stored as 08:00 UTC. On
                // read, SpecifyKind labels the value as Utc without moving its ticks. A null value
                // stays null in both directions.
                entity.Property(e => e.AutoICreateDate)
                    .HasColumnName("auto_i_create_date")
                    .HasConversion<DateTime?>(
                        v => v.HasValue
                            ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime())
                            : (DateTime?)null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null)
                    .HasColumnType("timestamp with time zone");
                // A 40-character text column holding the zone label that goes with
                // AutoICreateDate.
                entity.Property(e => e.AutoICreateDateTimezone)
                    .HasColumnName("auto_i_create_date_tz")
                    .HasMaxLength(40);
                entity.Property(e => e.WhoTo)
                    .HasColumnName("who_to")
                    .HasMaxLength(6);
                entity.Property(e => e.Signature)
                    .HasColumnName("signat")
                    .HasMaxLength(3);
                entity.Property(e => e.AddressType)
                    .HasColumnName("address_type")
                    .HasMaxLength(1);
                entity.Property(e => e.AccProcessingPt230)
                    .HasColumnName("acc_processing_pt_230")
                    .HasMaxLength(3);
                entity.Property(e => e.Address1)
                    .HasColumnName("address1")
                    .HasMaxLength(40);
                entity.Property(e => e.Address2)
                    .HasColumnName("address2")
                    .HasMaxLength(40);
                entity.Property(e => e.Town)
                    .HasColumnName("town")
                    .HasMaxLength(30);
                entity.Property(e => e.State)
                    .HasColumnName("state")
                    .HasMaxLength(10);
                entity.Property(e => e.Postcode)
                    .HasColumnName("postcode")
                    .HasMaxLength(10);
                entity.Property(e => e.Country)
                    .HasColumnName("country")
                    .HasMaxLength(20);
                entity.Property(e => e.Country222)
                    .HasColumnName("country_222")
                    .HasMaxLength(3);
                entity.Property(e => e.Email)
                    .HasColumnName("email")
                    .HasMaxLength(55);
                entity.Property(e => e.Attention)
                    .HasColumnName("attn")
                    .HasMaxLength(30);
                // Same write and read conversion as AutoICreateDate: values are converted to UTC
                // on save and come back with Kind Utc.
                entity.Property(e => e.ToDate)
                    .HasColumnName("to_date")
                    .HasConversion<DateTime?>(
                        v => v.HasValue
                            ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime())
                            : (DateTime?)null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null)
                    .HasColumnType("timestamp with time zone");
                entity.Property(e => e.RpcSender)
                    .HasColumnName("rpc_sender")
                    .HasMaxLength(6);
                entity.Property(e => e.HowSent666)
                    .HasColumnName("how_sent_666")
                    .HasMaxLength(1);
                entity.Property(e => e.DeleteStatus)
                    .HasColumnName("delete_status")
                    .HasMaxLength(1);
                entity.Property(e => e.SentGroup660)
                    .HasColumnName("sent_group_660")
                    .HasMaxLength(5);
                entity.Property(e => e.TemplateId)
                    .HasColumnName("template_id")
                    .HasMaxLength(3);
                // Same 9-character width as the key, but this method configures no relationship
                // for it, so EF treats it as plain text.
                entity.Property(e => e.TemplatesWfolioOpendoc)
                    .HasColumnName("templates_wfolio_opendoc")
                    .HasMaxLength(9);
                entity.Property(e => e.TemplatesRevision)
                    .HasColumnName("templates_rev")
                    .HasMaxLength(2);
                entity.Property(e => e.ExternalReference)
                    .HasColumnName("external_ref")
                    .HasMaxLength(20);
                entity.Property(e => e.WhoFrom)
                    .HasColumnName("who_from")
                    .HasMaxLength(6);
                entity.Property(e => e.OrgFrom)
                    .HasColumnName("org_from")
                    .HasMaxLength(6);
                entity.Property(e => e.EmailFax)
                    .HasColumnName("eml_fax")
                    .HasMaxLength(1);
                entity.Property(e => e.ReceivedGroup662)
                    .HasColumnName("recvd_group_662")
                    .HasMaxLength(5);
                entity.Property(e => e.HowReceived666)
                    .HasColumnName("how_recvd_666")
                    .HasMaxLength(1);
                // Same UTC conversion as AutoICreateDate. Its zone label is kept separately in
                // ResponseDateTimezone.
                entity.Property(e => e.ResponseDate)
                    .HasColumnName("response_date")
                    .HasConversion<DateTime?>(
                        v => v.HasValue
                            ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime())
                            : (DateTime?)null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null)
                    .HasColumnType("timestamp with time zone");
                entity.Property(e => e.ResponseDateTimezone)
                    .HasColumnName("response_date_tz")
                    .HasMaxLength(40);
                entity.Property(e => e.Keep201)
                    .HasColumnName("keep_201")
                    .HasMaxLength(1);
                entity.Property(e => e.Access671)
                    .HasColumnName("access_671")
                    .HasMaxLength(1);
                // A single whole digit. Fractional decimal values are rounded to scale 0 by the
                // database instead of being rejected.
                entity.Property(e => e.SystemGenerated)
                    .HasColumnName("system_gen")
                    .HasColumnType("numeric(1,0)");
                entity.Property(e => e.Computer)
                    .HasColumnName("computer")
                    .HasMaxLength(20);
                entity.Property(e => e.WordProcessor)
                    .HasColumnName("wp")
                    .HasMaxLength(5);
                entity.Property(e => e.WordProcessorVersion)
                    .HasColumnName("wp_version")
                    .HasMaxLength(5);
                entity.Property(e => e.Link669)
                    .HasColumnName("link_669")
                    .HasMaxLength(1);
                // Same 9-character width as the key. Like TemplatesWfolioOpendoc, it has no
                // relationship configured here.
                entity.Property(e => e.RiskToDoFolio)
                    .HasColumnName("rfolio_risk2do")
                    .HasMaxLength(9);
                entity.Property(e => e.Group670)
                    .HasColumnName("group_670")
                    .HasMaxLength(5);
                entity.Property(e => e.RpcDo)
                    .HasColumnName("rpc_do")
                    .HasMaxLength(6);
                // Same one-digit numeric(1,0) column as SystemGenerated.
                entity.Property(e => e.Postponed)
                    .HasColumnName("postponed")
                    .HasColumnType("numeric(1,0)");
                entity.Property(e => e.PostponedRpc)
                    .HasColumnName("postponed_rpc")
                    .HasMaxLength(6);
                // Same UTC conversion as AutoICreateDate. Its zone label goes to
                // PostponedDateTimezone.
                entity.Property(e => e.PostponedDate)
                    .HasColumnName("postponed_date")
                    .HasConversion<DateTime?>(
                        v => v.HasValue
                            ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime())
                            : (DateTime?)null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null)
                    .HasColumnType("timestamp with time zone");
                entity.Property(e => e.PostponedDateTimezone)
                    .HasColumnName("postponed_date_tz")
                    .HasMaxLength(40);
                // numeric(3,0): three whole digits, from -999 to 999.
                entity.Property(e => e.CopyCount)
                    .HasColumnName("cc")
                    .HasColumnType("numeric(3,0)");
                // Same three-digit range as CopyCount.
                entity.Property(e => e.Links)
                    .HasColumnName("links")
                    .HasColumnType("numeric(3,0)");
                // Unlike the other dates this column is a plain date, so any time of day is
                // dropped. A Local or Unspecified value keeps its own calendar day and is not
                // shifted to UTC first, so a local midnight is stored as that same day.
                entity.Property(e => e.RequiredDate)
                    .HasColumnName("required_date")
                    .HasConversion<DateTime?>(
                        v => v.HasValue
                            ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value.Date, DateTimeKind.Utc))
                            : (DateTime?)null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null)
                    .HasColumnType("date");
                // Same 9-character width as the key. No relationship is configured for it here.
                entity.Property(e => e.RepliedNo)
                    .HasColumnName("replied_no")
                    .HasMaxLength(9);
                entity.Property(e => e.Activity421)
                    .HasColumnName("activity_421")
                    .HasMaxLength(1);
                entity.Property(e => e.Priority495)
                    .HasColumnName("priority_495")
                    .HasMaxLength(1);
                // Same UTC conversion as AutoICreateDate. Unlike the other converted dates, it has
                // no matching timezone column.
                entity.Property(e => e.ReceivedDate)
                    .HasColumnName("received_date")
                    .HasConversion<DateTime?>(
                        v => v.HasValue
                            ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime())
                            : (DateTime?)null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null)
                    .HasColumnType("timestamp with time zone");
                entity.Property(e => e.Identifier)
                    .HasColumnName("identifier")
                    .HasMaxLength(20);
                entity.Property(e => e.DocumentType491)
                    .HasColumnName("document_type_491")
                    .HasMaxLength(3);
                // Same 9-character width as the key. No relationship is configured for it here.
                entity.Property(e => e.YfolioDigital)
                    .HasColumnName("yfolio_digital")
                    .HasMaxLength(9);
                entity.Property(e => e.DigitalSign)
                    .HasColumnName("digital_sign")
                    .HasMaxLength(1);

                // Declares many OpenDocuments per Project, with no collection on the Project side.
                // Because HasPrincipalKey names Project.ProjectCode, EF treats that property as an
                // alternate key, so project codes must be unique. NoAction leaves deletes to the
                // database constraint: removing a Project that still has documents is rejected
                // rather than cascaded, and EF does not null out the ProjectCode of tracked
                // documents.
                entity.HasOne(d => d.Project)
                    .WithMany()
                    .HasForeignKey(d => d.ProjectCode)
                    .HasPrincipalKey(p => p.ProjectCode)
                    .OnDelete(DeleteBehavior.NoAction);
            });
        }
    }
}

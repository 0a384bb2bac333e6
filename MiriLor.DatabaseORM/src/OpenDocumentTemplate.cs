/*
 * Maps the opendoc_tpl table to an Entity Framework Core entity with one property per column. Each
 * property carries a [Column] attribute, and ConfigureModelBuilder repeats those table and column
 * names in the fluent API. The fluent calls add what the attributes lack: the key, string lengths,
 * numeric and date column types, conversions that keep DateTime values in UTC, and the link to
 * Project through ProjectCode. The static method changes nothing until a caller passes it the
 * ModelBuilder while the model is being built. After that, the fluent settings take precedence
 * over the attributes wherever both describe the same thing.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

#pragma warning disable // Disable all warnings

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Open Document Template
/// </summary>
[Table("opendoc_tpl")]
public class OpenDocumentTemplate
{
    /// <summary>
    /// wfolio_opendoc - Primary Key
    /// </summary>
    [Column("wfolio_opendoc")]
    public required string WfolioOpendoc { get; set; }

    /// <summary>
    /// Sent_Recvd
    /// </summary>
    [Column("sent_recvd")]
    public string? SentReceived { get; set; }

    /// <summary>
    /// Project Code - Foreign Key
    /// </summary>
    [Column("proj")]
    public required string ProjectCode { get; set; }

    /// <summary>
    /// Navigation property to Project
    /// </summary>
    public virtual Project? Project { get; set; }

    /// <summary>
    /// Allocation
    /// </summary>
    [Column("alloc")]
    public string? Allocation { get; set; }

    /// <summary>
    /// Element
    /// </summary>
    [Column("elem")]
    public string? Element { get; set; }

    /// <summary>
    /// Order
    /// </summary>
    [Column("ord")]
    public string? OrderNumber { get; set; }

    /// <summary>
    /// Stage
    /// </summary>
    [Column("stage")]
    public string? Stage { get; set; }

    /// <summary>
    /// File Type (441)
    /// </summary>
    [Column("file_type_441")]
    public string? FileType441 { get; set; }

    /// <summary>
    /// Subject
    /// </summary>
    [Column("subject")]
    public string? Subject { get; set; }

    /// <summary>
    /// RPC Creator
    /// </summary>
    [Column("rpc_creator")]
    public string? RpcCreator { get; set; }

    /// <summary>
    /// Auto I Create Date
    /// </summary>
    [Column("auto_i_create_date")]
    public DateTime? AutoICreateDate { get; set; }

    /// <summary>
    /// Timezone of AutoICreateDate
    /// </summary>
    [Column("auto_i_create_date_tz")]
    public string? AutoICreateDateTimezone { get; set; }

    /// <summary>
    /// Who To
    /// </summary>
    [Column("who_to")]
    public string? WhoTo { get; set; }

    /// <summary>
    /// Signature
    /// </summary>
    [Column("signat")]
    public string? Signature { get; set; }

    /// <summary>
    /// Address Type
    /// </summary>
    [Column("address_type")]
    public string? AddressType { get; set; }

    /// <summary>
    /// Acc Processing Pt 230
    /// </summary>
    [Column("acc_processing_pt_230")]
    public string? AccProcessingPt230 { get; set; }

    /// <summary>
    /// Address 1
    /// </summary>
    [Column("address1")]
    public string? Address1 { get; set; }

    /// <summary>
    /// Address 2
    /// </summary>
    [Column("address2")]
    public string? Address2 { get; set; }

    /// <summary>
    /// Town
    /// </summary>
    [Column("town")]
    public string? Town { get; set; }

    /// <summary>
    /// State
    /// </summary>
    [Column("state")]
    public string? State { get; set; }

    /// <summary>
    /// Postcode
    /// </summary>
    [Column("postcode")]
    public string? Postcode { get; set; }

    /// <summary>
    /// Country
    /// </summary>
    [Column("country")]
    public string? Country { get; set; }

    /// <summary>
    /// COUNTRY_222
    /// </summary>
    [Column("country_222")]
    public string? Country222 { get; set; }

    /// <summary>
    /// Email
    /// </summary>
    [Column("email")]
    public string? Email { get; set; }

    /// <summary>
    /// Attention
    /// </summary>
    [Column("attn")]
    public string? Attention { get; set; }

    /// <summary>
    /// To Date
    /// </summary>
    [Column("to_date")]
    public DateTime? ToDate { get; set; }

    /// <summary>
    /// RPC Sender
    /// </summary>
    [Column("rpc_sender")]
    public string? RpcSender { get; set; }

    /// <summary>
    /// How Sent (666)
    /// </summary>
    [Column("how_sent_666")]
    public string? HowSent666 { get; set; }

    /// <summary>
    /// Delete Status
    /// </summary>
    [Column("delete_status")]
    public string? DeleteStatus { get; set; }

    /// <summary>
    /// Sent Group #660
    /// </summary>
    [Column("sent_group_660")]
    public string? SentGroup660 { get; set; }

    /// <summary>
    /// Template ID
    /// </summary>
    [Column("template_id")]
    public string? TemplateId { get; set; }

    /// <summary>
    /// TEMPLATES__WFOLIO_OPENDOC
    /// </summary>
    [Column("templates_wfolio_opendoc")]
    public string? TemplatesWfolioOpendoc { get; set; }

    /// <summary>
    /// TEMPLATES_REV
    /// </summary>
    [Column("templates_rev")]
    public string? TemplatesRevision { get; set; }

    /// <summary>
    /// External_Ref
    /// </summary>
    [Column("external_ref")]
    public string? ExternalReference { get; set; }

    /// <summary>
    /// Who From
    /// </summary>
    [Column("who_from")]
    public string? WhoFrom { get; set; }

    /// <summary>
    /// Org From
    /// </summary>
    [Column("org_from")]
    public string? OrgFrom { get; set; }

    /// <summary>
    /// Eml / Fax
    /// </summary>
    [Column("eml_fax")]
    public string? EmlFax { get; set; }

    /// <summary>
    /// Recv'd Group #662
    /// </summary>
    [Column("recvd_group_662")]
    public string? ReceivedGroup662 { get; set; }

    /// <summary>
    /// How Recv'd (666)
    /// </summary>
    [Column("how_recvd_666")]
    public string? HowReceived666 { get; set; }

    /// <summary>
    /// Response Date
    /// </summary>
    [Column("response_date")]
    public DateTime? ResponseDate { get; set; }

    /// <summary>
    /// Timezone of ResponseDate
    /// </summary>
    [Column("response_date_tz")]
    public string? ResponseDateTimezone { get; set; }

    /// <summary>
    /// Keep
    /// </summary>
    [Column("keep_201")]
    public string? Keep201 { get; set; }

    /// <summary>
    /// Access (671)
    /// </summary>
    [Column("access_671")]
    public string? Access671 { get; set; }

    /// <summary>
    /// 1 - means generated by E42 processing or other non-checked routine. 0 - by hand
    /// </summary>
    [Column("system_gen")]
    public decimal SystemGenerated { get; set; }

    /// <summary>
    /// Wordprocessor File Location
    /// </summary>
    [Column("computer")]
    public string? Computer { get; set; }

    /// <summary>
    /// Wordprocessor Name
    /// </summary>
    [Column("wp")]
    public string? WordProcessor { get; set; }

    /// <summary>
    /// Word Processor Version
    /// </summary>
    [Column("wp_version")]
    public string? WordProcessorVersion { get; set; }

    /// <summary>
    /// Link (669)
    /// </summary>
    [Column("link_669")]
    public string? Link669 { get; set; }

    /// <summary>
    /// RFOLIO_RISK2DO
    /// </summary>
    [Column("rfolio_risk2do")]
    public string? RfolioRisk2do { get; set; }

    /// <summary>
    /// Group #670
    /// </summary>
    [Column("group_670")]
    public string? Group670 { get; set; }

    /// <summary>
    /// RPC_DO
    /// </summary>
    [Column("rpc_do")]
    public string? RpcDo { get; set; }

    /// <summary>
    /// Postponed
    /// </summary>
    [Column("postponed")]
    public decimal Postponed { get; set; }

    /// <summary>
    /// Postponed RPC
    /// </summary>
    [Column("postponed_rpc")]
    public string? PostponedRpc { get; set; }

    /// <summary>
    /// Postponed Date
    /// </summary>
    [Column("postponed_date")]
    public DateTime? PostponedDate { get; set; }

    /// <summary>
    /// Timezone of PostponedDate
    /// </summary>
    [Column("postponed_date_tz")]
    public string? PostponedDateTimezone { get; set; }

    /// <summary>
    /// CC
    /// </summary>
    [Column("cc")]
    public decimal CopyCount { get; set; }

    /// <summary>
    /// Links
    /// </summary>
    [Column("links")]
    public decimal Links { get; set; }

    /// <summary>
    /// Required Date
    /// </summary>
    [Column("required_date")]
    public DateTime? RequiredDate { get; set; }

    /// <summary>
    /// Replied No
    /// </summary>
    [Column("replied_no")]
    public string? RepliedNo { get; set; }

    /// <summary>
    /// Activity (421)
    /// </summary>
    [Column("activity_421")]
    public string? Activity421 { get; set; }

    /// <summary>
    /// Priority (495)
    /// </summary>
    [Column("priority_495")]
    public string? Priority495 { get; set; }

    /// <summary>
    /// Received Date
    /// </summary>
    [Column("received_date")]
    public DateTime? ReceivedDate { get; set; }

    /// <summary>
    /// Identifier
    /// </summary>
    [Column("identifier")]
    public string? Identifier { get; set; }

    /// <summary>
    /// Document Type? (491)
    /// </summary>
    [Column("document_type_491")]
    public string? DocumentType491 { get; set; }

    /// <summary>
    /// YFOLIO_DIGITAL
    /// </summary>
    [Column("yfolio_digital")]
    public string? YfolioDigital { get; set; }

    /// <summary>
    /// Digital Sign
    /// </summary>
    [Column("digital_sign")]
    public string? DigitalSign { get; set; }

    /// <summary>
    /// Configures the Entity Framework model builder for this class.
    /// </summary>
    /// <param name="modelBuilder">The model builder used to configure the database model.</param>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // Every call inside this lambda configures the one OpenDocumentTemplate entity type.
        // Fluent settings override data annotations, so a column renamed only in a [Column]
        // attribute would still be mapped by the HasColumnName call here. Change both together.
        modelBuilder.Entity<OpenDocumentTemplate>(entity =>
        {
            // Repeats the [Table] attribute. If the two disagree, this name is the one used.
            entity.ToTable("opendoc_tpl");

            // The key is a string, so EF Core sets up no value generation for it by convention. A
            // new row must be given its WfolioOpendoc before saving, which the required modifier
            // also forces at construction.
            entity.HasKey(e => e.WfolioOpendoc);

            // EF Core does not check HasMaxLength before SaveChanges. The length matters where the
            // schema is created from this model, and then a value longer than nine characters is
            // refused by the database, not by EF.
            entity.Property(e => e.WfolioOpendoc)
                .HasColumnName("wfolio_opendoc")
                .HasMaxLength(9);

            // Several flag-like columns are one character long. An empty string is still a valid
            // value and is different from null.
            entity.Property(e => e.SentReceived)
                .HasColumnName("sent_recvd")
                .HasMaxLength(1);

            // This column is also the foreign key set up at the end of the method. Its value is
            // matched against Project.ProjectCode, so it must equal an existing project code for
            // the Project navigation to load.
            entity.Property(e => e.ProjectCode)
                .HasColumnName("proj")
                .HasMaxLength(7);

            // Allocation, Element and Stage share a four-character limit, and OrderNumber below
            // allows eight.
            entity.Property(e => e.Allocation)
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

            // The number in this property's name is kept from the column name; this mapping gives
            // it no meaning.
            entity.Property(e => e.FileType441)
                .HasColumnName("file_type_441")
                .HasMaxLength(3);

            // Subject and Email both allow up to 55 characters.
            entity.Property(e => e.Subject)
                .HasColumnName("subject")
                .HasMaxLength(55);

            // The person-reference columns (RpcCreator, WhoTo, RpcSender, WhoFrom, RpcDo,
            // PostponedRpc) all allow six characters.
            entity.Property(e => e.RpcCreator)
                .HasColumnName("rpc_creator")
                .HasMaxLength(6);

            // Before writing, a Utc-kind value is passed through unchanged, and a Local or
            // Unspecified value goes through ToUniversalTime, which treats Unspecified as local
            // time. With the process at UTC+10, an Unspecified 09:00 is stored as 23:00 UTC on the
            // previous day. On reading, the stored value only has its Kind set to Utc and is not
            // shifted. Null passes through both ways.
            entity.Property(e => e.AutoICreateDate)
                .HasColumnName("auto_i_create_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);

            // The conversion above never reads this column, so the stored instant is UTC no matter
            // what zone name sits here. Keeping the two in step is left to whoever sets them.
            entity.Property(e => e.AutoICreateDateTimezone)
                .HasColumnName("auto_i_create_date_tz")
                .HasMaxLength(40);

            entity.Property(e => e.WhoTo)
                .HasColumnName("who_to")
                .HasMaxLength(6);

            // Signature and AccProcessingPt230 are three-character codes, like FileType441,
            // Country222, TemplateId and DocumentType491.
            entity.Property(e => e.Signature)
                .HasColumnName("signat")
                .HasMaxLength(3);

            entity.Property(e => e.AddressType)
                .HasColumnName("address_type")
                .HasMaxLength(1);

            entity.Property(e => e.AccProcessingPt230)
                .HasColumnName("acc_processing_pt_230")
                .HasMaxLength(3);

            // The address block (Address1, Address2, Town, State, Postcode, Country) has fixed
            // lengths of 40, 40, 30, 10, 10 and 20 characters.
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

            // Country222 is a separate three-character column from the 20-character Country above.
            // The mapping does not tie the two together.
            entity.Property(e => e.Country222)
                .HasColumnName("country_222")
                .HasMaxLength(3);

            entity.Property(e => e.Email)
                .HasColumnName("email")
                .HasMaxLength(55);

            entity.Property(e => e.Attention)
                .HasColumnName("attn")
                .HasMaxLength(30);

            // Same UTC write conversion and Utc-kind read as AutoICreateDate, but this date has no
            // companion timezone column.
            entity.Property(e => e.ToDate)
                .HasColumnName("to_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);

            entity.Property(e => e.RpcSender)
                .HasColumnName("rpc_sender")
                .HasMaxLength(6);

            entity.Property(e => e.HowSent666)
                .HasColumnName("how_sent_666")
                .HasMaxLength(1);

            entity.Property(e => e.DeleteStatus)
                .HasColumnName("delete_status")
                .HasMaxLength(1);

            // SentGroup660, ReceivedGroup662 and Group670 all allow five characters.
            entity.Property(e => e.SentGroup660)
                .HasColumnName("sent_group_660")
                .HasMaxLength(5);

            entity.Property(e => e.TemplateId)
                .HasColumnName("template_id")
                .HasMaxLength(3);

            // Has the same nine-character length as the WfolioOpendoc key. No relationship is
            // configured on it, so EF treats it as plain text.
            entity.Property(e => e.TemplatesWfolioOpendoc)
                .HasColumnName("templates_wfolio_opendoc")
                .HasMaxLength(9);

            // TemplatesRevision allows two characters, so a revision written as three digits would
            // not fit a schema built from this model.
            entity.Property(e => e.TemplatesRevision)
                .HasColumnName("templates_rev")
                .HasMaxLength(2);

            // ExternalReference, Computer and Identifier share a 20-character limit.
            entity.Property(e => e.ExternalReference)
                .HasColumnName("external_ref")
                .HasMaxLength(20);

            entity.Property(e => e.WhoFrom)
                .HasColumnName("who_from")
                .HasMaxLength(6);

            entity.Property(e => e.OrgFrom)
                .HasColumnName("org_from")
                .HasMaxLength(6);

            entity.Property(e => e.EmlFax)
                .HasColumnName("eml_fax")
                .HasMaxLength(1);

            entity.Property(e => e.ReceivedGroup662)
                .HasColumnName("recvd_group_662")
                .HasMaxLength(5);

            entity.Property(e => e.HowReceived666)
                .HasColumnName("how_recvd_666")
                .HasMaxLength(1);

            // The conversion is the same as for AutoICreateDate. The named zone is stored
            // separately in ResponseDateTimezone.
            entity.Property(e => e.ResponseDate)
                .HasColumnName("response_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);

            // Up to 40 characters, like the other two timezone-name columns.
            entity.Property(e => e.ResponseDateTimezone)
                .HasColumnName("response_date_tz")
                .HasMaxLength(40);

            entity.Property(e => e.Keep201)
                .HasColumnName("keep_201")
                .HasMaxLength(1);

            entity.Property(e => e.Access671)
                .HasColumnName("access_671")
                .HasMaxLength(1);

            // numeric(1,0) holds one whole digit, from -9 to 9. When the schema follows this type,
            // PostgreSQL rounds a fraction to the declared scale, so 0.6 is stored as 1, and it
            // rejects 10. The property is a non-nullable decimal, so an unset value is saved as 0.
            entity.Property(e => e.SystemGenerated)
                .HasColumnName("system_gen")
                .HasColumnType("numeric(1,0)");

            entity.Property(e => e.Computer)
                .HasColumnName("computer")
                .HasMaxLength(20);

            // WordProcessor and WordProcessorVersion are five-character text, not numbers, so
            // version values compare as strings.
            entity.Property(e => e.WordProcessor)
                .HasColumnName("wp")
                .HasMaxLength(5);

            entity.Property(e => e.WordProcessorVersion)
                .HasColumnName("wp_version")
                .HasMaxLength(5);

            entity.Property(e => e.Link669)
                .HasColumnName("link_669")
                .HasMaxLength(1);

            // RfolioRisk2do and YfolioDigital have the same nine-character length as the key, but
            // no relationship is configured for either.
            entity.Property(e => e.RfolioRisk2do)
                .HasColumnName("rfolio_risk2do")
                .HasMaxLength(9);

            entity.Property(e => e.Group670)
                .HasColumnName("group_670")
                .HasMaxLength(5);

            entity.Property(e => e.RpcDo)
                .HasColumnName("rpc_do")
                .HasMaxLength(6);

            // Same one-digit numeric type as SystemGenerated. Being non-nullable, it is written as
            // 0 for a new entity unless set.
            entity.Property(e => e.Postponed)
                .HasColumnName("postponed")
                .HasColumnType("numeric(1,0)");

            entity.Property(e => e.PostponedRpc)
                .HasColumnName("postponed_rpc")
                .HasMaxLength(6);

            // Same UTC conversion as the other timestamp columns. The matching zone name is kept
            // in PostponedDateTimezone.
            entity.Property(e => e.PostponedDate)
                .HasColumnName("postponed_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);

            entity.Property(e => e.PostponedDateTimezone)
                .HasColumnName("postponed_date_tz")
                .HasMaxLength(40);

            // numeric(3,0) allows whole values from -999 to 999. With the schema built from this
            // type, 1000 is rejected and 2.5 is rounded to 3.
            entity.Property(e => e.CopyCount)
                .HasColumnName("cc")
                .HasColumnType("numeric(3,0)");

            // Same range and rounding as CopyCount. It defaults to 0 because the property is a
            // non-nullable decimal.
            entity.Property(e => e.Links)
                .HasColumnName("links")
                .HasColumnType("numeric(3,0)");

            // The column type is "date", so the time of day is dropped. A value that is not
            // Utc-kind keeps its own calendar day, with no conversion to UTC, and a Utc-kind value
            // keeps its UTC day. Values read back are midnight marked as Utc.
            entity.Property(e => e.RequiredDate)
                .HasColumnName("required_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value.Date, DateTimeKind.Utc)) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);

            // RepliedNo is nine-character text with no relationship configured.
            entity.Property(e => e.RepliedNo)
                .HasColumnName("replied_no")
                .HasMaxLength(9);

            // Activity421 and Priority495 are single-character columns.
            entity.Property(e => e.Activity421)
                .HasColumnName("activity_421")
                .HasMaxLength(1);

            entity.Property(e => e.Priority495)
                .HasColumnName("priority_495")
                .HasMaxLength(1);

            // Same write and read conversion as AutoICreateDate, with no timezone column
            // alongside.
            entity.Property(e => e.ReceivedDate)
                .HasColumnName("received_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);

            entity.Property(e => e.Identifier)
                .HasColumnName("identifier")
                .HasMaxLength(20);

            // Three-character code column. The property is mapped as plain text with no lookup
            // relationship.
            entity.Property(e => e.DocumentType491)
                .HasColumnName("document_type_491")
                .HasMaxLength(3);

            entity.Property(e => e.YfolioDigital)
                .HasColumnName("yfolio_digital")
                .HasMaxLength(9);

            // DigitalSign is one character, while YfolioDigital above is nine.
            entity.Property(e => e.DigitalSign)
                .HasColumnName("digital_sign")
                .HasMaxLength(1);

            // The relationship has no collection on Project (WithMany is empty), and it joins on
            // Project.ProjectCode rather than on whatever Project's key is. If that property is
            // not Project's primary key, EF Core turns it into an alternate key, which must be
            // unique. NoAction means deleting a Project does not cascade to these rows.
            // ProjectCode is a non-nullable string, so the relationship is required.
            entity.HasOne(d => d.Project)
                .WithMany()
                .HasForeignKey(d => d.ProjectCode)
                .HasPrincipalKey(p => p.ProjectCode)
                .OnDelete(DeleteBehavior.NoAction);
        });
    }
}

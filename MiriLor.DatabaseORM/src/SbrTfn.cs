/*
 * Maps one flat record to the "sbrtfn" table for Entity Framework Core, with a required long key
 * and one nullable string property per remaining column. The mapping is declared twice. Attributes
 * on the class and properties give the table and column names. ConfigureModelBuilder repeats those
 * names through the fluent API and adds the key, the numeric key type and a maximum length for
 * each string column. Where both declare the same setting, EF Core applies the fluent one, so a
 * rename made in only one place is either overridden or ignored. The class does no parsing or
 * checking of its own, and every value, dates and indicators included, is held as raw text.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// The table name here matches the one passed to ToTable below; if the two ever differ, the fluent
/// call decides which table EF Core uses.
/// </summary>
[Table("sbrtfn")]
public class SbrTfn
{
    /// <summary>
    /// The required modifier forces every object initializer that builds an SbrTfn to set MasterId,
    /// which is the primary key. The name is neither Id nor SbrTfnId, so EF Core conventions do not
    /// pick it up as a key; only the HasKey call in ConfigureModelBuilder makes it one.
    /// </summary>
    [Column("master_id")]
    public required long MasterId { get; set; }

    /// <summary>
    /// Every property from here on is a nullable string, so EF Core maps each one to a nullable
    /// column and an instance may leave any of them unset. An unset value is written as a database
    /// NULL, not as empty text.
    /// </summary>
    [Column("organisationnamedetails_organisationalname_text")]
    public string? OrganisationNameDetailsOrganisationalNameText { get; set; }

    [Column("abn_context_company")]
    public string? AbnContextCompany { get; set; }

    [Column("abn_context_taxagent")]
    public string? AbnContextTaxAgent { get; set; }

    /// <summary>
    /// The financial year bounds are text, not DateTime, so nothing here parses them or checks that
    /// the start comes before the end. The fluent mapping caps each at 10 characters, which fits a
    /// four-digit year, a two-digit month, a two-digit day and two separators.
    /// </summary>
    [Column("fy_startdate")]
    public string? FyStartDate { get; set; }

    [Column("fy_enddate")]
    public string? FyEndDate { get; set; }

    /// <summary>
    /// Indicator columns are strings rather than bool, so whatever spelling the caller stores is
    /// kept unchanged. The fluent mapping gives them a limit of 5 characters.
    /// </summary>
    [Column("business_postal_addressdetails_overseasaddress_indicator")]
    public string? BusinessPostalAddressDetailsOverseasAddressIndicator { get; set; }

    [Column("business_postal_addressdetails_attentionto_text")]
    public string? BusinessPostalAddressDetailsAttentionToText { get; set; }

    [Column("business_postal_addressdetails_line1_text")]
    public string? BusinessPostalAddressDetailsLine1Text { get; set; }

    [Column("business_postal_addressdetails_line2_text")]
    public string? BusinessPostalAddressDetailsLine2Text { get; set; }

    [Column("business_postal_addressdetails_localityname_text")]
    public string? BusinessPostalAddressDetailsLocalityNameText { get; set; }

    [Column("business_postal_addressdetails_postcode_text")]
    public string? BusinessPostalAddressDetailsPostcodeText { get; set; }

    [Column("business_postal_addressdetails_stateorterritory_code")]
    public string? BusinessPostalAddressDetailsStateOrTerritoryCode { get; set; }

    [Column("business_postal_addressdetails_countryname_text")]
    public string? BusinessPostalAddressDetailsCountryNameText { get; set; }

    [Column("business_postal_addressdetails_country_code")]
    public string? BusinessPostalAddressDetailsCountryCode { get; set; }

    [Column("business_contact_personunstructuredname_usage_code")]
    public string? BusinessContactPersonUnstructuredNameUsageCode { get; set; }

    [Column("business_contact_personunstructuredname_fullname_text")]
    public string? BusinessContactPersonUnstructuredNameFullNameText { get; set; }

    [Column("electroniccontact_flag")]
    public string? ElectronicContactFlag { get; set; }

    [Column("electroniccontact_telephone_serviceline_code")]
    public string? ElectronicContactTelephoneServiceLineCode { get; set; }

    [Column("electroniccontact_telephone_area_code")]
    public string? ElectronicContactTelephoneAreaCode { get; set; }

    [Column("electroniccontact_telephone_minimal_number")]
    public string? ElectronicContactTelephoneMinimalNumber { get; set; }

    [Column("electroniccontact_facsimile_area_code")]
    public string? ElectronicContactFacsimileAreaCode { get; set; }

    [Column("electroniccontact_facsimile_minimal_number")]
    public string? ElectronicContactFacsimileMinimalNumber { get; set; }

    [Column("electroniccontact_electronicmail_address_text")]
    public string? ElectronicContactElectronicMailAddressText { get; set; }

    /// <summary>
    /// Identifier properties such as this one and the payee identifiers below are strings, so
    /// leading zeros survive. Their fluent limits (8 here, then 9 and 6) are maximums, not exact
    /// lengths, and shorter values are accepted.
    /// </summary>
    [Column("taxagentnumber_identifier")]
    public string? TaxAgentNumberIdentifier { get; set; }

    [Column("payee_identifiers_taxfilenumber_identifier")]
    public string? PayeeIdentifiersTaxFileNumberIdentifier { get; set; }

    [Column("payee_persondemographicdetails_birth_date")]
    public string? PayeePersonDemographicDetailsBirthDate { get; set; }

    [Column("payee_employmentidentification_payrollnumber_identifier")]
    public string? PayeeEmploymentIdentificationPayrollNumberIdentifier { get; set; }

    [Column("payee_residency_taxpurposespersonstatus_indicator")]
    public string? PayeeResidencyTaxPurposesPersonStatusIndicator { get; set; }

    [Column("payee_paymentarrangement_paymentbasis_code")]
    public string? PayeePaymentArrangementPaymentBasisCode { get; set; }

    [Column("payee_taxoffsetclaim_taxfreethreshold_indicator")]
    public string? PayeeTaxOffsetClaimTaxFreeThresholdIndicator { get; set; }

    [Column("payee_taxoffsetclaim_senioraustralianstaxoffset_indicator")]
    public string? PayeeTaxOffsetClaimSeniorAustraliansTaxOffsetIndicator { get; set; }

    [Column("payee_taxoffsetclaim_zone_indicator")]
    public string? PayeeTaxOffsetClaimZoneIndicator { get; set; }

    [Column("payee_taxoffsetclaim_overseasforces_indicator")]
    public string? PayeeTaxOffsetClaimOverseasForcesIndicator { get; set; }

    [Column("payee_taxoffsetclaim_dependantspouse_indicator")]
    public string? PayeeTaxOffsetClaimDependantSpouseIndicator { get; set; }

    [Column("payee_taxoffsetclaim_parentspouseorinvalidrelative_indicator")]
    public string? PayeeTaxOffsetClaimParentSpouseOrInvalidRelativeIndicator { get; set; }

    [Column("payee_studentloan_highereducationloanprogramme_indicator")]
    public string? PayeeStudentLoanHigherEducationLoanProgrammeIndicator { get; set; }

    [Column("payee_studentloan_studentfinancialsupplementscheme_indicator")]
    public string? PayeeStudentLoanStudentFinancialSupplementSchemeIndicator { get; set; }

    [Column("payee_personnamedetails_familyname_text")]
    public string? PayeePersonNameDetailsFamilyNameText { get; set; }

    [Column("payee_personnamedetails_givenname_text")]
    public string? PayeePersonNameDetailsGivenNameText { get; set; }

    [Column("payee_personnamedetails_othergivenname_text")]
    public string? PayeePersonNameDetailsOtherGivenNameText { get; set; }

    [Column("payee_addressdetails_overseasaddress_indicator")]
    public string? PayeeAddressDetailsOverseasAddressIndicator { get; set; }

    [Column("payee_addressdetails_line1_text")]
    public string? PayeeAddressDetailsLine1Text { get; set; }

    [Column("payee_addressdetails_line2_text")]
    public string? PayeeAddressDetailsLine2Text { get; set; }

    [Column("payee_addressdetails_localityname_text")]
    public string? PayeeAddressDetailsLocalityNameText { get; set; }

    [Column("payee_addressdetails_postcode_text")]
    public string? PayeeAddressDetailsPostcodeText { get; set; }

    [Column("payee_addressdetails_stateorterritory_code")]
    public string? PayeeAddressDetailsStateOrTerritoryCode { get; set; }

    [Column("declaration_statementtype_code")]
    public string? DeclarationStatementTypeCode { get; set; }

    [Column("declaration_signature_date")]
    public string? DeclarationSignatureDate { get; set; }

    [Column("declaration_signatoryidentifier_text")]
    public string? DeclarationSignatoryIdentifierText { get; set; }

    /// <summary>
    /// This property comes after the declaration group in the class but maps like the rest; its
    /// fluent limit is one character.
    /// </summary>
    [Column("payee_tfnexemptiontype_code")]
    public string? PayeeTfnExemptionTypeCode { get; set; }

    /// <summary>
    /// Applies the whole fluent mapping for SbrTfn to the given builder, and has no effect until it
    /// is called with the ModelBuilder that EF Core uses to build the context's model. Without that
    /// call the attributes still name the table and columns, but no key is found by convention. EF
    /// Core then treats the entity as having no key and fails when the model is built, unless the
    /// entity is marked keyless.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // All settings go inside one Entity<SbrTfn> callback. Calling this method twice on the
        // same builder reapplies the same values to the one entity type rather than adding a
        // second.
        modelBuilder.Entity<SbrTfn>(entity =>
        {
            // Repeats the [Table] name; this call takes precedence over the attribute.
            entity.ToTable("sbrtfn");
            // Makes MasterId the single-column primary key. A context therefore tracks at most one
            // SbrTfn per MasterId value, and attaching a second instance with the same value
            // throws.
            entity.HasKey(e => e.MasterId);

            // The explicit numeric(20,0) type replaces the type EF Core would infer for a long.
            // That column holds up to 20 digits, while long stops at 19
            // (9,223,372,036,854,775,807), so a stored value above long.MaxValue cannot be
            // represented in this property.
            entity.Property(e => e.MasterId)
                .HasColumnName("master_id")
                .HasColumnType("numeric(20,0)");

            // Each HasMaxLength sets the column size that EF Core uses when it creates the schema.
            // EF Core itself does not reject a longer string before SaveChanges, so what happens
            // to an over-long value is left to the database.
            entity.Property(e => e.OrganisationNameDetailsOrganisationalNameText)
                .HasColumnName("organisationnamedetails_organisationalname_text")
                .HasMaxLength(60);

            // Both ABN columns take at most 11 characters. Strings are stored as given, so any
            // spaces or separators count toward that limit.
            entity.Property(e => e.AbnContextCompany)
                .HasColumnName("abn_context_company")
                .HasMaxLength(11);

            entity.Property(e => e.AbnContextTaxAgent)
                .HasColumnName("abn_context_taxagent")
                .HasMaxLength(11);

            // The start and end dates share the same 10-character text limit, and no ordering
            // between them is enforced.
            entity.Property(e => e.FyStartDate)
                .HasColumnName("fy_startdate")
                .HasMaxLength(10);

            entity.Property(e => e.FyEndDate)
                .HasColumnName("fy_enddate")
                .HasMaxLength(10);

            entity.Property(e => e.BusinessPostalAddressDetailsOverseasAddressIndicator)
                .HasColumnName("business_postal_addressdetails_overseasaddress_indicator")
                .HasMaxLength(5);

            entity.Property(e => e.BusinessPostalAddressDetailsAttentionToText)
                .HasColumnName("business_postal_addressdetails_attentionto_text")
                .HasMaxLength(60);

            entity.Property(e => e.BusinessPostalAddressDetailsLine1Text)
                .HasColumnName("business_postal_addressdetails_line1_text")
                .HasMaxLength(60);

            entity.Property(e => e.BusinessPostalAddressDetailsLine2Text)
                .HasColumnName("business_postal_addressdetails_line2_text")
                .HasMaxLength(60);

            entity.Property(e => e.BusinessPostalAddressDetailsLocalityNameText)
                .HasColumnName("business_postal_addressdetails_localityname_text")
                .HasMaxLength(30);

            entity.Property(e => e.BusinessPostalAddressDetailsPostcodeText)
                .HasColumnName("business_postal_addressdetails_postcode_text")
                .HasMaxLength(10);

            entity.Property(e => e.BusinessPostalAddressDetailsStateOrTerritoryCode)
                .HasColumnName("business_postal_addressdetails_stateorterritory_code")
                .HasMaxLength(10);

            entity.Property(e => e.BusinessPostalAddressDetailsCountryNameText)
                .HasColumnName("business_postal_addressdetails_countryname_text")
                .HasMaxLength(20);

            // The country code is capped at 3 characters, while the country name beside it allows
            // 20.
            entity.Property(e => e.BusinessPostalAddressDetailsCountryCode)
                .HasColumnName("business_postal_addressdetails_country_code")
                .HasMaxLength(3);

            entity.Property(e => e.BusinessContactPersonUnstructuredNameUsageCode)
                .HasColumnName("business_contact_personunstructuredname_usage_code")
                .HasMaxLength(16);

            entity.Property(e => e.BusinessContactPersonUnstructuredNameFullNameText)
                .HasColumnName("business_contact_personunstructuredname_fullname_text")
                .HasMaxLength(60);

            // A limit of one character means this flag column holds a single-character code, not a
            // word.
            entity.Property(e => e.ElectronicContactFlag)
                .HasColumnName("electroniccontact_flag")
                .HasMaxLength(1);

            entity.Property(e => e.ElectronicContactTelephoneServiceLineCode)
                .HasColumnName("electroniccontact_telephone_serviceline_code")
                .HasMaxLength(2);

            // Telephone and facsimile area codes allow 2 characters and the minimal numbers allow
            // 16. The area code and the number are stored apart, and each must fit its own limit.
            entity.Property(e => e.ElectronicContactTelephoneAreaCode)
                .HasColumnName("electroniccontact_telephone_area_code")
                .HasMaxLength(2);

            entity.Property(e => e.ElectronicContactTelephoneMinimalNumber)
                .HasColumnName("electroniccontact_telephone_minimal_number")
                .HasMaxLength(16);

            entity.Property(e => e.ElectronicContactFacsimileAreaCode)
                .HasColumnName("electroniccontact_facsimile_area_code")
                .HasMaxLength(2);

            entity.Property(e => e.ElectronicContactFacsimileMinimalNumber)
                .HasColumnName("electroniccontact_facsimile_minimal_number")
                .HasMaxLength(16);

            // The mail address allows 100 characters, the widest limit in this mapping.
            entity.Property(e => e.ElectronicContactElectronicMailAddressText)
                .HasColumnName("electroniccontact_electronicmail_address_text")
                .HasMaxLength(100);

            entity.Property(e => e.TaxAgentNumberIdentifier)
                .HasColumnName("taxagentnumber_identifier")
                .HasMaxLength(8);

            // Capped at 9 characters. Because the value is text, it keeps any leading zeros that a
            // numeric column would drop.
            entity.Property(e => e.PayeeIdentifiersTaxFileNumberIdentifier)
                .HasColumnName("payee_identifiers_taxfilenumber_identifier")
                .HasMaxLength(9);

            entity.Property(e => e.PayeePersonDemographicDetailsBirthDate)
                .HasColumnName("payee_persondemographicdetails_birth_date")
                .HasMaxLength(10);

            entity.Property(e => e.PayeeEmploymentIdentificationPayrollNumberIdentifier)
                .HasColumnName("payee_employmentidentification_payrollnumber_identifier")
                .HasMaxLength(6);

            // This residency indicator and the tax offset and student loan indicators below all
            // use the same 5-character limit.
            entity.Property(e => e.PayeeResidencyTaxPurposesPersonStatusIndicator)
                .HasColumnName("payee_residency_taxpurposespersonstatus_indicator")
                .HasMaxLength(5);

            // The payment basis code gets one character, unlike the 5 given to the indicators
            // around it.
            entity.Property(e => e.PayeePaymentArrangementPaymentBasisCode)
                .HasColumnName("payee_paymentarrangement_paymentbasis_code")
                .HasMaxLength(1);

            entity.Property(e => e.PayeeTaxOffsetClaimTaxFreeThresholdIndicator)
                .HasColumnName("payee_taxoffsetclaim_taxfreethreshold_indicator")
                .HasMaxLength(5);

            entity.Property(e => e.PayeeTaxOffsetClaimSeniorAustraliansTaxOffsetIndicator)
                .HasColumnName("payee_taxoffsetclaim_senioraustralianstaxoffset_indicator")
                .HasMaxLength(5);

            entity.Property(e => e.PayeeTaxOffsetClaimZoneIndicator)
                .HasColumnName("payee_taxoffsetclaim_zone_indicator")
                .HasMaxLength(5);

            entity.Property(e => e.PayeeTaxOffsetClaimOverseasForcesIndicator)
                .HasColumnName("payee_taxoffsetclaim_overseasforces_indicator")
                .HasMaxLength(5);

            entity.Property(e => e.PayeeTaxOffsetClaimDependantSpouseIndicator)
                .HasColumnName("payee_taxoffsetclaim_dependantspouse_indicator")
                .HasMaxLength(5);

            entity.Property(e => e.PayeeTaxOffsetClaimParentSpouseOrInvalidRelativeIndicator)
                .HasColumnName("payee_taxoffsetclaim_parentspouseorinvalidrelative_indicator")
                .HasMaxLength(5);

            entity.Property(e => e.PayeeStudentLoanHigherEducationLoanProgrammeIndicator)
                .HasColumnName("payee_studentloan_highereducationloanprogramme_indicator")
                .HasMaxLength(5);

            entity.Property(e => e.PayeeStudentLoanStudentFinancialSupplementSchemeIndicator)
                .HasColumnName("payee_studentloan_studentfinancialsupplementscheme_indicator")
                .HasMaxLength(5);

            // The three payee name parts each allow 25 characters, which is narrower than the 60
            // used for the organisation name and the contact full name above.
            entity.Property(e => e.PayeePersonNameDetailsFamilyNameText)
                .HasColumnName("payee_personnamedetails_familyname_text")
                .HasMaxLength(25);

            entity.Property(e => e.PayeePersonNameDetailsGivenNameText)
                .HasColumnName("payee_personnamedetails_givenname_text")
                .HasMaxLength(25);

            entity.Property(e => e.PayeePersonNameDetailsOtherGivenNameText)
                .HasColumnName("payee_personnamedetails_othergivenname_text")
                .HasMaxLength(25);

            entity.Property(e => e.PayeeAddressDetailsOverseasAddressIndicator)
                .HasColumnName("payee_addressdetails_overseasaddress_indicator")
                .HasMaxLength(5);

            // Payee address lines allow 40 characters, fewer than the 60 allowed for business
            // postal lines. A line copied from the business address into the payee address must
            // fit the smaller limit.
            entity.Property(e => e.PayeeAddressDetailsLine1Text)
                .HasColumnName("payee_addressdetails_line1_text")
                .HasMaxLength(40);

            entity.Property(e => e.PayeeAddressDetailsLine2Text)
                .HasColumnName("payee_addressdetails_line2_text")
                .HasMaxLength(40);

            entity.Property(e => e.PayeeAddressDetailsLocalityNameText)
                .HasColumnName("payee_addressdetails_localityname_text")
                .HasMaxLength(30);

            entity.Property(e => e.PayeeAddressDetailsPostcodeText)
                .HasColumnName("payee_addressdetails_postcode_text")
                .HasMaxLength(10);

            entity.Property(e => e.PayeeAddressDetailsStateOrTerritoryCode)
                .HasColumnName("payee_addressdetails_stateorterritory_code")
                .HasMaxLength(10);

            entity.Property(e => e.DeclarationStatementTypeCode)
                .HasColumnName("declaration_statementtype_code")
                .HasMaxLength(10);

            // The signature date follows the same 10-character text rule as the other dates, with
            // no parsing.
            entity.Property(e => e.DeclarationSignatureDate)
                .HasColumnName("declaration_signature_date")
                .HasMaxLength(10);

            // The signatory identifier allows 75 characters.
            entity.Property(e => e.DeclarationSignatoryIdentifierText)
                .HasColumnName("declaration_signatoryidentifier_text")
                .HasMaxLength(75);

            // This is the last property configured here. A property added to the class but not
            // listed in this method is still mapped by convention from its Column attribute, but
            // it gets no length limit.
            entity.Property(e => e.PayeeTfnExemptionTypeCode)
                .HasColumnName("payee_tfnexemptiontype_code")
                .HasMaxLength(1);
        });
    }
}

/*
 * Registers the contract schema with Entity Framework Core. The context exposes one DbSet per
 * entity type from MiriLor.DatabaseORM.Objects.Contract. When EF Core first builds the model, the
 * context passes the same ModelBuilder to each entity type's static ConfigureModelBuilder method
 * in turn. Keys, columns and relationships are therefore set with the entity types, while this
 * class registers them and fixes the order their configuration runs in. Both constructors forward
 * the typed options to DbContext, and only the first also records a logger. The DbSet list and the
 * configuration calls follow the same order; an entity added to only one list is either configured
 * by convention alone or has no DbSet.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using MiriLor.DatabaseORM.Objects.Contract;

namespace MiriLor.DatabaseORM;

/// <summary>
/// A DbContext instance tracks the entities it loads and is not safe for use from several threads
/// at once, so each unit of work needs its own instance rather than a shared one.
/// </summary>
public class ContractDbContext : DbContext
{
    /// <summary>
    /// Null whenever the options-only constructor was used, so every caller must check it before
    /// logging. The private setter limits assignment to this class. The ConfigureModelBuilder calls
    /// receive only the ModelBuilder, so none of the model configuration can log through this
    /// property.
    /// </summary>
    public ILogger<ContractDbContext>? Logger { get; private set; }

    /// <summary>
    /// Takes a logger as well as the options. When the context is created by
    /// Microsoft.Extensions.DependencyInjection and a logger is registered, the container picks
    /// this constructor over the other because it has the most parameters it can resolve.
    /// </summary>
    public ContractDbContext(ILogger<ContractDbContext> logger, DbContextOptions<ContractDbContext> options) : base(options)
    {
        // The logger is not checked for null, so passing null here leaves Logger null, just as the
        // options-only constructor does.
        Logger = logger;
    }

    /// <summary>
    /// Leaves Logger null. The options are typed to ContractDbContext, so options built for a
    /// different context type cannot be passed in by mistake.
    /// </summary>
    public ContractDbContext(DbContextOptions<ContractDbContext> options) : base(options)
    {
    }

    #region DbSets
    /// <summary>
    /// The `= null!` initializers only silence nullable warnings. The DbContext base constructor
    /// finds every DbSet property that has a setter and assigns it a working set, so none is null
    /// on a constructed context. Each entity is reached through a DbSet property, so EF Core names
    /// its table after that property by default unless the entity's configuration sets another
    /// name. For example, AccPay maps to a table called AccPays.
    /// </summary>
    public DbSet<AccPay> AccPays { get; set; } = null!;
    public DbSet<Accrual> Accruals { get; set; } = null!;
    public DbSet<Allocation> Allocations { get; set; } = null!;
    public DbSet<Answer> Answers { get; set; } = null!;
    public DbSet<ApCreditReq> ApCreditReqs { get; set; } = null!;
    public DbSet<ApTranLookup> ApTranLookups { get; set; } = null!;
    public DbSet<ArBase> ArBases { get; set; } = null!;
    public DbSet<ArLine> ArLines { get; set; } = null!;
    public DbSet<ArRecv> ArRecvs { get; set; } = null!;
    public DbSet<ArTranLookup> ArTranLookups { get; set; } = null!;
    public DbSet<AtoNat> AtoNats { get; set; } = null!;
    public DbSet<AtoParameter> AtoParameters { get; set; } = null!;
    public DbSet<AusScoa> AusScoas { get; set; } = null!;
    public DbSet<AustralianPostcode> AustralianPostcodes { get; set; } = null!;
    public DbSet<AuthCommit> AuthCommits { get; set; } = null!;
    public DbSet<AuthCommitOrg> AuthCommitOrgs { get; set; } = null!;
    public DbSet<Bank> Banks { get; set; } = null!;
    public DbSet<BankBalance> BankBalances { get; set; } = null!;
    public DbSet<BankCoyPc> BankCoyPcs { get; set; } = null!;
    public DbSet<BankGuarantee> BankGuarantees { get; set; } = null!;
    /// <summary>
    /// OldBank is out of alphabetical order here and at the same position in OnModelCreating. The
    /// order of DbSet properties has no effect on the resulting model, so moving it would not
    /// change the schema.
    /// </summary>
    public DbSet<OldBank> OldBanks { get; set; } = null!;
    public DbSet<Budget> Budgets { get; set; } = null!;
    public DbSet<Calendar> Calendars { get; set; } = null!;
    public DbSet<CancelChq> CancelChqs { get; set; } = null!;
    public DbSet<CashFlowAllocation> CashFlowAllocations { get; set; } = null!;
    public DbSet<CashFlowCurve> CashFlowCurves { get; set; } = null!;
    /// <summary>
    /// Several property names just append an s to the type name even where that is not an English
    /// plural, as in CashFlowDatas, CertDess, Ifrss, PayGss and Lockeds. These names feed the
    /// default table names. Correcting the spelling would change which table is queried unless that
    /// entity sets its table name explicitly.
    /// </summary>
    public DbSet<CashFlowData> CashFlowDatas { get; set; } = null!;
    public DbSet<CashFlowMaster> CashFlowMasters { get; set; } = null!;
    public DbSet<CertDes> CertDess { get; set; } = null!;
    public DbSet<CertLog> CertLogs { get; set; } = null!;
    public DbSet<ChequeRecord> ChequeRecords { get; set; } = null!;
    public DbSet<Code> Codes { get; set; } = null!;
    public DbSet<CodeType> CodeTypes { get; set; } = null!;
    public DbSet<Company> Companies { get; set; } = null!;
    public DbSet<ControlledObject> ControlledObjects { get; set; } = null!;
    public DbSet<Counter> Counters { get; set; } = null!;
    public DbSet<Country> Countries { get; set; } = null!;
    public DbSet<DatabaseStatus> DatabaseStatuses { get; set; } = null!;
    public DbSet<DigitalObject> DigitalObjects { get; set; } = null!;
    public DbSet<DirectDebit> DirectDebits { get; set; } = null!;
    public DbSet<DirectDebitBatch> DirectDebitBatches { get; set; } = null!;
    public DbSet<DocumentLink> DocumentLinks { get; set; } = null!;
    public DbSet<ElementMaster> ElementMasters { get; set; } = null!;
    public DbSet<EmailAlias> EmailAliases { get; set; } = null!;
    public DbSet<EmailRegister> EmailRegisters { get; set; } = null!;
    public DbSet<Equipment> Equipments { get; set; } = null!;
    public DbSet<FinancialYear> FinancialYears { get; set; } = null!;
    public DbSet<Forecast> Forecasts { get; set; } = null!;
    public DbSet<ForecastHistory> ForecastHistories { get; set; } = null!;
    public DbSet<ForeignExchange> ForeignExchanges { get; set; } = null!;
    public DbSet<ForeignExchangeAPAdjustment> ForeignExchangeAPAdjustments { get; set; } = null!;
    public DbSet<ForeignExchangeARAdjustment> ForeignExchangeARAdjustments { get; set; } = null!;
    public DbSet<ForeignExchangeSummary> ForeignExchangeSummaries { get; set; } = null!;
    public DbSet<GlControl> GlControls { get; set; } = null!;
    public DbSet<GlProject> GlProjects { get; set; } = null!;
    public DbSet<GlTable> GlTables { get; set; } = null!;
    public DbSet<Gpc> Gpcs { get; set; } = null!;
    public DbSet<GpcClass> GpcClasses { get; set; } = null!;
    public DbSet<GpcFamily> GpcFamilies { get; set; } = null!;
    public DbSet<GpcSegment> GpcSegments { get; set; } = null!;
    public DbSet<GstApSummary> GstApSummaries { get; set; } = null!;
    public DbSet<GstArSummary> GstArSummaries { get; set; } = null!;
    public DbSet<HelpLookup> HelpLookups { get; set; } = null!;
    public DbSet<HelpLookupTemplate> HelpLookupTemplates { get; set; } = null!;
    public DbSet<HistoricalPayment> HistoricalPayments { get; set; } = null!;
    public DbSet<Ifrs> Ifrss { get; set; } = null!;
    public DbSet<ImapLog> ImapLogs { get; set; } = null!;
    public DbSet<Incoming> Incomings { get; set; } = null!;
    public DbSet<Locked> Lockeds { get; set; } = null!;
    /// <summary>
    /// The Master* sets starting here, the User* sets near the end and unprefixed sets such as
    /// Allocation, Code and Note form parallel families of distinct CLR types. Each type has its
    /// own DbSet and configuration call. Whether any of them share a table depends on their
    /// configuration and any inheritance between them, not on this list.
    /// </summary>
    public DbSet<MasterAllocation> MasterAllocations { get; set; } = null!;
    public DbSet<MasterAusScoa> MasterAusScoas { get; set; } = null!;
    public DbSet<MasterCalendar> MasterCalendars { get; set; } = null!;
    public DbSet<MasterCode> MasterCodes { get; set; } = null!;
    public DbSet<MasterCountry> MasterCountries { get; set; } = null!;
    public DbSet<MasterDocumentLink> MasterDocumentLinks { get; set; } = null!;
    public DbSet<MasterElementMaster> MasterElementMasters { get; set; } = null!;
    public DbSet<MasterNote> MasterNotes { get; set; } = null!;
    public DbSet<MasterNoteTemplate> MasterNoteTemplates { get; set; } = null!;
    public DbSet<MasterPaySequence> MasterPaySequences { get; set; } = null!;
    public DbSet<MasterQuestion> MasterQuestions { get; set; } = null!;
    public DbSet<MasterRpcTemplate> MasterRpcTemplates { get; set; } = null!;
    public DbSet<MasterStage> MasterStages { get; set; } = null!;
    public DbSet<MasterTemplate> MasterTemplates { get; set; } = null!;
    public DbSet<MasterUniclass> MasterUniclasses { get; set; } = null!;
    public DbSet<MasterUniclassTsf> MasterUniclassTsfs { get; set; } = null!;
    public DbSet<MasterUnit> MasterUnits { get; set; } = null!;
    /// <summary>
    /// ZendazaControl sits among the Master* sets rather than in alphabetical order. Its
    /// ConfigureModelBuilder call is at the matching position below, so the two lists can still be
    /// compared line by line.
    /// </summary>
    public DbSet<ZendazaControl> ZendazaControls { get; set; } = null!;
    public DbSet<MxIncrement> MxIncrements { get; set; } = null!;
    public DbSet<MxSequence> MxSequences { get; set; } = null!;
    public DbSet<Note> Notes { get; set; } = null!;
    public DbSet<NoteTemplate> NoteTemplates { get; set; } = null!;
    public DbSet<OhsCode> OhsCodes { get; set; } = null!;
    public DbSet<OhsEqEnvironment> OhsEqEnvironments { get; set; } = null!;
    public DbSet<OhsEqEquipVehicle> OhsEqEquipVehicles { get; set; } = null!;
    public DbSet<OhsEqFirstAid> OhsEqFirstAids { get; set; } = null!;
    public DbSet<OhsEqHealthSafety> OhsEqHealthSafeties { get; set; } = null!;
    public DbSet<OhsEqProperty> OhsEqProperties { get; set; } = null!;
    public DbSet<OhsEqQuality> OhsEqQualities { get; set; } = null!;
    public DbSet<OhsEquipment> OhsEquipments { get; set; } = null!;
    public DbSet<OhsEqWitness> OhsEqWitnesses { get; set; } = null!;
    public DbSet<OldRpc> OldRpcs { get; set; } = null!;
    public DbSet<OpenDocument> OpenDocuments { get; set; } = null!;
    public DbSet<OpenDocumentRevision> OpenDocumentRevisions { get; set; } = null!;
    public DbSet<OpenDocumentRevisionTemplate> OpenDocumentRevisionTemplates { get; set; } = null!;
    public DbSet<OpenDocumentTemplate> OpenDocumentTemplates { get; set; } = null!;
    public DbSet<OpenPeriod> OpenPeriods { get; set; } = null!;
    public DbSet<Order> Orders { get; set; } = null!;
    public DbSet<OrderAmendment> OrderAmendments { get; set; } = null!;
    public DbSet<OrderDaily> OrderDailies { get; set; } = null!;
    public DbSet<OrgAccess> OrgAccesses { get; set; } = null!;
    public DbSet<Organisation> Organisations { get; set; } = null!;
    public DbSet<OrgCustomer> OrgCustomers { get; set; } = null!;
    public DbSet<OrgMarketing> OrgMarketings { get; set; } = null!;
    public DbSet<OrgRole> OrgRoles { get; set; } = null!;
    public DbSet<OrgSupplier> OrgSuppliers { get; set; } = null!;
    public DbSet<Outgoing> Outgoings { get; set; } = null!;
    public DbSet<Outlink> Outlinks { get; set; } = null!;
    public DbSet<PamRpc> PamRpcs { get; set; } = null!;
    public DbSet<PayChargeRate> PayChargeRates { get; set; } = null!;
    /// <summary>
    /// Every type registered here needs a primary key. EF Core finds one by convention, such as a
    /// property named Id or &lt;TypeName&gt;Id, or the key is set in the type's
    /// ConfigureModelBuilder; otherwise the type must be marked keyless there. Without one,
    /// building the model throws, and that failure blocks the whole context, not just the faulty
    /// set.
    /// </summary>
    public DbSet<PayCore> PayCores { get; set; } = null!;
    public DbSet<PayGc> PayGcs { get; set; } = null!;
    public DbSet<PayGs> PayGss { get; set; } = null!;
    public DbSet<PayGt> PayGts { get; set; } = null!;
    public DbSet<PayGterm> PayGterms { get; set; } = null!;
    public DbSet<PayOrder> PayOrders { get; set; } = null!;
    public DbSet<PayRecharge> PayRecharges { get; set; } = null!;
    public DbSet<PayRpcDd> PayRpcDds { get; set; } = null!;
    public DbSet<PayRpcHistoryOld> PayRpcHistoryOlds { get; set; } = null!;
    public DbSet<PayRpcMaster> PayRpcMasters { get; set; } = null!;
    public DbSet<PayRpcMasterHistory> PayRpcMasterHistories { get; set; } = null!;
    public DbSet<PayRpcOld> PayRpcOlds { get; set; } = null!;
    public DbSet<PayRpcStp2> PayRpcStp2s { get; set; } = null!;
    public DbSet<PayRun> PayRuns { get; set; } = null!;
    public DbSet<PayRunRpc> PayRunRpcs { get; set; } = null!;
    public DbSet<PayRunRpcDay> PayRunRpcDays { get; set; } = null!;
    public DbSet<PayRunRpcMidMonth> PayRunRpcMidMonths { get; set; } = null!;
    public DbSet<PaySeqClass> PaySeqClasses { get; set; } = null!;
    public DbSet<PaySeqRpc> PaySeqRpcs { get; set; } = null!;
    public DbSet<PaySeqRpcRun> PaySeqRpcRuns { get; set; } = null!;
    public DbSet<PaySequence> PaySequences { get; set; } = null!;
    public DbSet<PayStp2Item> PayStp2Items { get; set; } = null!;
    public DbSet<PayStpItem> PayStpItems { get; set; } = null!;
    public DbSet<PaySuper> PaySupers { get; set; } = null!;
    public DbSet<PaySuperId> PaySuperIds { get; set; } = null!;
    public DbSet<PaySuperProv> PaySuperProvs { get; set; } = null!;
    public DbSet<PayTaxMain> PayTaxMains { get; set; } = null!;
    public DbSet<PayTaxOption> PayTaxOptions { get; set; } = null!;
    public DbSet<PayTaxOther> PayTaxOthers { get; set; } = null!;
    public DbSet<PayTaxTreatment> PayTaxTreatments { get; set; } = null!;
    public DbSet<PayTime> PayTimes { get; set; } = null!;
    public DbSet<PayTimeMovement> PayTimeMovements { get; set; } = null!;
    public DbSet<PayUsi> PayUsis { get; set; } = null!;
    public DbSet<PcPlTable> PcPlTables { get; set; } = null!;
    public DbSet<PhoneCallRegister> PhoneCallRegisters { get; set; } = null!;
    public DbSet<PhoneLink> PhoneLinks { get; set; } = null!;
    public DbSet<Photo> Photos { get; set; } = null!;
    public DbSet<PhotoRevision> PhotoRevisions { get; set; } = null!;
    public DbSet<Printer> Printers { get; set; } = null!;
    public DbSet<Product> Products { get; set; } = null!;
    public DbSet<ProfitCentre> ProfitCentres { get; set; } = null!;
    /// <summary>
    /// Inside namespace MiriLor.DatabaseORM, names are looked up in MiriLor.DatabaseORM and MiriLor
    /// before the imported Objects.Contract namespace. A type called Program, Order, Unit or any
    /// other entity name added to one of those enclosing namespaces would take precedence here and
    /// in OnModelCreating.
    /// </summary>
    public DbSet<Program> Programs { get; set; } = null!;
    public DbSet<ProgramField> ProgramFields { get; set; } = null!;
    public DbSet<Project> Projects { get; set; } = null!;
    public DbSet<ProjectAccumulation> ProjectAccumulations { get; set; } = null!;
    public DbSet<ProjectRole> ProjectRoles { get; set; } = null!;
    public DbSet<ProjectSubstitution> ProjectSubstitutions { get; set; } = null!;
    public DbSet<ProjectSubstitutionHistory> ProjectSubstitutionHistories { get; set; } = null!;
    public DbSet<ProjectHistory> ProjectHistories { get; set; } = null!;
    public DbSet<ProjectHistoryArchive> ProjectHistoryArchives { get; set; } = null!;
    public DbSet<ProjectPackage> ProjectPackages { get; set; } = null!;
    public DbSet<ProjProg> ProjProgs { get; set; } = null!;
    public DbSet<ProjectValue> ProjectValues { get; set; } = null!;
    /// <summary>
    /// Here the type name's trailing y becomes ies (PrVaries, like ForecastHistories), unlike the
    /// plain s suffix used elsewhere. The property name therefore cannot be predicted reliably from
    /// the type name, and because it sets the default table name, check it before relying on that
    /// table name.
    /// </summary>
    public DbSet<PrVary> PrVaries { get; set; } = null!;
    public DbSet<Question> Questions { get; set; } = null!;
    public DbSet<Quote> Quotes { get; set; } = null!;
    public DbSet<QuoteOrg> QuoteOrgs { get; set; } = null!;
    public DbSet<QuoteOrgDetail> QuoteOrgDetails { get; set; } = null!;
    public DbSet<RegionRule> RegionRules { get; set; } = null!;
    public DbSet<Reimbursement> Reimbursements { get; set; } = null!;
    public DbSet<ReimbursementData> ReimbursementDatas { get; set; } = null!;
    public DbSet<RelatedObject> RelatedObjects { get; set; } = null!;
    public DbSet<Reseed> Reseeds { get; set; } = null!;
    public DbSet<Rfi> Rfis { get; set; } = null!;
    public DbSet<Risk2Do> Risk2Dos { get; set; } = null!;
    public DbSet<Rpc> Rpcs { get; set; } = null!;
    public DbSet<RpcAccess> RpcAccesses { get; set; } = null!;
    public DbSet<RpcCert> RpcCerts { get; set; } = null!;
    public DbSet<RpcCompanyProfitCentre> RpcCompanyProfitCentres { get; set; } = null!;
    public DbSet<RpcDefault> RpcDefaults { get; set; } = null!;
    public DbSet<RpcHr> RpcHrs { get; set; } = null!;
    public DbSet<RpcOhsOld> RpcOhsOlds { get; set; } = null!;
    public DbSet<RpcProgram> RpcPrograms { get; set; } = null!;
    public DbSet<RpcProject> RpcProjects { get; set; } = null!;
    public DbSet<RpcReimbursement> RpcReimbursements { get; set; } = null!;
    public DbSet<RpcTemplate> RpcTemplates { get; set; } = null!;
    public DbSet<SbrBasData> SbrBasDatas { get; set; } = null!;
    public DbSet<SbrBasDataDesc> SbrBasDataDescs { get; set; } = null!;
    public DbSet<SbrBasReason> SbrBasReasons { get; set; } = null!;
    public DbSet<SbrCompany> SbrCompanies { get; set; } = null!;
    /// <summary>
    /// Type SbrCompanyBas is exposed as SbrCompanyBases, so its default table name is
    /// SbrCompanyBases. The plain s suffix used for CertDess would have given SbrCompanyBass
    /// instead.
    /// </summary>
    public DbSet<SbrCompanyBas> SbrCompanyBases { get; set; } = null!;
    public DbSet<SbrCompanyContractor> SbrCompanyContractors { get; set; } = null!;
    public DbSet<SbrCompanyStp> SbrCompanyStps { get; set; } = null!;
    public DbSet<SbrCompanySuper> SbrCompanySupers { get; set; } = null!;
    public DbSet<SbrControl> SbrControls { get; set; } = null!;
    public DbSet<SbrMaster> SbrMasters { get; set; } = null!;
    public DbSet<SbrStp2Data> SbrStp2Datas { get; set; } = null!;
    public DbSet<SbrStpData> SbrStpDatas { get; set; } = null!;
    public DbSet<SbrTfn> SbrTfns { get; set; } = null!;
    public DbSet<Scanner> Scanners { get; set; } = null!;
    /// <summary>
    /// SubcontractClaimBase is placed ahead of the Schedule* sets, out of alphabetical order. If
    /// SubcontractClaim or another registered type derives from it, EF Core maps the hierarchy to a
    /// single table with a discriminator column by default, and the sets for the derived types
    /// query that shared table.
    /// </summary>
    public DbSet<SubcontractClaimBase> SubcontractClaimBases { get; set; } = null!;
    public DbSet<ScheduleDependency> ScheduleDependencies { get; set; } = null!;
    public DbSet<ScheduleIncomeObject> ScheduleIncomeObjects { get; set; } = null!;
    public DbSet<ScheduleObject> ScheduleObjects { get; set; } = null!;
    public DbSet<SubcontractClaim> SubcontractClaims { get; set; } = null!;
    public DbSet<SubcontractClaimDetail> SubcontractClaimDetails { get; set; } = null!;
    public DbSet<Selpayment> Selpayments { get; set; } = null!;
    public DbSet<SignatureBlock> SignatureBlocks { get; set; } = null!;
    public DbSet<SiteVisit> SiteVisits { get; set; } = null!;
    public DbSet<SmallJob> SmallJobs { get; set; } = null!;
    public DbSet<Stage> Stages { get; set; } = null!;
    public DbSet<SysControl> SysControls { get; set; } = null!;
    public DbSet<Template> Templates { get; set; } = null!;
    public DbSet<Timezone> Timezones { get; set; } = null!;
    public DbSet<Tranlog> Tranlogs { get; set; } = null!;
    public DbSet<Trialb> Trialbs { get; set; } = null!;
    public DbSet<Uniclass> Uniclasses { get; set; } = null!;
    public DbSet<UniclassTsf> UniclassTsfs { get; set; } = null!;
    public DbSet<Unit> Units { get; set; } = null!;
    public DbSet<Unspsc> Unspscs { get; set; } = null!;
    public DbSet<UnspscClass> UnspscClasses { get; set; } = null!;
    public DbSet<UnspscFamily> UnspscFamilies { get; set; } = null!;
    public DbSet<UnspscSegment> UnspscSegments { get; set; } = null!;
    public DbSet<UpdateStatus> UpdateStatuses { get; set; } = null!;
    /// <summary>
    /// The User* block repeats the Master* block's members in the same order, from Allocation
    /// through AusScoa and Calendar to Unit. Comparing the two blocks side by side makes a missing
    /// counterpart easy to spot.
    /// </summary>
    public DbSet<UserAllocation> UserAllocations { get; set; } = null!;
    public DbSet<UserAusScoa> UserAusScoas { get; set; } = null!;
    public DbSet<UserCalendar> UserCalendars { get; set; } = null!;
    public DbSet<UserCode> UserCodes { get; set; } = null!;
    public DbSet<UserCountry> UserCountries { get; set; } = null!;
    public DbSet<UserDocumentLink> UserDocumentLinks { get; set; } = null!;
    public DbSet<UserElementMaster> UserElementMasters { get; set; } = null!;
    public DbSet<UserNote> UserNotes { get; set; } = null!;
    public DbSet<UserNoteTemplate> UserNoteTemplates { get; set; } = null!;
    public DbSet<UserPaySequence> UserPaySequences { get; set; } = null!;
    public DbSet<UserQuestion> UserQuestions { get; set; } = null!;
    public DbSet<UserRpcTemplate> UserRpcTemplates { get; set; } = null!;
    public DbSet<UserStage> UserStages { get; set; } = null!;
    public DbSet<UserTemplate> UserTemplates { get; set; } = null!;
    public DbSet<UserUniclass> UserUniclasses { get; set; } = null!;
    public DbSet<UserUniclassTsf> UserUniclassTsfs { get; set; } = null!;
    public DbSet<UserUnit> UserUnits { get; set; } = null!;
    public DbSet<Xid> Xids { get; set; } = null!;
    public DbSet<XidCert> XidCerts { get; set; } = null!;
    /// <summary>
    /// This is the last set. A new entity added after it also needs its ConfigureModelBuilder call
    /// after Zonetab's below, so both lists stay aligned.
    /// </summary>
    public DbSet<Zonetab> Zonetabs { get; set; } = null!;
    #endregion

    /// <summary>
    /// EF Core runs this method when a context type's model is first needed and caches the result,
    /// so later instances reuse that model without calling it again. Anything specific to one
    /// instance, such as Logger, plays no part in the configuration. The base DbContext
    /// implementation does nothing, so skipping the base call loses no configuration.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Every call receives the same builder, so configuration accumulates. Where two methods
        // configure the same entity, property or relationship differently, the later call's Fluent
        // API settings win. The order of these lines therefore matters only when their
        // configurations overlap.
        AccPay.ConfigureModelBuilder(modelBuilder);
        Accrual.ConfigureModelBuilder(modelBuilder);
        Allocation.ConfigureModelBuilder(modelBuilder);
        Answer.ConfigureModelBuilder(modelBuilder);
        ApCreditReq.ConfigureModelBuilder(modelBuilder);
        ApTranLookup.ConfigureModelBuilder(modelBuilder);
        ArBase.ConfigureModelBuilder(modelBuilder);
        // A relationship between two of these entities can be configured from either end. If both
        // ends configure it, their navigations and foreign keys must agree; otherwise EF Core
        // builds two separate relationships or rejects the model when it is first built.
        ArLine.ConfigureModelBuilder(modelBuilder);
        ArRecv.ConfigureModelBuilder(modelBuilder);
        ArTranLookup.ConfigureModelBuilder(modelBuilder);
        AtoNat.ConfigureModelBuilder(modelBuilder);
        AtoParameter.ConfigureModelBuilder(modelBuilder);
        AusScoa.ConfigureModelBuilder(modelBuilder);
        AustralianPostcode.ConfigureModelBuilder(modelBuilder);
        AuthCommit.ConfigureModelBuilder(modelBuilder);
        AuthCommitOrg.ConfigureModelBuilder(modelBuilder);
        Bank.ConfigureModelBuilder(modelBuilder);
        BankBalance.ConfigureModelBuilder(modelBuilder);
        BankCoyPc.ConfigureModelBuilder(modelBuilder);
        BankGuarantee.ConfigureModelBuilder(modelBuilder);
        // OldBank keeps the same out-of-order position as its DbSet, so the configuration list
        // still mirrors the property list line for line.
        OldBank.ConfigureModelBuilder(modelBuilder);
        Budget.ConfigureModelBuilder(modelBuilder);
        Calendar.ConfigureModelBuilder(modelBuilder);
        CancelChq.ConfigureModelBuilder(modelBuilder);
        CashFlowAllocation.ConfigureModelBuilder(modelBuilder);
        CashFlowCurve.ConfigureModelBuilder(modelBuilder);
        CashFlowData.ConfigureModelBuilder(modelBuilder);
        CashFlowMaster.ConfigureModelBuilder(modelBuilder);
        CertDes.ConfigureModelBuilder(modelBuilder);
        CertLog.ConfigureModelBuilder(modelBuilder);
        ChequeRecord.ConfigureModelBuilder(modelBuilder);
        Code.ConfigureModelBuilder(modelBuilder);
        CodeType.ConfigureModelBuilder(modelBuilder);
        Company.ConfigureModelBuilder(modelBuilder);
        ControlledObject.ConfigureModelBuilder(modelBuilder);
        Counter.ConfigureModelBuilder(modelBuilder);
        Country.ConfigureModelBuilder(modelBuilder);
        DatabaseStatus.ConfigureModelBuilder(modelBuilder);
        DigitalObject.ConfigureModelBuilder(modelBuilder);
        DirectDebit.ConfigureModelBuilder(modelBuilder);
        DirectDebitBatch.ConfigureModelBuilder(modelBuilder);
        DocumentLink.ConfigureModelBuilder(modelBuilder);
        ElementMaster.ConfigureModelBuilder(modelBuilder);
        EmailAlias.ConfigureModelBuilder(modelBuilder);
        EmailRegister.ConfigureModelBuilder(modelBuilder);
        Equipment.ConfigureModelBuilder(modelBuilder);
        FinancialYear.ConfigureModelBuilder(modelBuilder);
        Forecast.ConfigureModelBuilder(modelBuilder);
        ForecastHistory.ConfigureModelBuilder(modelBuilder);
        ForeignExchange.ConfigureModelBuilder(modelBuilder);
        ForeignExchangeAPAdjustment.ConfigureModelBuilder(modelBuilder);
        ForeignExchangeARAdjustment.ConfigureModelBuilder(modelBuilder);
        ForeignExchangeSummary.ConfigureModelBuilder(modelBuilder);
        GlControl.ConfigureModelBuilder(modelBuilder);
        GlProject.ConfigureModelBuilder(modelBuilder);
        GlTable.ConfigureModelBuilder(modelBuilder);
        Gpc.ConfigureModelBuilder(modelBuilder);
        GpcClass.ConfigureModelBuilder(modelBuilder);
        GpcFamily.ConfigureModelBuilder(modelBuilder);
        GpcSegment.ConfigureModelBuilder(modelBuilder);
        GstApSummary.ConfigureModelBuilder(modelBuilder);
        GstArSummary.ConfigureModelBuilder(modelBuilder);
        HelpLookup.ConfigureModelBuilder(modelBuilder);
        HelpLookupTemplate.ConfigureModelBuilder(modelBuilder);
        HistoricalPayment.ConfigureModelBuilder(modelBuilder);
        Ifrs.ConfigureModelBuilder(modelBuilder);
        ImapLog.ConfigureModelBuilder(modelBuilder);
        Incoming.ConfigureModelBuilder(modelBuilder);
        Locked.ConfigureModelBuilder(modelBuilder);
        MasterAllocation.ConfigureModelBuilder(modelBuilder);
        MasterAusScoa.ConfigureModelBuilder(modelBuilder);
        MasterCalendar.ConfigureModelBuilder(modelBuilder);
        MasterCode.ConfigureModelBuilder(modelBuilder);
        MasterCountry.ConfigureModelBuilder(modelBuilder);
        MasterDocumentLink.ConfigureModelBuilder(modelBuilder);
        MasterElementMaster.ConfigureModelBuilder(modelBuilder);
        MasterNote.ConfigureModelBuilder(modelBuilder);
        MasterNoteTemplate.ConfigureModelBuilder(modelBuilder);
        MasterPaySequence.ConfigureModelBuilder(modelBuilder);
        MasterQuestion.ConfigureModelBuilder(modelBuilder);
        MasterRpcTemplate.ConfigureModelBuilder(modelBuilder);
        MasterStage.ConfigureModelBuilder(modelBuilder);
        MasterTemplate.ConfigureModelBuilder(modelBuilder);
        MasterUniclass.ConfigureModelBuilder(modelBuilder);
        MasterUniclassTsf.ConfigureModelBuilder(modelBuilder);
        MasterUnit.ConfigureModelBuilder(modelBuilder);
        // This call matches ZendazaControl's position among the Master* sets. Keep the two lists
        // in step if either one is reordered.
        ZendazaControl.ConfigureModelBuilder(modelBuilder);
        MxIncrement.ConfigureModelBuilder(modelBuilder);
        MxSequence.ConfigureModelBuilder(modelBuilder);
        Note.ConfigureModelBuilder(modelBuilder);
        NoteTemplate.ConfigureModelBuilder(modelBuilder);
        OhsCode.ConfigureModelBuilder(modelBuilder);
        OhsEqEnvironment.ConfigureModelBuilder(modelBuilder);
        OhsEqEquipVehicle.ConfigureModelBuilder(modelBuilder);
        OhsEqFirstAid.ConfigureModelBuilder(modelBuilder);
        OhsEqHealthSafety.ConfigureModelBuilder(modelBuilder);
        OhsEqProperty.ConfigureModelBuilder(modelBuilder);
        OhsEqQuality.ConfigureModelBuilder(modelBuilder);
        OhsEquipment.ConfigureModelBuilder(modelBuilder);
        OhsEqWitness.ConfigureModelBuilder(modelBuilder);
        OldRpc.ConfigureModelBuilder(modelBuilder);
        OpenDocument.ConfigureModelBuilder(modelBuilder);
        OpenDocumentRevision.ConfigureModelBuilder(modelBuilder);
        OpenDocumentRevisionTemplate.ConfigureModelBuilder(modelBuilder);
        OpenDocumentTemplate.ConfigureModelBuilder(modelBuilder);
        OpenPeriod.ConfigureModelBuilder(modelBuilder);
        Order.ConfigureModelBuilder(modelBuilder);
        OrderAmendment.ConfigureModelBuilder(modelBuilder);
        OrderDaily.ConfigureModelBuilder(modelBuilder);
        OrgAccess.ConfigureModelBuilder(modelBuilder);
        Organisation.ConfigureModelBuilder(modelBuilder);
        OrgCustomer.ConfigureModelBuilder(modelBuilder);
        OrgMarketing.ConfigureModelBuilder(modelBuilder);
        OrgRole.ConfigureModelBuilder(modelBuilder);
        OrgSupplier.ConfigureModelBuilder(modelBuilder);
        Outgoing.ConfigureModelBuilder(modelBuilder);
        Outlink.ConfigureModelBuilder(modelBuilder);
        PamRpc.ConfigureModelBuilder(modelBuilder);
        PayChargeRate.ConfigureModelBuilder(modelBuilder);
        PayCore.ConfigureModelBuilder(modelBuilder);
        PayGc.ConfigureModelBuilder(modelBuilder);
        PayGs.ConfigureModelBuilder(modelBuilder);
        PayGt.ConfigureModelBuilder(modelBuilder);
        PayGterm.ConfigureModelBuilder(modelBuilder);
        PayOrder.ConfigureModelBuilder(modelBuilder);
        PayRecharge.ConfigureModelBuilder(modelBuilder);
        PayRpcDd.ConfigureModelBuilder(modelBuilder);
        PayRpcHistoryOld.ConfigureModelBuilder(modelBuilder);
        PayRpcMaster.ConfigureModelBuilder(modelBuilder);
        PayRpcMasterHistory.ConfigureModelBuilder(modelBuilder);
        PayRpcOld.ConfigureModelBuilder(modelBuilder);
        PayRpcStp2.ConfigureModelBuilder(modelBuilder);
        PayRun.ConfigureModelBuilder(modelBuilder);
        PayRunRpc.ConfigureModelBuilder(modelBuilder);
        PayRunRpcDay.ConfigureModelBuilder(modelBuilder);
        PayRunRpcMidMonth.ConfigureModelBuilder(modelBuilder);
        PaySeqClass.ConfigureModelBuilder(modelBuilder);
        PaySeqRpc.ConfigureModelBuilder(modelBuilder);
        PaySeqRpcRun.ConfigureModelBuilder(modelBuilder);
        PaySequence.ConfigureModelBuilder(modelBuilder);
        PayStp2Item.ConfigureModelBuilder(modelBuilder);
        // A ConfigureModelBuilder method that calls modelBuilder.Entity for a type with no DbSet
        // property still adds that type to the model. The default table name then comes from the
        // type name rather than from a property name.
        PayStpItem.ConfigureModelBuilder(modelBuilder);
        PaySuper.ConfigureModelBuilder(modelBuilder);
        PaySuperId.ConfigureModelBuilder(modelBuilder);
        PaySuperProv.ConfigureModelBuilder(modelBuilder);
        PayTaxMain.ConfigureModelBuilder(modelBuilder);
        PayTaxOption.ConfigureModelBuilder(modelBuilder);
        PayTaxOther.ConfigureModelBuilder(modelBuilder);
        PayTaxTreatment.ConfigureModelBuilder(modelBuilder);
        PayTime.ConfigureModelBuilder(modelBuilder);
        PayTimeMovement.ConfigureModelBuilder(modelBuilder);
        PayUsi.ConfigureModelBuilder(modelBuilder);
        PcPlTable.ConfigureModelBuilder(modelBuilder);
        PhoneCallRegister.ConfigureModelBuilder(modelBuilder);
        PhoneLink.ConfigureModelBuilder(modelBuilder);
        Photo.ConfigureModelBuilder(modelBuilder);
        PhotoRevision.ConfigureModelBuilder(modelBuilder);
        Printer.ConfigureModelBuilder(modelBuilder);
        Product.ConfigureModelBuilder(modelBuilder);
        ProfitCentre.ConfigureModelBuilder(modelBuilder);
        // This call binds through the same name lookup as the Programs declaration. A same-named
        // type added to an enclosing namespace would redirect the call as well, or stop it
        // compiling if that type has no such method.
        Program.ConfigureModelBuilder(modelBuilder);
        ProgramField.ConfigureModelBuilder(modelBuilder);
        Project.ConfigureModelBuilder(modelBuilder);
        ProjectAccumulation.ConfigureModelBuilder(modelBuilder);
        ProjectRole.ConfigureModelBuilder(modelBuilder);
        ProjectSubstitution.ConfigureModelBuilder(modelBuilder);
        ProjectSubstitutionHistory.ConfigureModelBuilder(modelBuilder);
        ProjectHistory.ConfigureModelBuilder(modelBuilder);
        ProjectHistoryArchive.ConfigureModelBuilder(modelBuilder);
        ProjectPackage.ConfigureModelBuilder(modelBuilder);
        ProjProg.ConfigureModelBuilder(modelBuilder);
        ProjectValue.ConfigureModelBuilder(modelBuilder);
        PrVary.ConfigureModelBuilder(modelBuilder);
        Question.ConfigureModelBuilder(modelBuilder);
        Quote.ConfigureModelBuilder(modelBuilder);
        QuoteOrg.ConfigureModelBuilder(modelBuilder);
        QuoteOrgDetail.ConfigureModelBuilder(modelBuilder);
        RegionRule.ConfigureModelBuilder(modelBuilder);
        Reimbursement.ConfigureModelBuilder(modelBuilder);
        ReimbursementData.ConfigureModelBuilder(modelBuilder);
        RelatedObject.ConfigureModelBuilder(modelBuilder);
        Reseed.ConfigureModelBuilder(modelBuilder);
        Rfi.ConfigureModelBuilder(modelBuilder);
        Risk2Do.ConfigureModelBuilder(modelBuilder);
        Rpc.ConfigureModelBuilder(modelBuilder);
        RpcAccess.ConfigureModelBuilder(modelBuilder);
        RpcCert.ConfigureModelBuilder(modelBuilder);
        RpcCompanyProfitCentre.ConfigureModelBuilder(modelBuilder);
        RpcDefault.ConfigureModelBuilder(modelBuilder);
        RpcHr.ConfigureModelBuilder(modelBuilder);
        RpcOhsOld.ConfigureModelBuilder(modelBuilder);
        RpcProgram.ConfigureModelBuilder(modelBuilder);
        RpcProject.ConfigureModelBuilder(modelBuilder);
        RpcReimbursement.ConfigureModelBuilder(modelBuilder);
        RpcTemplate.ConfigureModelBuilder(modelBuilder);
        SbrBasData.ConfigureModelBuilder(modelBuilder);
        SbrBasDataDesc.ConfigureModelBuilder(modelBuilder);
        SbrBasReason.ConfigureModelBuilder(modelBuilder);
        SbrCompany.ConfigureModelBuilder(modelBuilder);
        SbrCompanyBas.ConfigureModelBuilder(modelBuilder);
        SbrCompanyContractor.ConfigureModelBuilder(modelBuilder);
        SbrCompanyStp.ConfigureModelBuilder(modelBuilder);
        SbrCompanySuper.ConfigureModelBuilder(modelBuilder);
        SbrControl.ConfigureModelBuilder(modelBuilder);
        SbrMaster.ConfigureModelBuilder(modelBuilder);
        SbrStp2Data.ConfigureModelBuilder(modelBuilder);
        SbrStpData.ConfigureModelBuilder(modelBuilder);
        SbrTfn.ConfigureModelBuilder(modelBuilder);
        Scanner.ConfigureModelBuilder(modelBuilder);
        // This call runs before SubcontractClaim's, matching the DbSet order. If the two methods
        // configure any shared property or relationship, the settings from SubcontractClaim's
        // later call are the ones that remain.
        SubcontractClaimBase.ConfigureModelBuilder(modelBuilder);
        ScheduleDependency.ConfigureModelBuilder(modelBuilder);
        ScheduleIncomeObject.ConfigureModelBuilder(modelBuilder);
        ScheduleObject.ConfigureModelBuilder(modelBuilder);
        SubcontractClaim.ConfigureModelBuilder(modelBuilder);
        SubcontractClaimDetail.ConfigureModelBuilder(modelBuilder);
        Selpayment.ConfigureModelBuilder(modelBuilder);
        SignatureBlock.ConfigureModelBuilder(modelBuilder);
        SiteVisit.ConfigureModelBuilder(modelBuilder);
        SmallJob.ConfigureModelBuilder(modelBuilder);
        Stage.ConfigureModelBuilder(modelBuilder);
        SysControl.ConfigureModelBuilder(modelBuilder);
        Template.ConfigureModelBuilder(modelBuilder);
        Timezone.ConfigureModelBuilder(modelBuilder);
        Tranlog.ConfigureModelBuilder(modelBuilder);
        Trialb.ConfigureModelBuilder(modelBuilder);
        Uniclass.ConfigureModelBuilder(modelBuilder);
        UniclassTsf.ConfigureModelBuilder(modelBuilder);
        Unit.ConfigureModelBuilder(modelBuilder);
        Unspsc.ConfigureModelBuilder(modelBuilder);
        UnspscClass.ConfigureModelBuilder(modelBuilder);
        UnspscFamily.ConfigureModelBuilder(modelBuilder);
        UnspscSegment.ConfigureModelBuilder(modelBuilder);
        UpdateStatus.ConfigureModelBuilder(modelBuilder);
        UserAllocation.ConfigureModelBuilder(modelBuilder);
        UserAusScoa.ConfigureModelBuilder(modelBuilder);
        UserCalendar.ConfigureModelBuilder(modelBuilder);
        UserCode.ConfigureModelBuilder(modelBuilder);
        UserCountry.ConfigureModelBuilder(modelBuilder);
        UserDocumentLink.ConfigureModelBuilder(modelBuilder);
        UserElementMaster.ConfigureModelBuilder(modelBuilder);
        UserNote.ConfigureModelBuilder(modelBuilder);
        UserNoteTemplate.ConfigureModelBuilder(modelBuilder);
        UserPaySequence.ConfigureModelBuilder(modelBuilder);
        UserQuestion.ConfigureModelBuilder(modelBuilder);
        UserRpcTemplate.ConfigureModelBuilder(modelBuilder);
        UserStage.ConfigureModelBuilder(modelBuilder);
        UserTemplate.ConfigureModelBuilder(modelBuilder);
        UserUniclass.ConfigureModelBuilder(modelBuilder);
        UserUniclassTsf.ConfigureModelBuilder(modelBuilder);
        UserUnit.ConfigureModelBuilder(modelBuilder);
        Xid.ConfigureModelBuilder(modelBuilder);
        XidCert.ConfigureModelBuilder(modelBuilder);
        // After this last call returns, EF Core applies its remaining conventions and validates
        // the finished model. A mistake in any configuration method therefore shows up at the
        // first query, SaveChanges or Model access on a context, not when the context is
        // constructed.
        Zonetab.ConfigureModelBuilder(modelBuilder);
    }
}

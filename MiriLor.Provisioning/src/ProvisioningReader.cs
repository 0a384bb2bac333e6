/*
 * Reports how far each database on this host has got through provisioning by reading the host as
 * it is now. It checks pg_lsclusters, the data directory and the pg_hba.conf entry, the tier's
 * schema file against the tables in schema pub, migration files against the ledger, seed manifest
 * tables against whether they hold rows, and the site contract list. GetContractStatusAsync
 * collects a contract's database names and calls GetDatabaseStatusAsync for each, then for
 * login_db and the common database. GetDatabaseStatusAsync builds an ordered StepStatus list and
 * folds each step's counts through Of. Every call reads pg_lsclusters again.
 */
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Options;
using MiriLor.DatabaseORM;
using MiriLor.DatabaseORM.Utilities;
using MiriLor.Provisioning.Contracts;
using Npgsql;

namespace MiriLor.Provisioning;

/// <summary>
/// Reads what the host has for each database, step by step: its cluster (pg_lsclusters), the directories and access entry
/// update_db_dirs.bash makes, the tables of its tier, the migration ledger, the seed manifest's tables and the site contract
/// list. Reads only: every answer comes from the host as it is now.
/// </summary>
public sealed partial class ProvisioningReader : IProvisioningReader
{
    /// <summary>The schema build-schema.sh is told to build, and the ledger table zendaza-db-migrate keeps there.</summary>
    private const string Schema = "pub";
    /// <summary>
    /// The version query uses this name unquoted, so it has to stay a plain lower-case identifier
    /// to equal the table_name that information_schema reports.
    /// </summary>
    private const string Ledger = "zendaza_migrations";

    private readonly ProvisioningOptions _options;
    private readonly ProcessRunner _runner = new(TimeSpan.FromMinutes(1));

    /// <summary>
    /// Falls back to a default ProvisioningOptions, so the version, roots, user and timeout all
    /// take their defaults.
    /// </summary>
    public ProvisioningReader() : this(new ProvisioningOptions()) { }

    public ProvisioningReader(ProvisioningOptions options) => _options = options;

    /// <summary>
    /// Accepts exactly login_db, "cdb" plus five digits, or five digits plus one upper-case letter:
    /// 10014A and cdb10014 pass, but 10014a and cdb1001 fail.
    /// </summary>
    [GeneratedRegex(@"^(login_db|cdb\d{5}|\d{5}[A-Z])$")]
    private static partial Regex DatabaseName();

    /// <summary>
    /// Group 1 holds the digits of a cdb cluster and group 2 those of a lettered one: cdb10014pgsql
    /// gives "10014" in group 1, and 10014Bpgsql gives "10014" in group 2. login_dbpgsql does not
    /// match.
    /// </summary>
    [GeneratedRegex(@"^(?:cdb(\d{5})|(\d{5})[A-Z])pgsql$")]
    private static partial Regex ContractCluster();

    /// <summary>
    /// Takes the word after "create table" or "create table if not exists", in any case; \w+ stops
    /// at a dot or a quote, so only an unqualified, unquoted name is captured whole.
    /// </summary>
    [GeneratedRegex(@"create\s+table\s+(?:if\s+not\s+exists\s+)?(\w+)", RegexOptions.IgnoreCase)]
    private static partial Regex CreateTable();

    /// <summary>
    /// One row of pg_lsclusters; Online is true when the status column begins with "online".
    /// </summary>
    private sealed record Cluster(string Version, string Name, int Port, bool Online);

    /// <summary>Contract numbers with a common or contract database cluster on this host, ascending.</summary>
    public async Task<IReadOnlyList<string>> ListContractsAsync(CancellationToken cancellationToken = default)
        => (await ReadClustersAsync(cancellationToken))
            .Where(c => c.Version == _options.PostgresVersion)
            .Select(c => ContractCluster().Match(c.Name))
            .Where(m => m.Success)
            .Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value)
            .Distinct()
            .Order(StringComparer.Ordinal)
            .ToList();

    /// <summary>The contract's login and common databases, and every contract database with a cluster or a listing.</summary>
    public async Task<ContractStatus> GetContractStatusAsync(string contractNumber, CancellationToken cancellationToken = default)
    {
        // Exactly five digits. The prefix test below relies on this, because a shorter number
        // would match other contracts' databases.
        if (!Regex.IsMatch(contractNumber, @"^\d{5}$"))
            throw new ArgumentException($"\"{contractNumber}\" is not a contract number: five digits, e.g. 10014.", nameof(contractNumber));

        // Names come from clusters of the configured version called <db>pgsql, with the suffix cut
        // off, and from the site contract list. Keeping only six-character names that start with
        // the contract number drops cdb and login_db, which have eight characters. For 10014, the
        // clusters 10014Apgsql and cdb10014pgsql plus a listed 10014B give [10014A, 10014B].
        // Distinct merges a database that is both clustered and listed.
        var names = (await ReadClustersAsync(cancellationToken))
            .Where(c => c.Version == _options.PostgresVersion && c.Name.EndsWith("pgsql", StringComparison.Ordinal))
            .Select(c => c.Name[..^"pgsql".Length])
            .Concat(DatabaseInformation.GetContractDatabases().Select(d => d.Database))
            .Where(n => n.Length == 6 && n.StartsWith(contractNumber, StringComparison.Ordinal) && DatabaseName().IsMatch(n))
            .Distinct()
            .Order(StringComparer.Ordinal)
            .ToList();

        // Members are read one after another, and each one runs pg_lsclusters and opens its own
        // connection.
        var members = new List<DatabaseStatus>();
        foreach (var name in names)
            members.Add(await GetDatabaseStatusAsync(name, cancellationToken));

        // CompletedTo is null when there are no members or any member has none, and otherwise it
        // is the Min of the members' values. The login and common summaries are read even when
        // names is empty.
        return new ContractStatus
        {
            ContractNumber = contractNumber,
            Databases = names,
            Members = members,
            EverProvisioned = members.Any(m => m.EverProvisioned),
            ConvergedCount = members.Count(m => m.IsComplete),
            CompletedTo = members.Count == 0 || members.Any(m => m.CompletedTo is null) ? null : members.Min(m => m.CompletedTo),
            LoginDatabase = Summary(await GetDatabaseStatusAsync("login_db", cancellationToken)),
            CommonDatabase = Summary(await GetDatabaseStatusAsync("cdb" + contractNumber, cancellationToken))
        };
    }

    /// <summary>One database, every step that applies to it in execution order.</summary>
    /// <exception cref="ArgumentException">The name is not login_db, cdb&lt;contract&gt; or &lt;contract&gt;&lt;letter&gt;.</exception>
    public async Task<DatabaseStatus> GetDatabaseStatusAsync(string database, CancellationToken cancellationToken = default)
    {
        // A null name is matched as the empty string, so it throws ArgumentException here rather
        // than failing later.
        if (!DatabaseName().IsMatch(database ?? string.Empty))
            throw new ArgumentException($"\"{database}\" is not a database name: login_db, cdb<contract> or <contract><letter>, e.g. 10014A.", nameof(database));

        // The tier chooses the schema file, the migration folder and the manifest entries below,
        // and only "contract" gets a Registration step.
        var tier = ConvergeEngine.TierOf(database!);
        var clusterName = database + "pgsql";
        var clusters = await ReadClustersAsync(cancellationToken);
        // Only a cluster of the configured version, named exactly <database>pgsql, counts.
        var cluster = clusters.FirstOrDefault(c => c.Version == _options.PostgresVersion && c.Name == clusterName);
        // For a missing cluster, the port is the one a new cluster would get; it appears only in
        // the detail text and the result.
        var port = cluster?.Port ?? NextFreePort(clusters);
        var steps = new List<StepStatus>();

        // A leftover data directory with no cluster makes the step Incomplete rather than Missing.
        var dataDirectory = Path.Combine("/usr/local/mulipg", _options.PostgresVersion, clusterName);
        // The arms are tried in order: online, then any cluster that is down, then the directory
        // test. Cluster is always the first step in the list.
        steps.Add(cluster switch
        {
            { Online: true } => new(ProvisioningStep.Cluster, StepState.Complete, $"{clusterName} online on port {port}"),
            not null => new(ProvisioningStep.Cluster, StepState.Incomplete, $"{clusterName} is down"),
            null when Directory.Exists(dataDirectory) => new(ProvisioningStep.Cluster, StepState.Incomplete, $"{dataDirectory} exists but no cluster uses it"),
            null => new(ProvisioningStep.Cluster, StepState.Missing, $"no cluster {clusterName}; it would get port {port}")
        });

        // update_db_dirs.bash makes the directory under the data root and the "dbadmin" entry in the cluster's pg_hba.conf.
        var directory = Path.Combine(_options.DataRoot, database!);
        var hba = Path.Combine("/etc/postgresql", _options.PostgresVersion, clusterName, "pg_hba.conf");
        var hasDirectory = Directory.Exists(directory);
        // Null means unknown, because the file could not be read; a file that does not exist gives
        // false, not null.
        bool? hasEntry = null;
        try
        {
            hasEntry = File.Exists(hba) && File.ReadLines(hba).Select(l => l.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries))
                .Any(f => f.Length >= 5 && f[0] == "host" && f[2] == _options.Username && f[^1] == "trust");
        }
        catch (UnauthorizedAccessException)
        {
            // pg_hba.conf is for postgres and root only; an ordinary user judges the entry by the connection below.
        }

        // Without the file the list is empty, and the Schema step can then never be Complete.
        var schemaFile = Path.Combine(_options.DatabaseRoot, "schema", tier + ".sql");
        var expectedTables = File.Exists(schemaFile)
            ? CreateTable().Matches(File.ReadAllText(schemaFile)).Select(m => m.Groups[1].Value).ToList()
            : [];
        // Migration names are file names without ".sql", and they are compared with ledger
        // versions by exact string.
        var migrationDirectory = Path.Combine(_options.DatabaseRoot, "migrations", tier);
        var migrations = Directory.Exists(migrationDirectory)
            ? Directory.GetFiles(migrationDirectory, "*.sql").Select(f => Path.GetFileNameWithoutExtension(f)).ToList()
            : [];
        var manifest = SeedManifest.Read(_options.SeedRoot).Where(e => e.Tier == tier).ToList();

        // These sets stay empty when there is no connection, so every count below reads zero.
        var tables = new HashSet<string>();
        var applied = new HashSet<string>();
        var filled = new HashSet<string>();
        // Null lets the connection go ahead. Otherwise the value is the reason that each later
        // step shows as its detail.
        var unreachable = cluster is { Online: true } ? null : "the cluster is not running";
        if (unreachable is null)
        {
            try
            {
                // Pooling is off, so every status read opens and closes its own connection and
                // leaves no idle pooled one; Timeout is in seconds.
                var builder = new NpgsqlConnectionStringBuilder(ConnectionString(database!))
                {
                    Timeout = _options.ConnectTimeoutSeconds,
                    Pooling = false
                };
                await using var connection = new NpgsqlConnection(builder.ConnectionString);
                await connection.OpenAsync(cancellationToken);

                // The schema name is bound as $1. This replaces the empty set with the real table
                // list.
                tables = await ReadSetAsync(connection,
                    "SELECT table_name FROM information_schema.tables WHERE table_schema = $1", Schema, cancellationToken);
                // The ledger is read only if it exists, so a database without one is not an error.
                if (tables.Contains(Ledger))
                    applied = await ReadSetAsync(connection, $"SELECT version FROM {Schema}.{Ledger}", null, cancellationToken);
                // Only manifest tables present in pub are probed, so a missing table is never
                // counted as filled.
                foreach (var table in manifest.Select(e => e.Table).Distinct().Where(tables.Contains))
                {
                    // The name is quoted with any inner quotes doubled, so it is always read as
                    // one identifier; EXISTS turns true at the first row.
                    await using var command = new NpgsqlCommand(
                        $"SELECT EXISTS (SELECT FROM {Schema}.\"{table.Replace("\"", "\"\"")}\")", connection);
                    if ((bool)(await command.ExecuteScalarAsync(cancellationToken))!)
                        filled.Add(table);
                }
            }
            catch (NpgsqlException exception)
            {
                // Any Npgsql failure, whether at connect or in a query, becomes the reason. Sets
                // already read before the failure keep their contents.
                unreachable = exception.Message;
            }
        }

        // When pg_hba.conf could not be read, a successful connection stands in for the entry.
        hasEntry ??= unreachable is null;
        // Directories goes in at index 1, after Cluster, because its state waits on the connection
        // result. Complete needs both the directory and the entry; either one alone gives
        // Incomplete.
        steps.Insert(1, new(ProvisioningStep.Directories, Of(hasDirectory && hasEntry.Value, hasDirectory || hasEntry.Value),
            $"{directory} {(hasDirectory ? "present" : "missing")}; dbadmin entry for {_options.Username} {(hasEntry.Value ? "present" : "missing")}"));

        // Complete needs every expected table and at least one, so an empty expected list gives
        // Missing; 7 of 9 tables gives Incomplete.
        var presentTables = expectedTables.Count(tables.Contains);
        steps.Add(new(ProvisioningStep.Schema,
            unreachable is null ? Of(presentTables == expectedTables.Count && presentTables > 0, presentTables > 0) : StepState.Missing,
            unreachable ?? $"{presentTables} of {expectedTables.Count} {tier} tables in schema {Schema}"));

        // Ledger versions with no matching file are not counted. With a ledger but no migration
        // files, 0 of 0 reads Complete.
        var appliedMigrations = migrations.Count(applied.Contains);
        steps.Add(new(ProvisioningStep.Migrations,
            tables.Contains(Ledger) ? Of(appliedMigrations == migrations.Count, appliedMigrations > 0) : StepState.Missing,
            unreachable ?? (tables.Contains(Ledger) ? $"{appliedMigrations} of {migrations.Count} migrations applied" : "no migration ledger")));

        var revision = SeedManifest.ReadRevision(_options.SeedRoot);
        // Manifest entries split into Seed (not IsProvisioning) and Provisioning. An entry counts
        // as loaded when its table has any row, and a part with no entries reads 0 of 0, which is
        // Complete when the database is reachable.
        foreach (var (step, entries) in new[]
                 {
                     (ProvisioningStep.Seed, manifest.Where(e => !e.IsProvisioning).ToList()),
                     (ProvisioningStep.Provisioning, manifest.Where(e => e.IsProvisioning).ToList())
                 })
        {
            var loaded = entries.Count(e => filled.Contains(e.Table));
            steps.Add(new(step,
                unreachable is null ? Of(loaded == entries.Count, loaded > 0) : StepState.Missing,
                unreachable ?? (entries.Count == 0
                    ? $"nothing in the seed manifest for tier {tier}"
                    : $"{loaded} of {entries.Count} seed files' tables filled" + (revision is null ? "" : $" (seed revision {revision})"))));
        }

        string? displayName = null;
        if (tier == "contract")
        {
            // The listing is found by exact database name, and its Name becomes the display name.
            var listed = DatabaseInformation.GetContractDatabases().FirstOrDefault(d => d.Database == database);
            displayName = listed?.Name;
            steps.Add(new(ProvisioningStep.Registration, listed is null ? StepState.Missing : StepState.Complete,
                listed is null ? "not in the site contract list" : $"listed as \"{listed.Name}\""));
        }

        // A step that is absent from the list, such as Registration outside the contract tier,
        // reads as false.
        bool Done(ProvisioningStep step) => steps.Any(s => s.Step == step && s.State == StepState.Complete);
        // DirectoryCount is the directory itself plus every subdirectory below it. MigrationCount
        // counts all ledger rows, including those with no file. CompletedTo is the last step in
        // the unbroken run of Complete steps from the start: Cluster and Directories Complete with
        // Schema Incomplete gives Directories, and an incomplete Cluster gives null.
        return new DatabaseStatus
        {
            Database = database!,
            Port = port,
            DisplayName = displayName,
            Steps = steps,
            Exists = unreachable is null,
            AreDirectoriesComplete = Done(ProvisioningStep.Directories),
            DirectoryCount = hasDirectory ? Directory.GetDirectories(directory, "*", SearchOption.AllDirectories).Length + 1 : 0,
            IsSchemaComplete = Done(ProvisioningStep.Schema),
            IsMigrationsComplete = Done(ProvisioningStep.Migrations),
            MigrationCount = unreachable is null ? applied.Count : null,
            IsMigrationCountExact = unreachable is null,
            IsSeedApplied = Done(ProvisioningStep.Seed),
            EverProvisioned = Done(ProvisioningStep.Provisioning),
            CompletedTo = steps.TakeWhile(s => s.State == StepState.Complete).Select(s => (ProvisioningStep?)s.Step).LastOrDefault()
        };
    }

    /// <summary>All found complete, some found, or none.</summary>
    private static StepState Of(bool all, bool any) => all ? StepState.Complete : any ? StepState.Incomplete : StepState.Missing;

    /// <summary>How the contract header shows a database: its first outstanding step, or "complete" and its port.</summary>
    private static StepStatus Summary(DatabaseStatus status)
        => status.Steps.FirstOrDefault(s => s.State != StepState.Complete)
           ?? new StepStatus(status.Steps[^1].Step, StepState.Complete, $"complete on port {status.Port}");

    /// <summary>The connection the programs use (008), as user zendaza on localhost with the cluster's own port.</summary>
    private string ConnectionString(string database)
        => new ZendazaDbContextFactory(Options.Create(new ZendazaDatabaseOptions
        {
            Host = _options.Host,
            Username = _options.Username,
            PostgresVersion = _options.PostgresVersion,
            SearchPath = Schema
        })).ConnectionString(database);

    /// <summary>
    /// Returns the first column of each row as a string, with duplicates merged. A given parameter
    /// is added without a name, so it binds to $1.
    /// </summary>
    private static async Task<HashSet<string>> ReadSetAsync(NpgsqlConnection connection, string sql, string? parameter, CancellationToken ct)
    {
        await using var command = new NpgsqlCommand(sql, connection);
        if (parameter is not null)
            command.Parameters.AddWithValue(parameter);
        var values = new HashSet<string>();
        await using var reader = await command.ExecuteReaderAsync(ct);
        while (await reader.ReadAsync(ct))
            values.Add(reader.GetString(0));
        return values;
    }

    /// <summary>pg_lsclusters: version, name, port, status. No PostgreSQL on the host reads as no clusters.</summary>
    private async Task<IReadOnlyList<Cluster>> ReadClustersAsync(CancellationToken ct)
    {
        var result = await _runner.RunAsync("pg_lsclusters", ["--no-header"], ct);
        // Any failure, including pg_lsclusters not being installed, reads as no clusters, so every
        // cluster step shows Missing.
        if (!result.Succeeded)
            return [];
        // Rows with fewer than four fields or a port that is not a number are dropped; a status
        // such as "online,recovery" still counts as online.
        return result.Output.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
            .Select(line => line.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries))
            .Where(f => f.Length >= 4 && int.TryParse(f[2], out _))
            .Select(f => new Cluster(f[0], f[1], int.Parse(f[2]), f[3].StartsWith("online", StringComparison.Ordinal)))
            .ToList();
    }

    /// <summary>
    /// The port pg_createcluster would give a new cluster: the first from 5432 up that no cluster of any version has and
    /// nothing is listening on.
    /// </summary>
    private static int NextFreePort(IReadOnlyList<Cluster> clusters)
    {
        // A port claimed by any cluster of any version is skipped, even if that cluster is down.
        // For the rest, a bind on all interfaces tests whether something holds it. With clusters
        // on 5432 and 5433 and nothing else listening, the result is 5434.
        for (var port = 5432; ; port++)
        {
            if (clusters.Any(c => c.Port == port))
                continue;
            try
            {
                // The listener is stopped at once, because the port is only probed and not held.
                var listener = new TcpListener(IPAddress.Any, port);
                listener.Start();
                listener.Stop();
                return port;
            }
            catch (SocketException)
            {
            }
        }
    }
}

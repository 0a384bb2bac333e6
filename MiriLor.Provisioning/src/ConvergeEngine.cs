using System.Diagnostics;
using MiriLor.DatabaseORM.Utilities;
using MiriLor.Provisioning.Contracts;

namespace MiriLor.Provisioning;

/// <summary>
/// Works a database toward completion: reads what the host has, works out what is missing, and runs the tools that fill it in.
///
/// Because every one of those tools is safe to run twice, the whole job is simply "run things until the reader stops saying
/// anything is missing". No list of already-done work is kept anywhere.
/// </summary>
public sealed class ConvergeEngine
{
    private readonly ProvisioningOptions _options;
    private readonly ProvisioningReader _reader;
    private readonly ProcessRunner _runner;

    /// <summary>
    /// Upper bound on the passes, so that a run that keeps changing the picture without converging still ends.
    /// </summary>
    private const int MaxPasses = 4;

    /// <param name="runner">Injection point for tests; left to itself it runs the real tools.</param>
    public ConvergeEngine(ProvisioningOptions? options = null, ProcessRunner? runner = null)
    {
        _options = options ?? new ProvisioningOptions();
        _reader = new ProvisioningReader(_options);
        _runner = runner ?? new ProcessRunner();
    }

    /// <summary>Progress is reported line by line: the tools are not silent and a hang is otherwise invisible.</summary>
    public event Action<string>? Progress;

    /// <summary>
    /// Converges <paramref name="database"/>.
    ///
    /// With <paramref name="dryRun"/> set, nothing is run: the engine reports what it *would* do, against the present
    /// state, once.
    /// </summary>
    public async Task<ConvergeResult> ConvergeAsync(
        string database,
        string? displayName = null,
        bool dryRun = false,
        CancellationToken ct = default)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(database);

        var outcomes = new List<StepOutcome>();
        var status = await _reader.GetDatabaseStatusAsync(database, ct);

        // The loop ends on whichever comes first: a complete status, MaxPasses passes, a pass with
        // nothing outstanding, or a pass that made no progress. A status that is already complete
        // runs no pass at all.
        for (var pass = 1; pass <= MaxPasses && !status.IsComplete; pass++)
        {
            // Anything below Complete counts as outstanding, so the comparison relies on the enum
            // order of StepState. Sorting by the step value runs the tools in the enum's declared
            // order, cluster first, then directories and so on.
            var outstanding = status.Steps.Where(s => s.State < StepState.Complete)
                                          .Select(s => s.Step)
                                          .OrderBy(s => s)
                                          .ToList();
            if (outstanding.Count == 0)
            {
                break;
            }

            Report($"pass {pass}: {outstanding.Count} step(s) outstanding");

            var anyDone = false;
            foreach (var step in outstanding)
            {
                ct.ThrowIfCancellationRequested();

                // In a preview every outstanding step is reported as Skipped, so anyDone stays
                // false and nothing is run.
                var outcome = (dryRun
                    ? new StepOutcome { Step = step, After = StepState.Skipped, Message = $"would run: {DescribeAction(step, database)}" }
                    : await ExecuteAsync(step, database, displayName, status, ct))
                    with { Before = status.Steps.First(s => s.Step == step).State };

                outcomes.Add(outcome);
                if (outcome.After == StepState.Complete)
                {
                    anyDone = true;
                }

                if (outcome.After == StepState.Failed)
                {
                    // A failed step ends the run: the database is reported as having failed rather than pretending to have
                    // converged.
                    return new ConvergeResult
                    {
                        Database = database,
                        Succeeded = false,
                        Outcomes = outcomes,
                        FinalStatus = await _reader.GetDatabaseStatusAsync(database, ct),
                        Fault = new ProvisioningFault
                        {
                            Code = ProvisioningFaultCode.StepFailed,
                            Step = step,
                            Message = outcome.Message
                        }
                    };
                }
            }

            if (dryRun)
            {
                // A preview is one look: do not spin pretending to converge.
                break;
            }

            var refreshed = await _reader.GetDatabaseStatusAsync(database, ct);

            // A pass that completed nothing, or left the picture exactly as it was, cannot make further progress: stop there.
            if (!anyDone || SameShape(status, refreshed))
            {
                status = refreshed;
                break;
            }

            status = refreshed;
        }

        if (dryRun)
        {
            return new ConvergeResult { Database = database, Succeeded = true, Outcomes = outcomes, FinalStatus = status };
        }

        // The result is read again rather than taken from status, because the loop may have ended
        // on MaxPasses without a refresh that reflects the last pass.
        var final = await _reader.GetDatabaseStatusAsync(database, ct);
        return new ConvergeResult
        {
            Database = database,
            Succeeded = final.IsComplete,
            Outcomes = outcomes,
            FinalStatus = final
        };
    }

    private async Task<StepOutcome> ExecuteAsync(
        ProvisioningStep step,
        string database,
        string? displayName,
        DatabaseStatus status,
        CancellationToken ct)
    {
        var started = Stopwatch.StartNew();
        Report($"  {step}...");

        switch (step)
        {
            case ProvisioningStep.Cluster:
                // Cluster is the only step that is not a plain tool run. It needs the port the
                // reader reported, which is also passed to the schema and migration tools.
                return await CreateClusterAsync(step, database, status.Port, started, ct);

            case ProvisioningStep.Directories:
                return await RunToolAsync(step, started, _options.DirectoryTool, [database], ct);

            case ProvisioningStep.Schema:
                return await RunToolAsync(step, started,
                    Path.Combine(_options.DatabaseRoot, "build-schema.sh"),
                    [TierOf(database), database, status.Port.ToString(), "pub"], ct);

            case ProvisioningStep.Migrations:
                return await RunToolAsync(step, started, "/usr/local/zendaza/bin/zendaza-db-migrate",
                    [database, status.Port.ToString()], ct);

            case ProvisioningStep.Provisioning:
            case ProvisioningStep.Seed:
                // Both data steps run the same seed tool, so a pass with both outstanding runs it
                // twice; this relies on the tool being safe to repeat.
                return await RunToolAsync(step, started, "/usr/local/zendaza/bin/zendaza-db-seed", [database], ct);

            case ProvisioningStep.Registration:
                return Register(step, database, displayName, started);

            default:
                return Outcome(step, StepState.Skipped, started, "nothing to do");
        }
    }

    /// <summary>
    /// Creates the cluster from the prepared cluster configuration, never from scratch.
    /// </summary>
    private async Task<StepOutcome> CreateClusterAsync(
        ProvisioningStep step, string database, int port, Stopwatch started, CancellationToken ct)
    {
        // The cluster name is the database name with "pgsql" appended, e.g. "cdb12" becomes
        // "cdb12pgsql" under the configured Postgres version directory.
        var cluster = database + "pgsql";
        var target = Path.Combine("/usr/local/mulipg", _options.PostgresVersion, cluster);

        // An existing directory with the step still outstanding is treated as a fault and not
        // overwritten.
        if (Directory.Exists(target))
        {
            return Outcome(step, StepState.Failed, started,
                $"{target} already exists but nothing is listening on {port}. " +
                "A cluster that is present and down, or half-removed, needs looking at rather than recreating.");
        }

        if (!File.Exists(_options.ClusterConfPath))
        {
            return Outcome(step, StepState.Failed, started,
                $"{_options.ClusterConfPath} is missing; zendaza-utils supplies it and a cluster built without it will not start");
        }

        // --start brings the cluster up right away, so the following steps in the same pass can
        // reach it on the port.
        var result = await _runner.RunAsync("pg_createcluster",
        [
            "--createclusterconf=" + _options.ClusterConfPath,
            $"--port={port}",
            "--start",
            _options.PostgresVersion,
            cluster
        ], ct);

        Report("    " + result.LastLine);
        return result.Succeeded
            ? Outcome(step, StepState.Complete, started, $"created {cluster} on {port}")
            : Outcome(step, StepState.Failed, started, $"pg_createcluster exit {result.ExitCode}: {result.LastLine}");
    }

    private async Task<StepOutcome> RunToolAsync(
        ProvisioningStep step, Stopwatch started, string tool, string[] args, CancellationToken ct)
    {
        // A missing tool is reported as a failure with a readable message instead of a
        // process-start exception.
        if (!File.Exists(tool))
        {
            return Outcome(step, StepState.Failed, started, $"{tool} is not installed");
        }

        var result = await _runner.RunAsync(tool, args, ct);
        Report("    " + result.LastLine);
        return result.Succeeded
            ? Outcome(step, StepState.Complete, started, result.LastLine)
            : Outcome(step, StepState.Failed, started, $"exit {result.ExitCode}: {result.LastLine}");
    }

    /// <summary>
    /// Adds the database to the contract site list, appending to the end.
    /// </summary>
    private StepOutcome Register(ProvisioningStep step, string database, string? displayName, Stopwatch started)
    {
        // Skipped and not Failed: a missing name leaves the run going but the database unlisted.
        if (string.IsNullOrWhiteSpace(displayName))
        {
            return Outcome(step, StepState.Skipped, started, "not registered: no display name was supplied, and one cannot be invented");
        }

        try
        {
            // The append happens against a fresh read of the list, so entries added since are kept.
            var list = DatabaseInformation.GetContractDatabases().ToList();
            // The ordinal match makes the step repeatable. A second run finds the entry and
            // reports it Complete without writing.
            if (list.Any(d => string.Equals(d.Database, database, StringComparison.Ordinal)))
            {
                return Outcome(step, StepState.Complete, started, "already listed");
            }

            list.Add(new ContractDatabase { Database = database, Name = displayName });

            DatabaseInformation.SaveContractDatabases(list);
            return Outcome(step, StepState.Complete, started, $"listed as \"{displayName}\"");
        }
        catch (Exception exception) when (exception is IOException or ArgumentException or UnauthorizedAccessException)
        {
            return Outcome(step, StepState.Failed, started, exception.Message);
        }
    }

    // --- helpers ------------------------------------------------------------

    private static string DescribeAction(ProvisioningStep step, string database) => step switch
    {
        ProvisioningStep.Cluster => $"pg_createcluster for {database}",
        ProvisioningStep.Directories => $"update_db_dirs.bash {database}",
        ProvisioningStep.Schema => $"build-schema.sh for {database}",
        ProvisioningStep.Migrations => $"zendaza-db-migrate {database}",
        ProvisioningStep.Provisioning or ProvisioningStep.Seed => $"zendaza-db-seed {database}",
        ProvisioningStep.Registration => "add it to the site contract list",
        _ => "nothing"
    };

    /// <summary>
    /// True if the two snapshots agree on every step's state and detail. Used to notice that a pass changed nothing, so the
    /// loop stops rather than spinning again over work that cannot make progress.
    /// </summary>
    private static bool SameShape(DatabaseStatus a, DatabaseStatus b) =>
        a.Steps.Count == b.Steps.Count
        && a.Steps.Zip(b.Steps).All(p => p.First.Step == p.Second.Step
            && p.First.State == p.Second.State
            && p.First.Detail == p.Second.Detail);

    private static StepOutcome Outcome(ProvisioningStep step, StepState state, Stopwatch started, string? detail) => new()
    {
        Step = step,
        After = state,
        Message = detail ?? string.Empty,
        Duration = started.Elapsed
    };

    /// <summary>
    /// The tier is determined by the name and nothing else.
    /// </summary>
    internal static string TierOf(string database)
    {
        // Tier examples: "LOGIN_DB" gives "login", "cdb7" gives "common", and any other name gives
        // "contract".
        if (database.Equals("login_db", StringComparison.OrdinalIgnoreCase))
        {
            return "login";
        }

        return database.StartsWith("cdb", StringComparison.OrdinalIgnoreCase) ? "common" : "contract";
    }

    private void Report(string message) => Progress?.Invoke(message);
}

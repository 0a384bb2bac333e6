/*
 * Parses options and targets, reads provisioning status through a ProvisioningReader, and prints
 * it as text, as indented JSON, or not at all. With no targets it asks the reader for every
 * contract. Each target of exactly five characters is read as a contract, yielding its login and
 * common database states plus its member databases; any other target is read as a single database.
 * Contract headers are printed as each contract is read, and database blocks are printed after the
 * loop, so all headers come first. The exit code combines contract-level states with each
 * database's IsComplete.
 */
using MiriLor.Provisioning;
using MiriLor.Provisioning.Contracts;

namespace MiriLor.Provisioning.Cli;

/// <summary>
/// `zendaza-db-status` [<see cref="DatabaseRef"/>|<c>contract</c>] [--json].
/// No args: every contract on the host. A 5 digit number: that contract's
/// databases. A full reference: one database, step by step.
/// Exit 0 when everything reported is complete, 1 when something is not,
/// 2 when there was nothing to report. Reads only.
/// </summary>
static class Program
{
    const int ExitComplete = 0;
    const int ExitIncomplete = 1;
    const int ExitError = 2;

    static async Task<int> Main(string[] args)
    {
        bool json = false;
        bool quiet = false;
        var targets = new List<string>();

        // Arguments are scanned in order, so --help returns 0 at once, and an unknown option
        // returns 2 before later arguments are seen; anything not starting with '-' becomes a
        // target.
        foreach (string a in args)
        {
            switch (a)
            {
                case "--json": json = true; continue;
                case "--quiet" or "-q": quiet = true; continue;
                case "-h" or "--help":
                    Usage();
                    return ExitComplete;
                default:
                    if (a.StartsWith('-'))
                    {
                        Console.Error.WriteLine("unknown option: " + a);
                        Usage();
                        return ExitError;
                    }
                    targets.Add(a);
                    break;
            }
        }

        try
        {
            var reader = new ProvisioningReader();

            // Reached with a non-empty result only when no explicit targets were given; an empty
            // reader result falls through to the check below.
            if (targets.Count == 0) targets.AddRange(await reader.ListContractsAsync());
            if (targets.Count == 0)
            {
                Console.Error.WriteLine("no contracts found; is this a Zendaza container?");
                return ExitError;
            }

            var databases = new List<DatabaseStatus>();
            bool contractIncomplete = false;
            foreach (string t in targets)
            {
                // Only the length is checked, so any five-character target, digits or not, goes to
                // GetContractStatusAsync; "10014A" has six characters and is read as a single
                // database.
                if (t.Length == 5)
                {
                    ContractStatus c = await reader.GetContractStatusAsync(t);
                    if (!json && !quiet) WriteContractHeader(c);
                    // Any state other than Complete, Skipped included, marks the run incomplete
                    // even when every member database is complete.
                    if (c.LoginDatabase.State != StepState.Complete || c.CommonDatabase.State != StepState.Complete)
                        contractIncomplete = true;
                    databases.AddRange(c.Members);
                }
                else
                {
                    databases.Add(await reader.GetDatabaseStatusAsync(t));
                }
            }

            // json is tested first, so --json together with --quiet still writes JSON; contract
            // headers were already suppressed in either case.
            if (json)
                Console.WriteLine(System.Text.Json.JsonSerializer.Serialize(
                    databases, new System.Text.Json.JsonSerializerOptions { WriteIndented = true }));
            else if (!quiet)
                foreach (DatabaseStatus d in databases) WriteDatabase(d);

            // All returns true on an empty list, so a contract with no members whose login and
            // common databases are both Complete exits 0.
            return !contractIncomplete && databases.All(static d => d.IsComplete) ? ExitComplete : ExitIncomplete;
        }
        catch (ArgumentException e)
        {
            // Only ArgumentException becomes exit 2; other exceptions from the reader propagate
            // out of Main.
            Console.Error.WriteLine(e.Message);
            return ExitError;
        }
    }

    static void WriteContractHeader(ContractStatus contract)
    {
        Console.WriteLine($"contract {contract.ContractNumber}");
        Console.WriteLine($"  login_db  {Pad(contract.LoginDatabase.State)} {contract.LoginDatabase.Detail}");
        Console.WriteLine($"  common    {Pad(contract.CommonDatabase.State)} {contract.CommonDatabase.Detail}");
        // The note depends on Databases being empty; the database blocks themselves are printed
        // later by Main from Members.
        if (contract.Databases.Count == 0)
            Console.WriteLine("  (no contract databases present or registered)");
        Console.WriteLine();
    }

    static void WriteDatabase(DatabaseStatus d)
    {
        // The verdict comes from IsComplete alone, not from the step states listed beneath it.
        string verdict = d.IsComplete ? "complete" : "INCOMPLETE";
        Console.WriteLine($"{d.Database}  port {d.Port}  {verdict}" +
                          (d.DisplayName is null ? "" : $"  \"{d.DisplayName}\""));
        foreach (StepStatus s in d.Steps)
            Console.WriteLine($"  {s.Step,-13} {Pad(s.State)} {s.Detail}");
        Console.WriteLine();
    }

    /// <summary>Fixed-width so the detail column lines up.</summary>
    static string Pad(StepState state) => state switch
    {
        StepState.Complete => "ok      ",
        StepState.Skipped => "skipped ",
        StepState.Incomplete => "partial ",
        StepState.Missing => "MISSING ",
        StepState.Failed => "FAILED  ",
        _ => "?       ",
    };

    /// <summary>
    /// Help goes to standard output even after an unknown option, whose error line went to standard
    /// error.
    /// </summary>
    static void Usage() => Console.WriteLine(
        """
        zendaza-db-status - report what a contract database has and has not got

          zendaza-db-status                every contract on this host
          zendaza-db-status 10014          one contract, and its databases
          zendaza-db-status 10014A         one database, step by step

        Options:
          --json      machine-readable output
          --quiet     no output; use the exit code
          --help      this

        Exit codes:
          0  everything reported is complete
          1  something is incomplete
          2  nothing could be reported

        Reads only. Needs no privilege and changes nothing.
        """);
}

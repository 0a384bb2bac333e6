/*
 * Parses options and database names, then converges each named database in turn with its own
 * ConvergeEngine, printing progress and a report for each unless quiet. The exit code is the worst
 * outcome seen: 0 when every database succeeded, 1 when any finished incomplete, and 2 when the
 * arguments were unusable or the engine raised ArgumentException.
 */
using System.Linq;
using MiriLor.Provisioning.Contracts;

namespace MiriLor.Provisioning.ConvergeCli;

/// <summary>
/// Brings a database to a complete, working state, doing only what is missing.
///
/// Converging is about finishing what is half-built, not starting from nothing,
/// and deliberately does not create the PostgreSQL cluster.
/// </summary>
internal static class Program
{
    private static async Task<int> Main(string[] args)
    {
        var dryRun = false;
        var quiet = false;
        string? name = null;
        var databases = new List<string>();

        for (var i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--dry-run": case "-n":
                    dryRun = true;
                    break;

                case "-q": case "--quiet":
                    quiet = true;
                    break;

                case "--name":
                    // A trailing --name with no value after it is ignored, leaving name null
                    // rather than failing.
                    if (++i < args.Length)
                    {
                        name = args[i];
                    }
                    break;

                case "-h": case "--help":
                    Usage();
                    return 0;

                // Any unrecognised argument beginning with '-' stops the run with code 2 before
                // any database is touched. Every other argument is a database name, so options and
                // names may be mixed in any order.
                default:
                    if (args[i].StartsWith('-'))
                    {
                        Console.Error.WriteLine("unknown option: " + args[i]);
                        return 2;
                    }
                    databases.Add(args[i]);
                    break;
            }
        }

        if (databases.Count == 0)
        {
            Usage();
            return 2;
        }

        // This only warns and the run carries on. Dry runs skip the check.
        if (!dryRun && Environment.UserName != "root")
        {
            Console.Error.WriteLine(
                "warning: not running as root; the database tools will very likely fail");
        }

        var worst = 0;

        foreach (var database in databases)
        {
            var engine = new ConvergeEngine();

            if (!quiet)
            {
                // The handler is attached to this database's engine alone, so progress lines
                // belong to one database at a time.
                engine.Progress += m => Console.WriteLine(m);
            }

            try
            {
                var result = await engine.ConvergeAsync(database, name, dryRun);

                if (!quiet)
                {
                    Write(result, dryRun);
                }

                if (!result.Succeeded)
                {
                    // Math.Max keeps an earlier 2 from being lowered to 1 by a later incomplete
                    // database.
                    worst = Math.Max(worst, 1);
                }
            }
            catch (ArgumentException ex)
            {
                // Only ArgumentException is caught here; any other exception ends the whole run.
                // This message prints even with --quiet.
                Console.Error.WriteLine(ex.Message);
                worst = 2;
            }
        }

        return worst;
    }

    private static void Write(ConvergeResult result, bool dryRun)
    {
        Console.WriteLine();
        // In a dry run the header says "dry run" whatever Succeeded holds.
        Console.WriteLine(result.Database + ": "
            + (dryRun ? "dry run" : result.Succeeded ? "complete" : "INCOMPLETE"));

        foreach (var outcome in result.Outcomes)
        {
            // Step and state are left-aligned in 13- and 10-character columns so the messages line
            // up.
            Console.WriteLine($"  {outcome.Step,-13} {outcome.After,-10} {outcome.Message}");
        }

        if (result.Fault is { } fault)
        {
            Console.WriteLine($"  stopped at {fault.Step}: {fault.Message}");
        }

        // The outstanding list is taken from FinalStatus and shown only after a real run that
        // failed, listing the steps still Incomplete or Missing.
        if (!dryRun && !result.Succeeded)
        {
            Console.WriteLine();
            Console.WriteLine("  still outstanding:");

            foreach (var step in result.FinalStatus.Steps
                                       .Where(s => s.State is StepState.Incomplete or StepState.Missing))
            {
                Console.WriteLine($"    {step.Step,-13} {step.Detail}");
            }
        }
    }

    private static void Usage()
    {
        Console.WriteLine(
            """
            zendaza-db-converge - bring a contract database to a complete state

              zendaza-db-converge 10014D                    do whatever is missing
              zendaza-db-converge 10014D --name "Company"   and register it
              zendaza-db-converge 10014D --dry-run          say what would be done

            Options:
              --dry-run, -n   change nothing
              --name NAME     display name, if the database needs registering
              --quiet, -q     no output; use the exit code

            Exit codes:
              0  complete
              1  something is still outstanding
              2  the request could not be acted on

            Converges rather than creates: it does only what is missing, so it is safe
            against a database that is absent, half-built or already finished. It does
            NOT create PostgreSQL clusters - that remains the packaging layer's job.

            Needs root. Use zendaza-db-status to look without changing anything.
            """);
    }
}

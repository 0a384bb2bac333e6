/*
 * Runs the two provisioning programs in-process through their assembly entry points, capturing
 * their console output and exit codes. The tests also call the converge engine and the seed
 * manifest reader directly. All of this works against the real host, so the scratch database is
 * dropped in a finally block. The asserted exit codes are 0 on success, 1 for well-formed names
 * the host does not have, and 2 for malformed arguments.
 */
using System.Reflection;
using MiriLor.Provisioning;
using MiriLor.Provisioning.Contracts;

namespace BackEnd.Tests.Provisioning;

/// <summary>The two programs run through their own entry points against the host, and the rules they rest on.</summary>
[Collection("host")]
public class ProvisioningTests
{
    /// <summary>A contract database no other test relies on; made and dropped here.</summary>
    private const string Scratch = "10014E";

    /// <summary>
    /// Console writers are process-wide, so both stdout and stderr go to one writer and are put
    /// back in finally even if the program throws; Task.Run moves the blocking entry-point call
    /// onto the thread pool, so the test awaits it instead of blocking.
    /// </summary>
    private static async Task<(int Exit, string Output)> RunAsync(string assembly, params string[] args)
    {
        var output = new StringWriter();
        var (stdout, stderr) = (Console.Out, Console.Error);
        Console.SetOut(output);
        Console.SetError(output);
        try
        {
            // The entry point of an async Main is the generated one that waits and returns the exit code.
            var main = Assembly.Load(assembly).EntryPoint!;
            // The args array is passed as the single string[] parameter, and the boxed int that
            // comes back is the exit code.
            return (await Task.Run(() => (int)main.Invoke(null, [args])!), output.ToString());
        }
        finally
        {
            Console.SetOut(stdout);
            Console.SetError(stderr);
        }
    }

    [Fact]
    public async Task ConvergeBuildsAMissingDatabaseOnceAndADryRunChangesNothing()
    {
        try
        {
            // A dry run only prints the commands it would run; the first step still reading
            // Missing afterwards shows that nothing was executed.
            var (exit, output) = await RunAsync("zendaza-db-converge", Scratch, "--dry-run");
            Assert.Equal(0, exit);
            Assert.Contains("would run: pg_createcluster", output);
            Assert.Equal(StepState.Missing, (await new ProvisioningReader().GetDatabaseStatusAsync(Scratch)).Steps[0].State);

            (exit, output) = await RunAsync("zendaza-db-converge", Scratch, "--name", "Company E");
            Assert.Equal(0, exit);
            Assert.Contains($"{Scratch}: complete", output);
            var status = await new ProvisioningReader().GetDatabaseStatusAsync(Scratch);
            Assert.True(status.IsComplete);
            Assert.Equal("Company E", status.DisplayName);

            (exit, output) = await RunAsync("zendaza-db-converge", Scratch);
            Assert.Equal(0, exit);
            // A third run on a database that is already complete should find nothing to do, so no
            // pass is reported.
            Assert.DoesNotContain("pass 1", output);

            // An unknown option ends with exit code 2.
            Assert.Equal(2, (await RunAsync("zendaza-db-converge", Scratch, "--bogus")).Exit);
        }
        finally
        {
            await HostFixture.DropAsync(Scratch);
        }
    }

    [Fact]
    public async Task StatusReportsTheContractAndExitsByWhatItFound()
    {
        // Status for the whole contract lists the login database and each contract database with
        // its port and display name.
        var (exit, output) = await RunAsync("zendaza-db-status", HostFixture.Contract);
        Assert.Equal(0, exit);
        Assert.Contains("login_db  ok", output);
        Assert.Contains("10014A  port", output);
        Assert.Contains("\"Company B\"", output);

        (exit, output) = await RunAsync("zendaza-db-status", "10014A", "--json");
        Assert.Equal(0, exit);
        Assert.Contains("\"DisplayName\": \"Company A\"", output);

        // 10014Z and 10015 are well-formed but absent, so they return 1; 1001 is too short and
        // --bogus is unknown, so they return 2.
        Assert.Equal(1, (await RunAsync("zendaza-db-status", "10014Z")).Exit);
        Assert.Equal(1, (await RunAsync("zendaza-db-status", "10015")).Exit);
        Assert.Equal(2, (await RunAsync("zendaza-db-status", "1001")).Exit);
        Assert.Equal(2, (await RunAsync("zendaza-db-status", "--bogus")).Exit);
    }

    [Fact]
    public async Task StatusReportsTheSameToAnOrdinaryUser()
    {
        // The built program runs as nobody from a copy nobody can reach; pg_hba.conf is for postgres and root only.
        var copy = Directory.CreateTempSubdirectory("zendaza-db-status-");
        try
        {
            // The DLLs and the program's own files are copied so that the copy can run on its own.
            foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll").Concat(Directory.GetFiles(AppContext.BaseDirectory, "zendaza-db-status*")))
                File.Copy(file, Path.Combine(copy.FullName, Path.GetFileName(file)), overwrite: true);
            // CreateTempSubdirectory makes a directory that only its owner can open; adding
            // other-read and other-execute lets nobody enter it and run the program inside.
            copy.UnixFileMode |= UnixFileMode.OtherRead | UnixFileMode.OtherExecute;

            // Switching to nobody through su requires the suite to run as root, and -s /bin/sh
            // supplies the shell that runs the command.
            var run = await new ProcessRunner().RunAsync("su", ["nobody", "-s", "/bin/sh", "-c", Path.Combine(copy.FullName, "zendaza-db-status") + " 10014A"]);

            var (exit, output) = await RunAsync("zendaza-db-status", "10014A");
            // The unprivileged run must match the in-process run in both exit code and trimmed
            // output.
            Assert.Equal((exit, output.Trim()), (run.ExitCode, run.Output.Trim()));
        }
        finally
        {
            copy.Delete(true);
        }
    }

    [Fact]
    public async Task EngineStopsAtTheFirstFailedStep()
    {
        // 10014A's directories are looked for under an empty root and its schema is told to have a table it lacks, so two
        // steps are outstanding; the directory tool is missing, so the first fails and the schema step never runs.
        var root = Directory.CreateTempSubdirectory().FullName;
        try
        {
            Directory.CreateDirectory(Path.Combine(root, "schema"));
            File.WriteAllText(Path.Combine(root, "schema", "contract.sql"), "CREATE TABLE rpcaccess (); CREATE TABLE not_built ();");
            var options = new ProvisioningOptions
            {
                DataRoot = root,
                DatabaseRoot = root,
                DirectoryTool = Path.Combine(root, "update_db_dirs.bash")
            };

            var result = await new ConvergeEngine(options).ConvergeAsync("10014A");

            Assert.False(result.Succeeded);
            Assert.Equal(ProvisioningFaultCode.StepFailed, result.Fault!.Code);
            Assert.Equal(ProvisioningStep.Directories, result.Fault.Step);
            // Exactly one outcome is recorded, which shows the engine stopped after the failed
            // directory step.
            var outcome = Assert.Single(result.Outcomes);
            Assert.Equal((StepState.Incomplete, StepState.Failed), (outcome.Before, outcome.After));
            Assert.Equal(StepState.Incomplete, result.FinalStatus.Steps.Single(s => s.Step == ProvisioningStep.Schema).State);
        }
        finally
        {
            Directory.Delete(root, true);
        }
    }

    [Fact]
    public void SeedManifestReadsRowsAndTheRevision()
    {
        var root = Directory.CreateTempSubdirectory().FullName;
        try
        {
            // The comment line, the blank line and the three-field row are expected to be skipped;
            // the last row's padded eighth field comes back trimmed as Requires, and a row without
            // that field gets an empty string.
            File.WriteAllLines(Path.Combine(root, "manifest.tsv"),
            [
                "# file\ttier\ttable\tkey\tmode",
                "",
                "too\tshort\trow",
                "a.csv\tlogin\tgroup_table\tgid\treplace",
                "b.csv\tlogin\tshadow_table\tusername\tCreate-Only\tcsv\tusers\t passwd_table "
            ]);
            // A minimal .git directory: HEAD names refs/heads/main, which exists only in
            // packed-refs, so the revision has to be resolved there while the comment line, the
            // other branch and the ^ line are passed over.
            Directory.CreateDirectory(Path.Combine(root, ".git"));
            File.WriteAllText(Path.Combine(root, ".git", "HEAD"), "ref: refs/heads/main\n");
            File.WriteAllText(Path.Combine(root, ".git", "packed-refs"),
                "# pack-refs\n0123456789abcdef refs/heads/other\nfedcba9876543210 refs/heads/main\n^1111111111 \n");

            var entries = SeedManifest.Read(root);

            Assert.Equal(["group_table", "shadow_table"], entries.Select(e => e.Table));
            Assert.Equal([false, true], entries.Select(e => e.IsProvisioning));
            Assert.Equal(["", "passwd_table"], entries.Select(e => e.Requires));
            // The expected revision is the first seven characters of main's packed hash,
            // fedcba9876543210 giving fedcba9.
            Assert.Equal("fedcba9", SeedManifest.ReadRevision(root));
            // A directory with no manifest yields an empty list rather than an error.
            Assert.Empty(SeedManifest.Read(Path.Combine(root, "none")));
        }
        finally
        {
            Directory.Delete(root, true);
        }
    }
}

using System.Diagnostics;
using MiriLor.DatabaseORM.Utilities;
using MiriLor.Provisioning;

namespace BackEnd.Tests;

/// <summary>
/// Every test that touches PostgreSQL or the host paths joins this collection: its tests run one at a time, after the
/// standard databases of contract 10014 have been converged with the installed stubs (stubs/install.sh, as root).
/// </summary>
[CollectionDefinition("host", DisableParallelization = true)]
public sealed class HostCollection : ICollectionFixture<HostFixture>;

public sealed class HostFixture : IAsyncLifetime
{
    public const string Contract = "10014";

    public static readonly (string Database, string? Name)[] Databases =
        [("login_db", null), ("cdb10014", null), ("10014A", "Company A"), ("10014B", "Company B")];

    public async Task InitializeAsync()
    {
        foreach (var (database, name) in Databases)
        {
            // A cluster left down (after a restart) is started; the engine would rightly refuse to rebuild it.
            await new ProcessRunner().RunAsync("pg_ctlcluster", [new ProvisioningOptions().PostgresVersion, database + "pgsql", "start"]);
            var result = await new ConvergeEngine().ConvergeAsync(database, name);
            if (!result.Succeeded)
                throw new InvalidOperationException($"{database} did not converge: "
                    + string.Join("; ", result.FinalStatus.Steps.Select(s => $"{s.Step} {s.State} {s.Detail}")));
        }
    }

    public Task DisposeAsync() => Task.CompletedTask;

    /// <summary>Leaves the host as before a test made <paramref name="database"/>: no cluster, no directories, no list entry.</summary>
    public static async Task DropAsync(string database)
    {
        await new ProcessRunner().RunAsync("pg_dropcluster", ["--stop", new ProvisioningOptions().PostgresVersion, database + "pgsql"]);
        if (Directory.Exists(Path.Combine(new ProvisioningOptions().DataRoot, database)))
            Directory.Delete(Path.Combine(new ProvisioningOptions().DataRoot, database), true);
        DatabaseInformation.SaveContractDatabases(DatabaseInformation.GetContractDatabases().Where(d => d.Database != database));
    }

    /// <summary>The built zendaza-provisiond serving <paramref name="socket"/> for group root, once the socket is there.</summary>
    public static async Task<Process> StartDaemonAsync(string socket)
    {
        var daemon = Process.Start(Path.Combine(AppContext.BaseDirectory, "zendaza-provisiond"), ["--socket", socket, "--group", "root"]);
        while (!File.Exists(socket))
            await Task.Delay(100);
        return daemon;
    }
}

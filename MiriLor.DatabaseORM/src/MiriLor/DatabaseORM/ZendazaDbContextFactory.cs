using Microsoft.Extensions.Options;
using Npgsql;

namespace MiriLor.DatabaseORM;

/// <summary>
/// Opens the login, common and contract databases. Callers dispose the contexts it returns.
/// </summary>
public class ZendazaDbContextFactory(IOptions<ZendazaDatabaseOptions> options)
{
    private readonly ZendazaDatabaseOptions _options = options.Value;

    /// <summary>
    /// The contract database the session works in, e.g. "10014A"; a single letter is taken as
    /// belonging to the given contract.
    /// </summary>
    public ContractDbContext CreateContractDbContext(string activeDatabase, string contractNumber)
    {
        var database = activeDatabase.Length == 1 ? contractNumber + activeDatabase : activeDatabase;
        return new ContractDbContext(Options<ContractDbContext>(database));
    }

    /// <summary>The common database of a contract: contract 10014 has cdb10014.</summary>
    public CommonDbContext CreateCommonDbContext(string contractNumber)
        => new(Options<CommonDbContext>("cdb" + contractNumber));

    public LoginDbContext CreateLoginDbContext()
        => new(Options<LoginDbContext>(_options.LoginDatabase));

    /// <summary>The connection string of a database in its own "&lt;database&gt;pgsql" cluster.</summary>
    public string ConnectionString(string database) => new NpgsqlConnectionStringBuilder
    {
        Host = _options.Host,
        Port = PortOf(database),
        Database = database,
        Username = _options.Username,
        Password = _options.Password,
        SearchPath = _options.SearchPath
    }.ConnectionString;

    private DbContextOptions<T> Options<T>(string database) where T : DbContext
        => new DbContextOptionsBuilder<T>().UseNpgsql(ConnectionString(database)).Options;

    /// <summary>
    /// The "port = N" line of the cluster's postgresql.conf; a missing file throws, since the
    /// cluster does not exist.
    /// </summary>
    private int PortOf(string database)
    {
        var conf = Path.Combine(_options.ClusterConfigRoot, _options.PostgresVersion, database + "pgsql", "postgresql.conf");
        foreach (var line in File.ReadLines(conf))
        {
            var setting = line.Split('#')[0].Split('=', 2);
            if (setting.Length == 2 && setting[0].Trim() == "port")
                return int.Parse(setting[1].Trim());
        }
        throw new InvalidOperationException($"{conf} names no port");
    }
}

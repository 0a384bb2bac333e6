namespace MiriLor.DatabaseORM;

/// <summary>
/// Where the Zendaza databases are reached. Each database runs in its own PostgreSQL cluster named
/// "&lt;database&gt;pgsql"; its port is read from the postgresql.conf that pg_createcluster wrote.
/// </summary>
public sealed class ZendazaDatabaseOptions
{
    public string Host { get; set; } = "localhost";

    public string Username { get; set; } = "zendaza";

    public string Password { get; set; } = string.Empty;

    /// <summary>PostgreSQL major version the clusters were created under.</summary>
    public string PostgresVersion { get; set; } = "14";

    /// <summary>Holds &lt;version&gt;/&lt;cluster&gt;/postgresql.conf for every cluster.</summary>
    public string ClusterConfigRoot { get; set; } = "/etc/postgresql";

    /// <summary>Schema the tables live in.</summary>
    public string SearchPath { get; set; } = "pub";

    public string LoginDatabase { get; set; } = "login_db";
}

namespace MiriLor.Provisioning;

/// <summary>
/// Where the legacy provisioning tools live and how they are pointed at a site. Every default can be overridden,
/// for example when pointed at a development workstation instead.
/// </summary>
public sealed record ProvisioningOptions
{
    /// <summary>Root of a per-site content tree, one directory per known site.</summary>
    public string DatabaseRoot { get; init; } = "/usr/local/zendaza/database";

    /// <summary>Shared boilerplate copied into any site that lacks its own tree.</summary>
    public string SeedRoot { get; init; } = "/usr/local/zendaza/dbmaster";

    /// <summary>Where the publish target is laid down.</summary>
    public string SiteRoot { get; init; } = "/usr/local/mulidata/site";

    /// <summary>Outer root of the data tree.</summary>
    public string DataRoot { get; init; } = "/usr/local/mulidata";

    /// <summary>The directory/firewall tool.</summary>
    public string DirectoryTool { get; init; } = "/usr/local/zendaza/scripts/update_db_dirs.bash";

    /// <summary>Host named in the firewall <c>dbadmin</c> entry the update path writes.</summary>
    public string Host { get; init; } = "localhost";

    /// <summary>User named in the firewall <c>dbadmin</c> entry the update path writes.</summary>
    public string Username { get; init; } = "zendaza";

    /// <summary>Seconds offered to the directory tool before it abandons the entry.</summary>
    public int ConnectTimeoutSeconds { get; init; } = 5;

    /// <summary>PostgreSQL major version.</summary>
    public string PostgresVersion { get; init; } = "14";

    /// <summary>The file the cluster definition is copied to.</summary>
    public string ClusterConfPath { get; init; } = "/usr/local/zendaza/scripts/createcluster-zendaza.conf";
}

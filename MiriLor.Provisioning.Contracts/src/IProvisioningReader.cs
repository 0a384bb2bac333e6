namespace MiriLor.Provisioning.Contracts;

/// <summary>
/// Read-only provisioning queries - no SQL, no directories, no business extension
/// process. Callers need only the <c>ProvisioningRead</c> role.
/// </summary>
public interface IProvisioningReader
{
    /// <summary>
    /// Returns the database names that could be provisioned: every SQL database whose
    /// name carries a <c>NNN</c> contract prefix and does not use the reserved
    /// <c>ModernNAV_RDXYZ_NNN</c> host-monitoring pattern. Does not consult a stored list.
    /// </summary>
    /// <param name="cancellationToken">A cancellation token.</param>
    /// <returns>The database names, in ascending order.</returns>
    Task<IReadOnlyList<string>> ListContractsAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets how far a contract's databases have been brought, and what a recreate would
    /// affect.
    /// </summary>
    /// <param name="contractNumber">The 3-digit contract number.</param>
    /// <param name="cancellationToken">A cancellation token.</param>
    /// <returns>The status.</returns>
    Task<ContractStatus> GetContractStatusAsync(string contractNumber, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets one database's observed state - schema, migrations, seed, directories,
    /// tenants, provisioned DBs, and its recreation scope.
    /// </summary>
    /// <param name="database">The database name.</param>
    /// <param name="cancellationToken">A cancellation token.</param>
    /// <returns>The status; <see cref="DatabaseStatus.Exists"/> is false for an unknown name.</returns>
    Task<DatabaseStatus> GetDatabaseStatusAsync(string database, CancellationToken cancellationToken = default);
}

namespace MiriLor.Provisioning.Contracts;

/// <summary>
/// The provisioning surface the <c>MiriLor.Service</c> process exposes.
/// </summary>
/// <remarks>
/// <para>
/// This is the one seam between the provisioning consumers - the dashboard, the two
/// provisioning commands, and the settings upload wizard - and the runner logic. No
/// consumer shells out and none holds a SQL connection: they all call this interface.
/// </para>
/// <para>
/// Every mutating method authorises first. The authoriser runs before any work, and
/// before any database connection is opened.
/// </para>
/// <para>
/// 3.0 is headless: there is no setup wizard and no token bridge yet, so a command
/// inspects an operation via <see cref="GetOperationAsync"/> rather than watching it.
/// 3.1 adds push progress and re-points this interface at the service repository.
/// </para>
/// </remarks>
public interface IProvisioningService : IProvisioningReader
{
    /// <summary>
    /// Submits a converge and returns immediately with an operation handle.
    /// </summary>
    /// <remarks>
    /// Returns before the work is done because provisioning against a real backend takes
    /// long enough that holding the caller's connection is the wrong trade - and because
    /// the work has to outlive the caller.
    /// </remarks>
    /// <param name="request">The request.</param>
    /// <param name="cancellationToken">A cancellation token.</param>
    /// <returns>The handle for the accepted operation.</returns>
    Task<OperationHandle> SubmitConvergeAsync(ConvergeDatabaseRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Submits a recreate: drop and rebuild one database, plus its file share.
    /// </summary>
    /// <param name="request">The recreate request.</param>
    /// <param name="cancellationToken">A cancellation token.</param>
    /// <returns>The handle for the accepted operation.</returns>
    Task<OperationHandle> SubmitRecreateAsync(RecreateDatabaseRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets the current record of one operation.
    /// </summary>
    /// <param name="operationId">The operation id from an <see cref="OperationHandle"/>.</param>
    /// <param name="cancellationToken">A cancellation token.</param>
    /// <returns>The operation's record.</returns>
    /// <exception cref="KeyNotFoundException">No operation has that id.</exception>
    Task<OperationStatus> GetOperationAsync(string operationId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Lists recent operations, newest first.
    /// </summary>
    /// <param name="limit">The maximum number returned.</param>
    /// <param name="cancellationToken">A cancellation token.</param>
    /// <returns>The recent operation records.</returns>
    Task<IReadOnlyList<OperationStatus>> ListRecentOperationsAsync(int limit = 50, CancellationToken cancellationToken = default);
}

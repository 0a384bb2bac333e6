using Microsoft.EntityFrameworkCore;
using MiriLor.DatabaseORM;
using MiriLor.DatabaseORM.Objects.Common;
using MiriLor.ZendazaSystem.Info;
using MiriLor.ZendazaSystem.Interfaces;

namespace DradaRex.WebUI.Services;

/// <summary>
/// Scoped state containing the current session context.
/// Populated from the authenticated ClaimsPrincipal on each request.
/// </summary>
public class UserSessionState : IUserSessionContext
{
    public string? Username { get; private set; }
    public string? ContractNumber { get; private set; }
    /// <summary>
    /// Holds the full form, contract number plus letter, e.g. "2200A".
    /// </summary>
    public string? ActiveDatabase { get; private set; }

    /// <summary>
    /// Initializes the session state with user and contract information.
    /// </summary>
    /// <param name="username">The authenticated user's RpcId.</param>
    /// <param name="contractNumber">The contract number.</param>
    /// <param name="initialDatabase">The initial database name (e.g. "2200A").</param>
    public void Initialize(string username, string contractNumber, string? initialDatabase)
    {
        Username = username;
        ContractNumber = contractNumber;
        ActiveDatabase = initialDatabase;
    }

    /// <summary>
    /// Raises OnDatabaseChanged only on a real change, so setting the same name twice does not
    /// notify subscribers again.
    /// </summary>
    public void SetActiveDatabase(string databaseName)
    {
        if (ActiveDatabase != databaseName)
        {
            ActiveDatabase = databaseName;
            OnDatabaseChanged?.Invoke();
        }
    }

    public event Action? OnDatabaseChanged;

    /// <summary>
    /// Hydrates user-specific session state from a ClaimsPrincipal.
    /// </summary>
    public void Hydrate(System.Security.Claims.ClaimsPrincipal user)
    {
        var username = user.Identity?.Name;
        var contractNumber = user.FindFirst("contract_number")?.Value;
        var activeDatabase = user.FindFirst("active_database")?.Value;

        // Empty or missing claims leave earlier values in place rather than clearing them.
        if (!string.IsNullOrEmpty(username)) Username = username;
        if (!string.IsNullOrEmpty(contractNumber)) ContractNumber = contractNumber;
        if (!string.IsNullOrEmpty(activeDatabase)) ActiveDatabase = activeDatabase;
    }

    /// <summary>
    /// Synchronizes the active database with the CDB record for the specified user.
    /// </summary>
    public async Task SyncWithDatabaseAsync(string username, ZendazaDbContextFactory factory)
    {
        var contractNumber = ContractInformation.GetContractNumber();
        using var cdb = factory.CreateCommonDbContext(contractNumber);
        // Uses a fresh context per call and disposes it when the method returns.
        var rpc = await cdb.CdbRpcs.FirstOrDefaultAsync(r => r.RpcId == username);
        
        var dbLetter = rpc?.CurrentDatabase;
        // A missing record or empty letter falls back to database A, e.g. contract "2200" gives
        // "2200A". A single letter gets the contract prefix, and longer values are kept as they
        // are.
        var normalizedDb = string.IsNullOrEmpty(dbLetter) ? contractNumber + "A" :
                           dbLetter.Length == 1 ? contractNumber + dbLetter : dbLetter;
        
        // Raises the change event only when the value actually differs, matching
        // SetActiveDatabase.
        if (ActiveDatabase != normalizedDb)
        {
            ActiveDatabase = normalizedDb;
            OnDatabaseChanged?.Invoke();
        }
    }
}

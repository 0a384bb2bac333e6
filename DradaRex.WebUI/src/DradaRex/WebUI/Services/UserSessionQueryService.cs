/*
 * Builds the user session dashboard for the current user's active database by merging Broadway web
 * sessions with the CDB process and RPC rows of the common database. Hydrate and then
 * SyncWithDatabaseAsync must run first, because the later filtering and counting read
 * _sessionState.ActiveDatabase, which the sync overwrites from the user's CDB record. License
 * limits and distinct-user counts go into the header figures. Each RpcId becomes one
 * UserSessionInfo with numbered processes and a termination verdict. Only rows whose normalized
 * database equals the active database are kept, sorted with web-active sessions first and then by
 * RpcId.
 */
using Microsoft.EntityFrameworkCore;
using MiriLor.ZendazaSystem.Control;
using MiriLor.ZendazaSystem.Security;
using DradaRex.WebUI.Contracts;
using DradaRex.WebUI.Services.Broadway;
using MiriLor.ZendazaSystem.Info;

using System.Linq;
using System.Runtime.CompilerServices;

namespace DradaRex.WebUI.Services;

public class UserSessionQueryService
{
    private readonly BroadwayManager _broadway;
    private readonly MiriLor.DatabaseORM.ZendazaDbContextFactory _dbFactory;
    private readonly ZendazaCdbControlsService _cdbControls;
    private readonly ZendazaContractControlsService _contractControls;
    private readonly ISecurityLevelEngine _securityLevel;
    /// <summary>
    /// Shared state that GetDashboardAsync mutates through Hydrate and SyncWithDatabaseAsync, so
    /// other users of the same instance see the synced ActiveDatabase afterwards.
    /// </summary>
    private readonly UserSessionState _sessionState;

    public UserSessionQueryService(
        BroadwayManager broadway, 
        MiriLor.DatabaseORM.ZendazaDbContextFactory dbFactory, 
        ZendazaCdbControlsService cdbControls, 
        ZendazaContractControlsService contractControls,
        ISecurityLevelEngine securityLevel,
        UserSessionState sessionState)
    {
        _broadway = broadway;
        _dbFactory = dbFactory;
        _cdbControls = cdbControls;
        _contractControls = contractControls;
        _securityLevel = securityLevel;
        _sessionState = sessionState;
    }

    public async Task<UserSessionDashboard> GetDashboardAsync(System.Security.Claims.ClaimsPrincipal user)
    {
        // 1. Resolve context
        _sessionState.Hydrate(user);
        var currentUserLevel = SecurityLevel.LEVEL_ZERO;
        // Without an identity name, the level stays LEVEL_ZERO, so every row is marked as not
        // terminable.
        if (user.Identity?.Name is { } username)
        {
            // Replaces any claim-supplied ActiveDatabase with the user's CDB record, falling back
            // to the contract number plus "A" when that record has no database, and may raise
            // OnDatabaseChanged.
            await _sessionState.SyncWithDatabaseAsync(username, _dbFactory);
            currentUserLevel = await _securityLevel.GetLevelAsync(username, SecurityFeature.UserSessionManagement); 
        }

        var contractNumber = ContractInformation.GetContractNumber();
        using var dbContext = _dbFactory.CreateCommonDbContext(contractNumber);
        
        // 2. Fetch license counts
        int totalContractLicenses = await _cdbControls.GetLicenseLimitAsync();
        // The limit from _cdbControls feeds TotalContractLicenses and the limit from
        // _contractControls feeds TotalDbLicenses.
        int totalDbLicenses = await _contractControls.GetLicenseLimitAsync();
        // Keeps only the last character, the database letter after the contract number: "2216A"
        // becomes "A", which is how CDB process rows store DbId. A null ActiveDatabase stays null,
        // and an empty string throws.
        var activeDbLetter = _sessionState.ActiveDatabase?[^1..]; // Remove contract number prefix

        // 3. Fetch web sessions and CDB records
        var webSessions = _broadway.GetAllSessions()
            .ToDictionary(s => s.Username);

        // Both tables are loaded whole, so all grouping and lookups below run in memory.
        var mbbagProcesses = await dbContext.CdbProcesses.ToListAsync();
        var dbRpcs = await dbContext.CdbRpcs.ToListAsync();

        // 3. Calculate counts
        int activeContractUsers = mbbagProcesses
            .Select(p => p.RpcId)
            .Distinct()
            .Count();

        // When activeDbLetter is null, this counts only process rows whose DbId is also null.
        int activeDbUsers = mbbagProcesses
            .Where(p => p.DbId == activeDbLetter)
            .Select(p => p.RpcId)
            .Distinct()
            .Count();

        // 4. Combine data
        var allRpcIds = webSessions.Keys
            .Union(mbbagProcesses.Select(p => p.RpcId).Where(id => id != null))
            .Distinct();

        // Unites web session usernames with non-null process RpcIds, giving one row per id. The
        // ToDictionary above throws if two web sessions share a username.
        var sessions = allRpcIds
            .Select(rpc => {
                var web = webSessions.GetValueOrDefault(rpc);
                var rpcRecord = dbRpcs.FirstOrDefault(r => r.RpcId == rpc);
                // Window numbers follow ascending ProcessId, not load order: PIDs 740 and 512
                // become windows 2 and 1.
                var processes = mbbagProcesses
                    .Where(p => p.RpcId == rpc)
                    .OrderBy(p => p.ProcessId)
                    .Select((p, index) => new ProcessDetail {
                        Pid = p.ProcessId,
                        Program = p.Program ?? string.Empty,
                        WindowNumber = index + 1
                    })
                    .ToList();

                // CDB.CurrentDatabase is persisted as a single letter (e.g. "A"), so combine
                // it with the contract number to match the active database format (e.g. "2216A").
                string dbLetter = rpcRecord?.CurrentDatabase ?? "";
                // With contract "2216", "B" becomes "2216B", a longer value is kept unchanged, and
                // a missing record gives "---". A "---" row never equals a real active database,
                // so a web session without a CDB RPC record is dropped by the filter below.
                string normalizedDb = string.IsNullOrEmpty(dbLetter) ? "---" :
                                      dbLetter.Length == 1 ? contractNumber + dbLetter : dbLetter;
                // --- SECURITY CHECK ---
                bool canTerminate = true;
                string disabledReason = string.Empty;

                // The level check runs first, so a low-level viewer sees the level message even on
                // protected users' rows.
                if (currentUserLevel < SecurityLevel.LEVEL_EIGHT)
                {
                    canTerminate = false;
                    disabledReason = "Your security level is too low to terminate sessions (Level 8 required).";
                }
                else if (ProtectedUsers.Values.Contains(rpc))
                {
                    canTerminate = false;
                    disabledReason = "This is a protected user and cannot be terminated manually.";
                }

                return new UserSessionInfo
                {
                    RpcId = rpc,
                    LoginTime = web?.CreationTime,
                    LastHeartbeat = web?.LastHeartbeatTime,
                    ProcessCount = processes.Count,
                    Processes = processes,
                    CurrentDatabase = normalizedDb,
                    IsWebActive = web != null,
                    CanTerminate = canTerminate,
                    TerminationDisabledReason = disabledReason
                };
            })
            .Where(s => s.CurrentDatabase == _sessionState.ActiveDatabase)
            .OrderByDescending(s => s.IsWebActive)
            .ThenBy(s => s.RpcId)
            .ToList();

        // A null ActiveDatabase is reported as an empty string. In that case the filter above
        // matches no rows, so Sessions is empty.
        return new UserSessionDashboard
        {
            Sessions = sessions,
            ActiveContractUsers = activeContractUsers,
            TotalContractLicenses = totalContractLicenses,
            ActiveDbUsers = activeDbUsers,
            TotalDbLicenses = totalDbLicenses,
            ActiveDatabase = _sessionState.ActiveDatabase ?? string.Empty
        };
    }
}

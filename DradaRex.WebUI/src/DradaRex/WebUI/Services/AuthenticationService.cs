using System.Security.Claims;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.EntityFrameworkCore;
using DradaRex.WebUI.Exceptions;
using DradaRex.WebUI.Services.Broadway;
using MiriLor.DatabaseORM;
using MiriLor.DatabaseORM.Utilities;
using MiriLor.ZendazaSystem.Control;
using MiriLor.ZendazaSystem.Info;
using MiriLor.ZendazaSystem.Security;

namespace DradaRex.WebUI.Services;

/// <summary>
/// Signs users in against the login database's shadow_table and holds them to the licence
/// counts: the contract's common limit (key 9040 in the common database) and the limit of the
/// database they open, each against the other users already in it.
/// </summary>
public sealed class AuthenticationService
{
    private readonly LoginDbContext _loginDb;
    private readonly ZendazaDbContextFactory _factory;
    private readonly UserSessionState _sessionState;
    private readonly ZendazaCdbControlsService _cdbControls;
    private readonly ZendazaContractControlsService _contractControls;
    private readonly BroadwayManager _broadway;
    private readonly IHttpContextAccessor _httpContextAccessor;

    public AuthenticationService(LoginDbContext loginDb, ZendazaDbContextFactory factory, UserSessionState sessionState,
        ZendazaCdbControlsService cdbControls, ZendazaContractControlsService contractControls, BroadwayManager broadway,
        IHttpContextAccessor httpContextAccessor)
    {
        _loginDb = loginDb;
        _factory = factory;
        _sessionState = sessionState;
        _cdbControls = cdbControls;
        _contractControls = contractControls;
        _broadway = broadway;
        _httpContextAccessor = httpContextAccessor;
    }

    /// <summary>
    /// False for an unknown user or a wrong password. Otherwise signs the user in with a new
    /// session key on their current database and starts their session ("b": Broadway), unless
    /// the licences are all in use (LicenceLimitReachedException).
    /// </summary>
    public async Task<bool> LoginAsync(string username, string password, string mode)
    {
        var shadow = await _loginDb.ShadowTables.FirstOrDefaultAsync(s => s.Username == username);
        if (shadow is null || !PasswordCredential.Verify(shadow.Passwd, password))
            return false;

        var contractNumber = ContractInformation.GetContractNumber();
        _sessionState.Initialize(shadow.Username, contractNumber, null);
        await _sessionState.SyncWithDatabaseAsync(shadow.Username, _factory);
        await CheckLicencesAsync(shadow.Username, contractNumber);

        var sessionKey = Guid.NewGuid().ToString("N");
        await SignInAsync(new[]
        {
            new Claim(ClaimTypes.Name, shadow.Username),
            new Claim("session_key", sessionKey),
            new Claim("contract_number", contractNumber),
            new Claim("active_database", _sessionState.ActiveDatabase!)
        });
        _broadway.StartSession(shadow.Username, mode, sessionKey);
        return true;
    }

    /// <summary>
    /// Makes one of the contract's databases (full form, e.g. 10014B) the user's current one, in
    /// the common database and in the session cookie. False for a database not in the contract,
    /// a user the common database does not know, or a database with no licence free.
    /// </summary>
    public async Task<bool> SwitchDatabaseAsync(string username, string database)
    {
        var contractNumber = ContractInformation.GetContractNumber();
        if (!DatabaseInformation.GetContractDatabases().Any(d => d.Database == database))
            return false;

        _sessionState.Initialize(username, contractNumber, database);
        try
        {
            await CheckLicencesAsync(username, contractNumber);
        }
        catch (LicenceLimitReachedException)
        {
            return false;
        }

        using (var cdb = _factory.CreateCommonDbContext(contractNumber))
        {
            var rpc = await cdb.CdbRpcs.FirstOrDefaultAsync(r => r.RpcId == username);
            if (rpc is null)
                return false;

            rpc.CurrentDatabase = database[contractNumber.Length..];
            await cdb.SaveChangesAsync();
        }

        var user = _httpContextAccessor.HttpContext!.User;
        await SignInAsync(user.Claims.Where(c => c.Type != "active_database").Append(new Claim("active_database", database)));
        return true;
    }

    /// <summary>
    /// Counts the other users in the contract and in the session's active database: those with a
    /// desktop process (cdb_process) and those signed in here, in the database cdb_rpcs gives them.
    /// </summary>
    private async Task CheckLicencesAsync(string username, string contractNumber)
    {
        using var cdb = _factory.CreateCommonDbContext(contractNumber);
        var webUsers = _broadway.GetAllSessions().Select(s => s.Username).ToList();
        var webDatabases = await cdb.CdbRpcs.Where(r => webUsers.Contains(r.RpcId))
            .ToDictionaryAsync(r => r.RpcId, r => r.CurrentDatabase);
        var inUse = (await cdb.CdbProcesses.Select(p => new { p.RpcId, p.DbId }).ToListAsync())
            .Select(p => (User: p.RpcId ?? string.Empty, Database: p.DbId))
            .Concat(webUsers.Select(u => (User: u, Database: webDatabases.GetValueOrDefault(u))))
            .Where(p => !string.Equals(p.User, username, StringComparison.OrdinalIgnoreCase))
            .ToList();

        var commonLimit = await _cdbControls.GetLicenseLimitAsync();
        if (inUse.Select(p => p.User).Distinct().Count() >= commonLimit)
            throw new LicenceLimitReachedException("All licences are in use.", string.Empty);

        // cdb_process and cdb_rpcs hold the database as its letter (A when unset).
        var database = _sessionState.ActiveDatabase!;
        var letter = database[contractNumber.Length..];
        var inDatabase = inUse.Where(p => (string.IsNullOrEmpty(p.Database) ? "A" : p.Database[^1..]) == letter)
            .Select(p => p.User).Distinct().Count();
        var databaseLimit = await _contractControls.GetLicenseLimitAsync();
        if (inDatabase >= databaseLimit)
            throw new LicenceLimitReachedException($"All licences are in use for database {database}.", database);
    }

    private Task SignInAsync(IEnumerable<Claim> claims) =>
        _httpContextAccessor.HttpContext!.SignInAsync(CookieAuthenticationDefaults.AuthenticationScheme,
            new ClaimsPrincipal(new ClaimsIdentity(claims, CookieAuthenticationDefaults.AuthenticationScheme)));
}

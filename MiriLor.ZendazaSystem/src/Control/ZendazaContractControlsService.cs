/*
 * Get and set the licence count and the licence expiry in the contract database the session names
 * as active, so the values follow whichever database is active at the time of the call. Each call
 * opens its own context through GetAsync or SetAsync, and the public methods only choose the key
 * and convert the value. The expiry is stored exactly as given, with no check.
 */
using Microsoft.EntityFrameworkCore;
using MiriLor.DatabaseORM;
using MiriLor.DatabaseORM.Objects.Contract;
using MiriLor.ZendazaSystem.Interfaces;

namespace MiriLor.ZendazaSystem.Control;

/// <summary>
/// Control values (mulicontrols) of the session's active contract database: its licence count and
/// licence expiry date ("yyyy-MM-dd"). A missing row reads as 0 and "".
/// </summary>
public class ZendazaContractControlsService(ZendazaDbContextFactory factory, IUserSessionContext session)
{
    /// <summary>
    /// A missing row or a value that is not an integer gives 0.
    /// </summary>
    public async Task<int> GetLicenseLimitAsync()
        => int.TryParse(await GetAsync(ZendazaControlKey.LicenseCount), out var limit) ? limit : 0;

    public Task SetLicenseLimitAsync(int limit)
        => SetAsync(ZendazaControlKey.LicenseCount, limit.ToString());

    public Task<string> GetLicenseExpirationDateAsync()
        => GetAsync(ZendazaControlKey.LicenseExpirationDate);

    public Task SetLicenseExpirationDateAsync(string expirationDate)
        => SetAsync(ZendazaControlKey.LicenseExpirationDate, expirationDate);

    private async Task<string> GetAsync(ZendazaControlKey controlKey)
    {
        using var context = factory.CreateContractDbContext(session.ActiveDatabase, session.ContractNumber);
        var key = ((int)controlKey).ToString();
        var row = await context.ZendazaControls.FirstOrDefaultAsync(c => c.CertCtl == key);
        // A missing row and a null value both read as "".
        return row?.DataStuff ?? string.Empty;
    }

    private async Task SetAsync(ZendazaControlKey controlKey, string value)
    {
        using var context = factory.CreateContractDbContext(session.ActiveDatabase, session.ContractNumber);
        var key = ((int)controlKey).ToString();
        var row = await context.ZendazaControls.FirstOrDefaultAsync(c => c.CertCtl == key);
        if (row == null)
            context.ZendazaControls.Add(row = new ZendazaControl { CertCtl = key });
        // Setting "" keeps the row with an empty value, which ContractLicenceService reports as no
        // licence record.
        row.DataStuff = value;
        await context.SaveChangesAsync();
    }
}

/*
 * Reads and writes the licence count in the current contract's common database, under the
 * LicenseCount key written as text. The setter adds the row when it is absent, so it creates what
 * the getter would read as 0.
 */
using Microsoft.EntityFrameworkCore;
using MiriLor.DatabaseORM;
using MiriLor.DatabaseORM.Objects.Common;
using MiriLor.ZendazaSystem.Info;

namespace MiriLor.ZendazaSystem.Control;

/// <summary>
/// Control values of the site's common database (cdb_mulicontrols): the licence count for the
/// whole contract. No row means no licences.
/// </summary>
public class ZendazaCdbControlsService(ZendazaDbContextFactory factory)
{
    public async Task<int> GetLicenseLimitAsync()
    {
        using var context = factory.CreateCommonDbContext(ContractInformation.GetContractNumber());
        var key = ((int)ZendazaControlKey.LicenseCount).ToString();
        var row = await context.CdbZendazaControls.FirstOrDefaultAsync(c => c.CertCtl == key);
        // "12" gives 12, while a missing row, an empty value or "abc" gives 0.
        return int.TryParse(row?.DataStuff, out var limit) ? limit : 0;
    }

    public async Task SetLicenseLimitAsync(int limit)
    {
        using var context = factory.CreateCommonDbContext(ContractInformation.GetContractNumber());
        var key = ((int)ZendazaControlKey.LicenseCount).ToString();
        var row = await context.CdbZendazaControls.FirstOrDefaultAsync(c => c.CertCtl == key);
        // The new row is both added and kept in row, so the assignment below fills the same
        // tracked entity.
        if (row == null)
            context.CdbZendazaControls.Add(row = new CdbZendazaControl { CertCtl = key });
        row.DataStuff = limit.ToString();
        await context.SaveChangesAsync();
    }
}

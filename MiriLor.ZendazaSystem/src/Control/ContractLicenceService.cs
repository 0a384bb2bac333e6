/*
 * Builds one DatabaseLicence for each database in the site contract list by reading its licence
 * expiry control row. IsValid is true exactly when there is no problem text. Databases are read in
 * turn, each through its own context, and an unreachable one yields a problem entry instead of an
 * exception, so it does not stop the others.
 */
using System.Data.Common;
using System.Globalization;
using Microsoft.EntityFrameworkCore;
using MiriLor.DatabaseORM;
using MiriLor.DatabaseORM.Utilities;
using MiriLor.ZendazaSystem.Info;

namespace MiriLor.ZendazaSystem.Control;

/// <summary>
/// Reads the licence expiry date (control key 9010) of every listed contract database. Only a
/// stored date that has not passed makes a database licensed.
/// </summary>
public class ContractLicenceService(ZendazaDbContextFactory factory)
{
    public async Task<ContractLicenceStatus> GetStatusAsync()
    {
        var contractNumber = ContractInformation.GetContractNumber();
        var licences = new List<DatabaseLicence>();
        foreach (var database in DatabaseInformation.GetContractDatabases())
            licences.Add(await GetLicenceAsync(database, contractNumber));
        return new ContractLicenceStatus { Databases = licences };
    }

    private async Task<DatabaseLicence> GetLicenceAsync(ContractDatabase database, string contractNumber)
    {
        string? stored;
        try
        {
            using var context = factory.CreateContractDbContext(database.Database, contractNumber);
            // CertCtl holds text, so the key is the enum's integer written as a decimal string.
            var key = ((int)ZendazaControlKey.LicenseExpirationDate).ToString();
            stored = (await context.ZendazaControls.FirstOrDefaultAsync(c => c.CertCtl == key))?.DataStuff;
        }
        catch (Exception ex) when (ex is DbException or IOException or InvalidOperationException)
        {
            // Only these three exception types become a problem entry; any other exception
            // propagates out of GetStatusAsync.
            return Licence(database, null, $"Database unreachable: {ex.Message}");
        }

        // A missing row and a blank value read alike, so an empty expiry counts as no licence.
        if (string.IsNullOrWhiteSpace(stored))
            return Licence(database, null, "No licence record found");
        // After trimming, only the exact yyyy-MM-dd form is accepted; another order, or a time
        // added, gives the not-a-date problem.
        if (!DateOnly.TryParseExact(stored.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var expiresOn))
            return Licence(database, null, $"Licence expiry \"{stored}\" is not a date");
        // An expiry equal to today's local date is still valid, and only an earlier date counts as
        // expired.
        if (expiresOn < DateOnly.FromDateTime(DateTime.Today))
            return Licence(database, expiresOn, "Licence expired");
        return Licence(database, expiresOn, null);
    }

    private static DatabaseLicence Licence(ContractDatabase database, DateOnly? expiresOn, string? problem) => new()
    {
        Database = database.Database,
        Name = database.Name,
        ExpiresOn = expiresOn,
        IsValid = problem == null,
        Problem = problem
    };
}

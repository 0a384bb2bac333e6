/*
 * Runs against the converged databases of contract 10014. One test sets the licence expiry of
 * 10014B through the contract controls service and checks what ContractLicenceService reports for
 * no row, a future date, a past date and an empty value. The other inserts RpcAccess rows in
 * 10014A and checks that SecurityLevelEngine takes the feature's digit of SecureAccess212, with
 * and without a company and profit centre. Each test restores its rows in finally.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using MiriLor.DatabaseORM;
using MiriLor.DatabaseORM.Objects.Contract;
using MiriLor.ZendazaSystem.Control;
using MiriLor.ZendazaSystem.Interfaces;
using MiriLor.ZendazaSystem.Security;

namespace BackEnd.Tests.Libraries;

/// <summary>
/// Against the standard databases of contract 10014 (cdb10014, 10014A, 10014B). Every test puts back the rows it changed.
/// </summary>
[Collection("host")]
public class DatabaseTests
{
    private static readonly ZendazaDbContextFactory Factory = new(Options.Create(new ZendazaDatabaseOptions()));

    /// <summary>
    /// Fixes the contract at 10014 and the active database at the given name.
    /// </summary>
    private sealed class Session(string database) : IUserSessionContext
    {
        public string ContractNumber => "10014";
        public string ActiveDatabase => database;
    }

    [Fact]
    public async Task TheExpiryInTheActiveDatabaseDecidesItsLicence()
    {
        var controlsB = new ZendazaContractControlsService(Factory, new Session("10014B"));
        var licences = new ContractLicenceService(Factory);
        using var b = Factory.CreateContractDbContext("10014B", "10014");
        // The snapshot is untracked, so after the delete the rows can be added back as fresh
        // inserts.
        var saved = await b.ZendazaControls.AsNoTracking().ToListAsync();
        try
        {
            // ExecuteDeleteAsync deletes every control row in the database directly, bypassing the
            // change tracker.
            await b.ZendazaControls.ExecuteDeleteAsync();
            Assert.Equal("No licence record found", await ProblemOfBAsync());

            await controlsB.SetLicenseExpirationDateAsync(DateTime.Today.AddDays(30).ToString("yyyy-MM-dd"));
            Assert.Null(await ProblemOfBAsync());

            await controlsB.SetLicenseExpirationDateAsync(DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"));
            Assert.Equal("Licence expired", await ProblemOfBAsync());

            // An empty value leaves a blank row, which reads the same as no row.
            await controlsB.SetLicenseExpirationDateAsync(string.Empty);
            Assert.Equal("No licence record found", await ProblemOfBAsync());
        }
        finally
        {
            // Clears whatever the test left, then puts back the saved rows.
            await b.ZendazaControls.ExecuteDeleteAsync();
            b.ZendazaControls.AddRange(saved);
            await b.SaveChangesAsync();
        }

        async Task<string?> ProblemOfBAsync()
        {
            // GetStatusAsync reads every listed database, and this picks 10014B and checks that
            // IsValid agrees with Problem.
            var licence = (await licences.GetStatusAsync()).Databases.Single(d => d.Database == "10014B");
            Assert.Equal(licence.Problem == null, licence.IsValid);
            return licence.Problem;
        }
    }

    [Fact]
    public async Task SecurityLevelIsTheFeatureDigitOfRpcAccess()
    {
        var feature = SecurityFeature.UserSessionManagement;
        var engine = new SecurityLevelEngine(Factory, new Session("10014A"), NullLogger<SecurityLevelEngine>.Instance);
        using var a = Factory.CreateContractDbContext("10014A", "10014");
        // Removes any rows already carrying this test id, so the inserts below cannot collide with
        // them.
        await a.RpcAccesses.Where(r => r.RpcId == "zlevel").ExecuteDeleteAsync();
        // The level digit sits at the index equal to the feature's value. For a feature value of
        // 3, the first row would be "0008", giving 8, and the second "9993", giving 3.
        a.RpcAccesses.AddRange(
            new RpcAccess { RpcId = "zlevel", CompanyId = "1", ProfitCentreId = "1", SecureAccess212 = new string('0', (int)feature) + "8" },
            new RpcAccess { RpcId = "zlevel", CompanyId = "2", ProfitCentreId = "1", SecureAccess212 = new string('9', (int)feature) + "3" });
        await a.SaveChangesAsync();
        try
        {
            Assert.Equal(SecurityLevel.LEVEL_THREE, await engine.GetLevelAsync("zlevel", feature, "2", "1"));
            // With no company or profit centre given, the expected level is 8, the level of the
            // first row.
            Assert.Equal(SecurityLevel.LEVEL_EIGHT, await engine.GetLevelAsync("zlevel", feature));
            Assert.True(await engine.HasLevelAsync("zlevel", feature, SecurityLevel.LEVEL_EIGHT));
            // Level 3 is below four, so the check fails for company 2.
            Assert.False(await engine.HasLevelAsync("zlevel", feature, SecurityLevel.LEVEL_FOUR, "2", "1"));
            // An unknown RPC id fails even the lowest level.
            Assert.False(await engine.HasLevelAsync("nobody", feature, SecurityLevel.LEVEL_ZERO));
        }
        finally
        {
            await a.RpcAccesses.Where(r => r.RpcId == "zlevel").ExecuteDeleteAsync();
        }
    }
}

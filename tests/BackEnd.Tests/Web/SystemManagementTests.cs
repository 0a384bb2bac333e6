/*
 * Tests the system and session management endpoints through the web app, signed in as the admin
 * and the ordinary user defined by WebAppFactory. The tests change real host state: the INI file,
 * the zendaza_admins group file, licence rows, contract databases and desktop-process rows. Field
 * initializers snapshot the two files each time xUnit builds a test instance, and Dispose writes
 * them back and restores the factory's licence limit. The class fixture shares one app across the
 * tests, and that app is built on first use, so the socket variable set in the constructor is in
 * place before any request.
 */
using System.Net;
using System.Net.Http.Json;
using DradaRex.WebUI.Contracts;
using Microsoft.Extensions.DependencyInjection;
using MiriLor.DatabaseORM;
using MiriLor.DatabaseORM.Objects.Common;
using MiriLor.ZendazaSystem;
using static BackEnd.Tests.Web.WebAppFactory;

namespace BackEnd.Tests.Web;

/// <summary>
/// System Management and User Session Management through the web app's Program.cs. Each test puts
/// back what it changed: the INI file, the zendaza_admins file and the factory's licence values.
/// </summary>
[Collection("host")]
public sealed class SystemManagementTests : IClassFixture<WebAppFactory>, IDisposable
{
    /// <summary>
    /// The group file must already exist, because reading it into _admins throws otherwise and
    /// every test here then fails.
    /// </summary>
    private const string AdminsFile = "/usr/local/etc/mirilor/groups/zendaza_admins";

    // The app's ProvisioningClient is told where the daemon listens before the app is built.
    private static readonly string Socket = Path.Combine(Path.GetTempPath(), $"mgmt-provisiond-{Environment.ProcessId}.sock");

    private readonly WebAppFactory _app;
    /// <summary>
    /// A null snapshot means there was no INI file, so Dispose deletes the one the tests created.
    /// </summary>
    private readonly string? _ini = File.Exists(ZendazaSystemConstants.INI_CONFIG_PATH) ? File.ReadAllText(ZendazaSystemConstants.INI_CONFIG_PATH) : null;
    private readonly string _admins = File.ReadAllText(AdminsFile);

    public SystemManagementTests(WebAppFactory app)
    {
        // The same value is set on every construction; it only has an effect before the shared app
        // is first built.
        Environment.SetEnvironmentVariable("Provisioning__SocketPath", Socket);
        _app = app;
    }

    public void Dispose()
    {
        if (_ini is null) File.Delete(ZendazaSystemConstants.INI_CONFIG_PATH);
        else File.WriteAllText(ZendazaSystemConstants.INI_CONFIG_PATH, _ini);
        File.WriteAllText(AdminsFile, _admins);
        // Resetting the licences undoes any limits that tests set through the API.
        SetLicences(Limit);
    }

    [Fact]
    public async Task Session_reaper_settings_are_saved_into_the_ini_file()
    {
        var admin = await _app.SignInAsync();

        // The posted settings are expected as InactivityTimeout_Enabled and
        // InactivityTimeout_Minutes lines in the INI file.
        var saved = await admin.PostAsJsonAsync("/api/session-reaper", new SessionReaperSettings { InactivityTimeoutEnabled = true, InactivityTimeoutMinutes = 45 });

        Assert.Equal(HttpStatusCode.OK, saved.StatusCode);
        var ini = File.ReadAllLines(ZendazaSystemConstants.INI_CONFIG_PATH);
        Assert.Contains("InactivityTimeout_Enabled=true", ini);
        Assert.Contains("InactivityTimeout_Minutes=45", ini);
    }

    [Fact]
    public async Task A_user_added_to_zendaza_admins_is_listed_and_a_protected_member_is_kept()
    {
        var admin = await _app.SignInAsync();

        // User and mulisu are added, then mulisu is removed: User should appear as a member and
        // drop out of the available list, while mulisu is expected to remain a member.
        await admin.PostAsJsonAsync("/api/user-groups/zendaza_admins", new GroupMembershipUpdate { Add = [User, "mulisu"] });
        var added = await admin.GetFromJsonAsync<GroupMembership>("/api/user-groups/zendaza_admins");
        await admin.PostAsJsonAsync("/api/user-groups/zendaza_admins", new GroupMembershipUpdate { Remove = ["mulisu"] });
        var after = await admin.GetFromJsonAsync<GroupMembership>("/api/user-groups/zendaza_admins");

        Assert.Contains(User, added!.Members);
        Assert.DoesNotContain(User, added.AvailableUsers);
        Assert.Contains("mulisu", after!.Members);
    }

    [Fact]
    public async Task A_licence_limit_set_here_refuses_the_next_user()
    {
        var admin = await _app.SignInAsync();
        await admin.PostAsJsonAsync("/api/common-controls/license-limit", new SetLicenseLimitRequest { Limit = 1 });

        // With the limit at 1 and the admin already signed in, the ordinary user's sign-in is sent
        // back to the login page with the licence_limit_reached reason.
        var refused = await _app.PostLoginAsync(User, UserPassword);

        Assert.Equal("/login?failed=true&reason=licence_limit_reached&db=", refused.Headers.Location?.OriginalString);
    }

    [Fact]
    public async Task Licence_limits_are_set_for_the_contract_and_the_active_database_and_follow_a_switch()
    {
        var admin = await _app.SignInAsync();
        var settings = new ContractControlsSettings { LicenseLimit = 3, ExpirationDate = new DateTime(2027, 12, 31) };

        await admin.PostAsJsonAsync("/api/common-controls/license-limit", new SetLicenseLimitRequest { Limit = 7 });
        await admin.PostAsJsonAsync("/api/contract-controls", settings);
        var dashboard = await admin.GetFromJsonAsync<UserSessionDashboard>("/api/user-sessions");
        try
        {
            Assert.Equal(settings, await admin.GetFromJsonAsync<ContractControlsSettings>("/api/contract-controls"));
            // The contract total comes from the common-controls limit (7), and the database total
            // comes from the contract-controls limit (3).
            Assert.Equal((7, 3), (dashboard!.TotalContractLicenses, dashboard.TotalDbLicenses));

            await admin.PostAsJsonAsync("/api/database/switch", new SwitchDatabaseRequest { Database = "10014B" });
            // After switching to 10014B, that database shows only the factory's limit and no
            // expiry, so the earlier settings applied to 10014A alone.
            Assert.Equal(new ContractControlsSettings { LicenseLimit = Limit }, await admin.GetFromJsonAsync<ContractControlsSettings>("/api/contract-controls"));
        }
        finally
        {
            // The admin is switched back to 10014A, which the dashboard test expects to be the
            // active database.
            await admin.PostAsJsonAsync("/api/database/switch", new SwitchDatabaseRequest { Database = "10014A" });
        }
    }

    [Fact]
    public async Task A_new_contract_database_is_built_by_the_daemon_and_listed()
    {
        // The daemon listens on the socket the app was pointed at, and the Kill in finally stops
        // it even if the test fails.
        using var daemon = await HostFixture.StartDaemonAsync(Socket);
        var admin = await _app.SignInAsync();
        try
        {
            var list = await admin.GetFromJsonAsync<List<ContractDatabaseInfo>>("/api/contract-databases");
            // Saving the list with one new entry returns a provisioning ticket for each new
            // database; Single expects exactly one.
            var saved = await admin.PostAsJsonAsync("/api/contract-databases", list!.Append(new ContractDatabaseInfo { Database = "10014D", Name = "Company D" }));
            var ticket = (await saved.Content.ReadFromJsonAsync<SaveContractDatabasesResponse>())!.Provisioning.Single();

            ProvisioningProgress progress;
            // The operation is polled every 250 ms until it reports that it has finished.
            while (!(progress = (await admin.GetFromJsonAsync<ProvisioningProgress>($"/api/contract-databases/provisioning/{ticket.OperationId}"))!).IsFinished)
                await Task.Delay(250);

            Assert.Equal("Succeeded", progress.State);
            Assert.Contains(await admin.GetFromJsonAsync<List<ContractDatabaseInfo>>("/api/contract-databases"), d => d.Database == "10014D" && d.Name == "Company D");
        }
        finally
        {
            daemon.Kill();
            await HostFixture.DropAsync("10014D");
        }
    }

    [Fact]
    public async Task User_session_management_lists_both_users_and_terminating_ends_the_ordinary_users_session()
    {
        var admin = await _app.SignInAsync();
        var user = await _app.SignInAsync(User, UserPassword);

        var dashboard = await admin.GetFromJsonAsync<UserSessionDashboard>("/api/user-sessions");
        var terminated = await admin.PostAsync($"/api/user-sessions/{User}/terminate", null);

        // Sorting the ids makes the comparison independent of list order; zadmin sorts before
        // zuser.
        Assert.Equal([Admin, User], dashboard!.Sessions.Select(s => s.RpcId).Order());
        Assert.All(dashboard.Sessions, s => Assert.True(s.IsWebActive && s.CanTerminate));
        Assert.Equal(HttpStatusCode.OK, terminated.StatusCode);
        // The user's old cookie is now refused with 401, so termination ended the session itself
        // rather than just a cookie.
        Assert.Equal(HttpStatusCode.Unauthorized, (await user.GetAsync("/api/session/current")).StatusCode);
    }

    [Fact]
    public async Task The_dashboard_counts_users_with_desktop_processes_in_the_contract_and_in_the_active_database()
    {
        var admin = await _app.SignInAsync();
        var factory = _app.Services.GetRequiredService<ZendazaDbContextFactory>();
        // Three desktop-process rows with high ids: two for User in database A and one for a user
        // named other in database B.
        CdbProcess[] processes =
        [
            new() { ProcessId = 990001, RpcId = User, DbId = "A", Program = "pay" },
            new() { ProcessId = 990002, RpcId = User, DbId = "A", Program = "gl" },
            new() { ProcessId = 990003, RpcId = "other", DbId = "B", Program = "pay" },
        ];
        using (var cdb = factory.CreateCommonDbContext(HostFixture.Contract))
        {
            cdb.CdbProcesses.AddRange(processes);
            cdb.SaveChanges();
        }
        try
        {
            var dashboard = await admin.GetFromJsonAsync<UserSessionDashboard>("/api/user-sessions");

            // User and other both have processes in the contract, giving 2; only User has one in
            // A, the database of 10014A, giving 1; other has no web session, so it is counted but
            // not listed.
            Assert.Equal((2, 1, "10014A"), (dashboard!.ActiveContractUsers, dashboard.ActiveDbUsers, dashboard.ActiveDatabase));
            var user = Assert.Single(dashboard.Sessions, s => s.RpcId == User);
            Assert.Equal(2, user.ProcessCount);
            // User's two processes are expected to be numbered as windows 1 and 2.
            Assert.Equal([1, 2], user.Processes.Select(p => p.WindowNumber));
            Assert.DoesNotContain(dashboard.Sessions, s => s.RpcId == "other");
        }
        finally
        {
            using var cdb = factory.CreateCommonDbContext(HostFixture.Contract);
            // A fresh context removes the inserted rows by their id range, because the context
            // used for the insert has already been disposed.
            cdb.CdbProcesses.RemoveRange(cdb.CdbProcesses.Where(p => p.ProcessId >= 990001 && p.ProcessId <= 990003));
            cdb.SaveChanges();
        }
    }

    [Fact]
    public async Task The_controllers_refuse_outsiders_unknown_groups_protected_users_and_low_levels()
    {
        var admin = await _app.SignInAsync();
        var user = await _app.SignInAsync(User, UserPassword);

        // A non-admin gets 403 from the admin endpoints, and an unknown group such as wheel gets
        // 400 even for the admin.
        Assert.Equal(HttpStatusCode.Forbidden, (await user.PostAsJsonAsync("/api/session-reaper", new SessionReaperSettings())).StatusCode);
        Assert.Equal(HttpStatusCode.Forbidden, (await user.GetAsync("/api/user-groups/zendaza_admins")).StatusCode);
        Assert.Equal(HttpStatusCode.BadRequest, (await admin.GetAsync("/api/user-groups/wheel")).StatusCode);
        // Terminating mulisu is refused even for the admin, and the user cannot end the admin's
        // session; the last check confirms the admin's own session survived these refused calls.
        Assert.Equal(HttpStatusCode.Forbidden, (await admin.PostAsync("/api/user-sessions/mulisu/terminate", null)).StatusCode);
        Assert.Equal(HttpStatusCode.Forbidden, (await user.PostAsync($"/api/user-sessions/{Admin}/terminate", null)).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await admin.GetAsync("/api/session/current")).StatusCode);
    }
}

using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Options;
using MiriLor.DatabaseORM;
using MiriLor.DatabaseORM.Objects.Common;
using MiriLor.DatabaseORM.Objects.Contract;
using MiriLor.ZendazaSystem.Control;

namespace BackEnd.Tests.Web;

/// <summary>
/// The web app as its Program.cs builds it, on the host's databases (use it from [Collection("host")]).
/// Clients follow no redirects and carry cookies by hand, so a test can keep using a cookie the
/// server has since dropped, as another open page of the same session would. (Any type of the app's
/// assembly names its entry point; its Program stays internal beside the daemon's.)
/// Nothing seeds a licence: the factory gives its tests <see cref="Limit"/> licences and takes them away when disposed.
/// </summary>
public sealed class WebAppFactory : WebApplicationFactory<DradaRex.WebUI.Services.Broadway.BroadwayManager>
{
    public const string Admin = "zadmin", AdminPassword = "zadmin-test";
    public const string User = "zuser", UserPassword = "zuser-test";
    public const int Limit = 5;

    public WebAppFactory() => SetLicences(Limit);

    protected override void Dispose(bool disposing)
    {
        SetLicences(null);
        base.Dispose(disposing);
    }

    /// <summary>
    /// Removes the licence rows of contract 10014 (key 9040 and the expiry, in cdb10014's cdb_mulicontrols and in the
    /// mulicontrols of 10014A and 10014B), then, unless <paramref name="limit"/> is null, sets each limit to it.
    /// </summary>
    public static void SetLicences(int? limit)
    {
        var factory = new ZendazaDbContextFactory(Options.Create(new ZendazaDatabaseOptions()));
        string[] keys = [((int)ZendazaControlKey.LicenseCount).ToString(), ((int)ZendazaControlKey.LicenseExpirationDate).ToString()];
        using (var cdb = factory.CreateCommonDbContext(HostFixture.Contract))
        {
            cdb.CdbZendazaControls.RemoveRange(cdb.CdbZendazaControls.Where(c => keys.Contains(c.CertCtl)));
            if (limit is not null)
                cdb.CdbZendazaControls.Add(new CdbZendazaControl { CertCtl = keys[0], DataStuff = limit.ToString() });
            cdb.SaveChanges();
        }
        foreach (var database in new[] { "10014A", "10014B" })
        {
            using var contract = factory.CreateContractDbContext(database, HostFixture.Contract);
            contract.ZendazaControls.RemoveRange(contract.ZendazaControls.Where(c => keys.Contains(c.CertCtl)));
            if (limit is not null)
                contract.ZendazaControls.Add(new ZendazaControl { CertCtl = keys[0], DataStuff = limit.ToString() });
            contract.SaveChanges();
        }
    }

    public HttpClient Browser(string? cookie = null)
    {
        var client = CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false, HandleCookies = false });
        if (cookie is not null)
            client.DefaultRequestHeaders.Add("Cookie", cookie);
        return client;
    }

    /// <summary>Posts the sign-in form (with its antiforgery token) the way the browser does.</summary>
    public async Task<HttpResponseMessage> PostLoginAsync(string username, string password)
    {
        var form = await Browser().GetAsync("/login");
        var html = await form.Content.ReadAsStringAsync();
        var token = Regex.Match(html, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;
        var client = Browser(Cookies(form));
        return await client.PostAsync("/login", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["username"] = username,
            ["password"] = password,
            ["__RequestVerificationToken"] = token
        }));
    }

    /// <summary>A client carrying the session cookie of a successful sign-in.</summary>
    public async Task<HttpClient> SignInAsync(string username = Admin, string password = AdminPassword)
    {
        var response = await PostLoginAsync(username, password);
        Assert.Equal($"/app/{username}", response.Headers.Location?.OriginalString);
        return Browser(Cookies(response));
    }

    /// <summary>A GET as a browser page load (Accept: text/html).</summary>
    public static Task<HttpResponseMessage> GetPageAsync(HttpClient client, string path)
    {
        var request = new HttpRequestMessage(HttpMethod.Get, path);
        request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("text/html"));
        return client.SendAsync(request);
    }

    private static string Cookies(HttpResponseMessage response) =>
        string.Join("; ", response.Headers.TryGetValues("Set-Cookie", out var cookies)
            ? cookies.Select(c => c.Split(';')[0])
            : []);
}

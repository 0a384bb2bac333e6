using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Mvc.Testing;

namespace BackEnd.Tests.Web;

/// <summary>
/// The web app as its Program.cs builds it, on the host's databases (use it from [Collection("host")]).
/// Clients follow no redirects and carry cookies by hand, so a test can keep using a cookie the
/// server has since dropped, as another open page of the same session would. (Any type of the app's
/// assembly names its entry point; its Program stays internal beside the daemon's.)
/// </summary>
public sealed class WebAppFactory : WebApplicationFactory<DradaRex.WebUI.Services.Broadway.BroadwayManager>
{
    public const string Admin = "zadmin", AdminPassword = "zadmin-test";
    public const string User = "zuser", UserPassword = "zuser-test";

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

/*
 * Drives the web app end to end through WebAppFactory, mostly signed in as the administrator, and
 * checks redirect locations, status codes, headers and the port that BroadwayManager holds for
 * that user. Every test shares one factory instance, so sessions, the active database and the
 * static licence setting carry over from one test to the next. Tests that change shared state put
 * it back in a finally block. Most tests start with a fresh SignInAsync, and one test checks that
 * a newer sign-in ends the older session.
 */
using System.Net;
using System.Net.Http.Json;
using System.Security.Cryptography;
using DradaRex.WebUI.Contracts;
using DradaRex.WebUI.Services.Broadway;
using Microsoft.Extensions.DependencyInjection;

namespace BackEnd.Tests.Web;

/// <summary>
/// Sign-in, the application frame and the session's life, through the web app's own Program.cs on
/// the converged databases of contract 10014, with the factory's licences.
/// </summary>
[Collection("host")]
public sealed class WebAppTests : IClassFixture<WebAppFactory>
{
    /// <summary>
    /// This is the shared fixture. The BroadwayManager that the tests resolve from its Services is
    /// the one whose ports the endpoints report.
    /// </summary>
    private readonly WebAppFactory _app;

    public WebAppTests(WebAppFactory app)
    {
        _app = app;
    }

    [Fact]
    public async Task The_administrator_signs_in_to_a_running_broadway_display_on_the_current_database()
    {
        var client = await _app.SignInAsync();

        var current = await client.GetFromJsonAsync<CurrentSessionResponse>("/api/session/current");
        Assert.Equal(WebAppFactory.Admin, current!.Username);
        Assert.True(current.IsActive);
        Assert.Equal("10014A", current.ActiveDatabase);

        // The port is read before the frame is fetched, and the frame's src must contain this same
        // port. This ties the page to the display that was started at sign-in.
        var port = _app.Services.GetRequiredService<BroadwayManager>().GetPort(WebAppFactory.Admin);
        var frame = await client.GetStringAsync($"/frame/{WebAppFactory.Admin}");
        Assert.Contains($"src=\"/zendaza/{WebAppFactory.Admin}/{port}/\"", frame);
    }

    [Theory]
    [InlineData(WebAppFactory.Admin, "wrong", "/login?failed=true&reason=login_failed")]
    [InlineData(WebAppFactory.Admin, WebAppFactory.AdminPassword, "/login?failed=true&reason=licence_limit_reached&db=")]
    public async Task Sign_in_is_refused_for_a_wrong_password_and_to_everyone_while_no_licence_is_set(string username, string password, string location)
    {
        // Licences are static on the factory, so clearing them affects every test, and the finally
        // block restores Limit so later tests can sign in. The wrong-password case also runs with
        // no licence set, yet its location says login_failed and not licence_limit_reached, which
        // shows the password failure is the one reported.
        WebAppFactory.SetLicences(null);
        try
        {
            var response = await _app.PostLoginAsync(username, password);

            Assert.Equal(location, response.Headers.Location?.OriginalString);
            // This passes when there is no Set-Cookie header, or when none of the headers sets the
            // authentication cookie. Checking Contains first avoids GetValues throwing on a
            // missing header.
            Assert.False(response.Headers.Contains("Set-Cookie") && response.Headers.GetValues("Set-Cookie").Any(c => c.StartsWith(".AspNetCore.Cookies=")));
        }
        finally
        {
            WebAppFactory.SetLicences(WebAppFactory.Limit);
        }
    }

    [Fact]
    public async Task A_newer_sign_in_ends_the_older_session_pages_are_redirected_and_calls_refused()
    {
        var first = await _app.SignInAsync();
        // The second client is discarded; only its effect of ending the first session matters.
        await _app.SignInAsync();

        // A page request from the ended session is redirected to /session-terminated, while an API
        // call below gets 401 with the reason in X-Session-Terminated.
        var page = await WebAppFactory.GetPageAsync(first, $"/app/{WebAppFactory.Admin}");
        Assert.Equal("/session-terminated", page.Headers.Location?.OriginalString);

        var call = await first.GetAsync("/api/session/current");
        Assert.Equal(HttpStatusCode.Unauthorized, call.StatusCode);
        Assert.Equal("Your session was replaced by a newer sign-in.", call.Headers.GetValues("X-Session-Terminated").Single());

        // The ended session can still load /session-terminated, so the redirect above lands on a
        // page that renders.
        Assert.Equal(HttpStatusCode.OK, (await WebAppFactory.GetPageAsync(first, "/session-terminated")).StatusCode);
    }

    [Fact]
    public async Task The_keep_alive_needs_the_served_broadway_script_hash_and_a_mismatch_ends_the_session()
    {
        var client = await _app.SignInAsync();
        var script = await client.GetByteArrayAsync("/js/broadway.js");

        // The expected hash is the lowercase hex SHA-256 of the exact bytes served at
        // /js/broadway.js.
        var alive = await client.PostAsJsonAsync("/api/session/keepalive", new { hash = Convert.ToHexStringLower(SHA256.HashData(script)) });
        Assert.Equal(HttpStatusCode.OK, alive.StatusCode);

        // Any other value gives 409 Conflict. The following asserts show the mismatch also stops
        // the display, so GetPort returns 0, and ends the session, so calls get 401.
        var tampered = await client.PostAsJsonAsync("/api/session/keepalive", new { hash = "0000" });
        Assert.Equal(HttpStatusCode.Conflict, tampered.StatusCode);
        Assert.Equal(0, _app.Services.GetRequiredService<BroadwayManager>().GetPort(WebAppFactory.Admin));
        Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("/api/session/current")).StatusCode);
    }

    [Fact]
    public async Task Logout_stops_the_display_and_time_out_keeps_it_but_ends_the_session_s_pages()
    {
        var broadway = _app.Services.GetRequiredService<BroadwayManager>();

        var client = await _app.SignInAsync();
        var logout = await client.GetAsync("/account/logout");
        Assert.Equal("/login", logout.Headers.Location?.OriginalString);
        // GetPort reports 0 once the display has stopped.
        Assert.Equal(0, broadway.GetPort(WebAppFactory.Admin));

        client = await _app.SignInAsync();
        var timeout = await client.GetAsync("/account/timeout");
        Assert.Equal("/login", timeout.Headers.Location?.OriginalString);
        // Unlike logout, timeout leaves the display running, but the session's calls now carry
        // their own termination reason.
        Assert.NotEqual(0, broadway.GetPort(WebAppFactory.Admin));
        var call = await client.GetAsync("/api/session/current");
        Assert.Equal("Your session timed out.", call.Headers.GetValues("X-Session-Terminated").Single());
    }

    [Fact]
    public async Task A_second_window_opens_once()
    {
        var client = await _app.SignInAsync();

        Assert.Equal(HttpStatusCode.OK, (await client.PostAsync("/api/window/spawn", null)).StatusCode);
        var again = await client.PostAsync("/api/window/spawn", null);
        Assert.Equal(HttpStatusCode.Conflict, again.StatusCode);
        Assert.StartsWith("You already have a second window running", await again.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Switching_database_moves_the_session_and_refuses_a_database_outside_the_contract()
    {
        var client = await _app.SignInAsync();
        try
        {
            // The switch endpoint reports the outcome as a bool in the body, so the refusal of
            // 10014Z shows up as false and not as an error status.
            Assert.True(await (await client.PostAsJsonAsync("/api/database/switch", new SwitchDatabaseRequest { Database = "10014B" })).Content.ReadFromJsonAsync<bool>());
            Assert.Equal("10014B", (await client.GetFromJsonAsync<DatabaseList>("/api/database"))!.Current);
            Assert.False(await (await client.PostAsJsonAsync("/api/database/switch", new SwitchDatabaseRequest { Database = "10014Z" })).Content.ReadFromJsonAsync<bool>());
        }
        finally
        {
            // This switches back to 10014A, which the sign-in test expects as the active database
            // on the shared fixture.
            await client.PostAsJsonAsync("/api/database/switch", new SwitchDatabaseRequest { Database = "10014A" });
        }
    }

    [Theory]
    [InlineData("/login", "Sign in")]
    [InlineData("/access-denied", "Access denied.")]
    [InlineData("/Error", "Something went wrong.")]
    public async Task The_status_pages_render_for_anyone(string path, string heading)
    {
        // Browser() gives a client with no sign-in, which shows these pages need no session.
        var page = await WebAppFactory.GetPageAsync(_app.Browser(), path);

        Assert.Equal(HttpStatusCode.OK, page.StatusCode);
        Assert.Contains($"<h1>{heading}</h1>", await page.Content.ReadAsStringAsync());
    }
}

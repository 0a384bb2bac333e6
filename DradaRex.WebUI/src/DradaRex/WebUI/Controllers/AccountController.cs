/*
 * Ends a signed-in user's session in one of two ways, an explicit logout or a timeout. Both follow
 * the same order: pass the username to BroadwayManager, remove the authentication cookie, reset
 * the Blazor authentication state, then send the browser to /login. The two actions differ only in
 * which BroadwayManager call they make and in that timeout requires an authenticated user.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Server;
using Microsoft.AspNetCore.Mvc;
using DradaRex.WebUI.Services.Broadway;

namespace DradaRex.WebUI.Controllers;

public sealed class AccountController : Controller
{
    private readonly BroadwayManager _broadwayManager;

    public AccountController(BroadwayManager broadwayManager)
    {
        _broadwayManager = broadwayManager;
    }
    
    /// <summary>
    /// AllowAnonymous lets a request with an expired or missing cookie still reach sign-out and the
    /// redirect; the username is then null and the BroadwayManager call is skipped.
    /// </summary>
    [AllowAnonymous]
    [HttpGet("/account/logout")]
    public async Task<IActionResult> Logout()
    {
        var username = User.FindFirstValue(ClaimTypes.Name);
        
        if (!string.IsNullOrEmpty(username))
        {
            _broadwayManager.StopSession(username);
        }
        
        await HttpContext.SignOutAsync(CookieAuthenticationDefaults.AuthenticationScheme);
        ClearBlazorAuthenticationState();
        return Redirect("/login");
    }

    [Authorize]
    [HttpGet("/account/timeout")]
    public async Task<IActionResult> Timeout()
    {
        var username = User.FindFirstValue(ClaimTypes.Name);
        
        if (!string.IsNullOrEmpty(username))
        {
            _broadwayManager.MarkAsTimedOut(username);
        }
        
        await HttpContext.SignOutAsync(CookieAuthenticationDefaults.AuthenticationScheme);
        ClearBlazorAuthenticationState();
        return Redirect("/login");
    }

    /// <summary>
    /// Swaps in an empty, unauthenticated principal so Blazor components stop seeing the old user;
    /// nothing changes unless the registered provider is a ServerAuthenticationStateProvider.
    /// </summary>
    private void ClearBlazorAuthenticationState()
    {
        var provider = HttpContext.RequestServices.GetService<AuthenticationStateProvider>();
        
        if (provider is ServerAuthenticationStateProvider serverProvider)
        {
            serverProvider.SetAuthenticationState(
                Task.FromResult(new AuthenticationState(
                    new ClaimsPrincipal(new ClaimsIdentity()))));
        }
    }
    
    
}

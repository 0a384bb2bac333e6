/*
 * Anonymous page that SessionTerminationMiddleware redirects browsers to when a session ends; it
 * has no logic and is not cached.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;

namespace DradaRex.WebUI.Pages;

[AllowAnonymous]
[ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
public sealed class SessionTerminatedModel : PageModel
{
    public void OnGet()
    {
    }
}

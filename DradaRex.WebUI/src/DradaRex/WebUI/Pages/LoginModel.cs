/*
 * Serves the login form and handles its submission. GET sends a user who is already signed in with
 * the current Broadway session straight to their app page. Otherwise it fills in the contract
 * number, the contract's databases, a prefilled username and an error text taken from the query
 * string. POST signs in through AuthenticationService and redirects either to the user's app page
 * or back to /login with failed, reason and, for a licence limit, db in the query; OnGet turns
 * those parameters into the message.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using DradaRex.WebUI.Exceptions;
using DradaRex.WebUI.Services;
using DradaRex.WebUI.Services.Broadway;
using MiriLor.DatabaseORM.Utilities;
using MiriLor.ZendazaSystem.Info;

namespace DradaRex.WebUI.Pages;

[AllowAnonymous]
[ResponseCache(Location = ResponseCacheLocation.None, NoStore = true)]
public sealed class LoginModel : PageModel
{
    private readonly AuthenticationService _authService;
    private readonly BroadwayManager _broadwayManager;

    public string ContractNumber { get; private set; } = string.Empty;
    public IReadOnlyList<ContractDatabase> ContractDatabases { get; private set; } = Array.Empty<ContractDatabase>(); 
    
    public LoginModel(AuthenticationService authService, BroadwayManager broadwayManager)
    {
        _authService = authService;
        _broadwayManager = broadwayManager;
    }

    public IActionResult OnGet(bool failed, string? reason, string? db)
    {
        var currentSessionKey = User.FindFirst("session_key")?.Value;
        // A valid cookie alone is not enough: a session that BroadwayManager no longer counts as
        // current sees the form again instead of being sent back into the app.
        if (User.Identity?.IsAuthenticated == true &&
            _broadwayManager.IsCurrentSession(User.Identity.Name, currentSessionKey))
        {
            return Redirect($"/app/{User.Identity.Name}");
        }

        ContractNumber = ContractInformation.GetContractNumber();
        ContractDatabases = DatabaseInformation.GetContractDatabases();

        // Prefills the username from the x-zendaza-user request header; null when the header is
        // absent.
        Username = Request.Headers["x-zendaza-user"].FirstOrDefault();

        if (failed)
        {
            // For example, failed=true&reason=licence_limit_reached&db=Main names database Main;
            // the same reason without db gives the general licence text; any other reason,
            // including login_failed, gives "Login failed."
            ErrorMessage = reason switch
            {
                "licence_limit_reached" when !string.IsNullOrWhiteSpace(db) =>
                    $"All licences are in use for database {db}.",
                "licence_limit_reached" => $"All licences are in use.",
                _ => "Login failed."
            };
        }
        
        return Page();
    }
    
    public async Task<IActionResult> OnPostAsync(string username, string password)
    {
        try
        {
            var success = await _authService.LoginAsync(username, password, "b");

            return success
                ? Redirect($"/app/{username}")
                : Redirect("/login?failed=true&reason=login_failed");
        }
        catch (LicenceLimitReachedException ex)
        {
            // The name is escaped because it goes into the query string that OnGet reads back as
            // db.
            var encodedDb = Uri.EscapeDataString(ex.DatabaseName);

            return Redirect(
                $"/login?failed=true&reason=licence_limit_reached&db={encodedDb}");
        }
    }

    public string? Username { get; private set; }
    public string? ErrorMessage { get; private set; }
}

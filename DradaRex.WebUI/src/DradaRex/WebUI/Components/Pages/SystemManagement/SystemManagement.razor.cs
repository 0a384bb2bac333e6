/*
 * Renders the system management page: a guard component given the SysAdmin group name, a header,
 * an optional licence warning, then five management components, each in a full-width column.
 * Whether the warning appears depends on state loaded once at initialisation. The licence status
 * is fetched only when the URL carries setup=licence, and the databases are kept for listing only
 * when none of them is valid.
 */
using System.Security.Claims;
using DradaRex.WebUI.Contracts;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using DradaRex.WebUI.Components;
using DradaRex.WebUI.Components.Security;
using MiriLor.DatabaseORM;
using MiriLor.DatabaseORM.Objects.Login;
using MiriLor.ZendazaSystem.Control;
using MiriLor.ZendazaSystem.Security;

namespace DradaRex.WebUI.Components.Pages.SystemManagement;

[Authorize]
[Route("/v15/system-management")]
public class SystemManagement : ComponentBase
{
    [Inject]
    private ContractLicenceService Licences { get; set; } = default!;

    [Inject]
    private NavigationManager Navigation { get; set; } = default!;

    /// <summary>
    /// Databases whose licence has lapsed, so the page can say so at the moment it matters
    /// rather than leaving someone to discover it through a refused login.
    /// </summary>
    private IReadOnlyList<DatabaseLicence> _unlicensed = Array.Empty<DatabaseLicence>();

    protected override async Task OnInitializedAsync()
    {
        // The query is parsed from the absolute URI. A missing setup key yields an empty value
        // that never equals "licence", so ordinary visits skip the licence lookup entirely.
        if (QueryHelpers.ParseQuery(new Uri(Navigation.Uri).Query).GetValueOrDefault("setup") == "licence")
        {
            var status = await Licences.GetStatusAsync();
            // Copied to an array so rendering reads a fixed snapshot. If any database is valid,
            // the list stays empty and no warning is drawn.
            if (!status.AnyValid)
                _unlicensed = status.Databases.ToArray();
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<ZendazaPageGuard>(0);
        builder.AddComponentParameter(1, "GroupName", UserGroups.SysAdmin);
        builder.CloseComponent();

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "container py-4");
        builder.AddMarkupContent(4,
            "<header class=\"mb-5\"><h2 class=\"fw-bold text-primary\">System Management</h2>" +
            "<p class=\"text-muted\">Configure core system parameters and runtime policies.</p></header>");

        // Sequence 5 is reserved for the warning, so the numbers after it stay the same whether or
        // not it renders, keeping diffs between renders aligned.
        if (_unlicensed.Count > 0)
            RenderLicenceWarning(builder, 5);

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "row g-4");
        // Each section sits in its own region, so every one can reuse sequence numbers 0 to 2
        // internally without clashing.
        RenderSection<SessionReaperManagement>(builder, 8);
        RenderSection<UserGroupManagement>(builder, 9);
        RenderSection<CommonControlsManagement>(builder, 10);
        RenderSection<ContractDatabaseManagement>(builder, 11);
        RenderSection<ContractControlsManagement>(builder, 12);
        builder.CloseElement();

        // Closes the outer container div; the row was closed just above.
        builder.CloseElement();
    }

    private void RenderLicenceWarning(RenderTreeBuilder builder, int sequence)
    {
        // The region gives the warning its own sequence space, so its numbers 0 to 16 do not
        // collide with the outer 6 to 12.
        builder.OpenRegion(sequence);

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "alert alert-warning border-0 shadow-sm rounded-4 mb-4");
        builder.AddAttribute(2, "role", "alert");
        builder.AddMarkupContent(3,
            "<h6 class=\"fw-bold mb-2\"><i class=\"fa-solid fa-key me-2\"></i>\n" +
            "        Set a licence expiry before anyone can use this contract\n      </h6>");
        builder.AddMarkupContent(4,
            "<p class=\"mb-2\">\n" +
            "        None of the contract databases has a current licence expiry date. Until one does,\n" +
            "        the Zendaza application refuses every user, and no work can be done in it. Set the\n" +
            "        date under <a href=\"#contract-controls\" class=\"alert-link\">Database Specific\n" +
            "        Controls</a>, choosing each database in turn.\n      </p>");

        builder.OpenElement(5, "ul");
        builder.AddAttribute(6, "class", "list-unstyled small mb-0");
        // Every database reuses sequences 7 to 16, producing one list item per entry that shows
        // its database code, its name and its problem text.
        foreach (var licence in _unlicensed)
        {
            builder.OpenElement(7, "li");
            builder.AddAttribute(8, "class", "d-flex align-items-baseline gap-2 py-1");

            builder.OpenElement(9, "code");
            builder.AddContent(10, licence.Database);
            builder.CloseElement();

            builder.OpenElement(11, "span");
            builder.AddAttribute(12, "class", "fw-semibold");
            builder.AddContent(13, licence.Name);
            builder.CloseElement();

            builder.OpenElement(14, "span");
            builder.AddAttribute(15, "class", "text-muted");
            builder.AddContent(16, licence.Problem);
            builder.CloseElement();

            builder.CloseElement();
        }
        builder.CloseElement();

        builder.CloseElement();

        builder.CloseRegion();
    }

    /// <summary>
    /// Wraps a parameterless component in a col-12 column so each section spans the full row; the
    /// IComponent constraint lets the builder open it by type.
    /// </summary>
    private static void RenderSection<TComponent>(RenderTreeBuilder builder, int sequence)
        where TComponent : IComponent
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "col-12");
        builder.OpenComponent<TComponent>(2);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseRegion();
    }
}

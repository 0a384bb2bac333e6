/*
 * Renders the top navigation bar for signed-in users. It shows links to the user's own app and
 * documents areas, built from the identity name, and a logoff link. A right-aligned group holds
 * session management and a system management split button, each shown only when a security check
 * passes. Everything visible sits inside AuthorizeView's Authorized fragment, so an
 * unauthenticated visitor gets an empty bar, but the topnav.js script element is emitted for every
 * visitor because it lies outside that view. Two URL tests on the injected NavigationManager are
 * read at render time: one adds a WebAssembly-interactive window button on app pages, the other
 * highlights the dropdown toggle on system management pages.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.JSInterop;
using DradaRex.WebUI.Client.Components;
using MiriLor.ZendazaSystem.Security;

namespace DradaRex.WebUI.Components.Layout
{
    public class TopNav : ComponentBase
    {
        /// <summary>
        /// Supplies the current absolute URL that both properties below test, so it must be
        /// injected before the first render reads them.
        /// </summary>
        [Inject]
        private NavigationManager NavigationManager { get; set; }

        private bool IsSysMgmtActive => NavigationManager.Uri.Contains("/v15/system-management");

        private bool IsAppPage => NavigationManager.Uri.Contains("/app/", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// The integer first argument of each builder call is a fixed sequence number that the
        /// renderer uses to diff successive renders. They must stay unique and in source order,
        /// including inside the IsAppPage branch, even though that branch is skipped on some
        /// renders.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<Microsoft.AspNetCore.Components.Authorization.AuthorizeView>(0);
            // The context passed to this fragment carries the authenticated user whose name is
            // used to build the per-user links below.
            __builder.AddAttribute(1, "Authorized", (Microsoft.AspNetCore.Components.RenderFragment<Microsoft.AspNetCore.Components.Authorization.AuthenticationState>)((AuthenticationState context) => (Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) => {
                __builder2.OpenElement(2, "div");
                __builder2.AddAttribute(3, "class", "top-row px-4");
                __builder2.AddAttribute(4, "style", "background-color: lightgray; justify-content: flex-start;");
                __builder2.AddAttribute(5, "b-kqp61v6te2");
                __builder2.OpenComponent<Microsoft.AspNetCore.Components.Routing.NavLink>(6);
                __builder2.AddComponentParameter(7, "class", (object?)"btn");
                // If the identity name is alice, the link is /app/alice. When Identity or Name is
                // null, the concatenation yields just /app/.
                __builder2.AddComponentParameter(8, "href", (object?)("/app/" + context.User.Identity?.Name));
                // With Prefix matching, the link receives nav-active for any URL under its href.
                // For example, /app/alice/settings still highlights the Zendaza App link.
                __builder2.AddComponentParameter(9, "Match", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.Routing.NavLinkMatch>(Microsoft.AspNetCore.Components.Routing.NavLinkMatch.Prefix));
                __builder2.AddComponentParameter(10, "ActiveClass", (object?)"nav-active");
                __builder2.AddAttribute(11, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) =>
                {
                    __builder3.AddMarkupContent(12, "Zendaza App\n      ");
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(13, "\n      ");
                __builder2.OpenComponent<Microsoft.AspNetCore.Components.Routing.NavLink>(14);
                __builder2.AddComponentParameter(15, "class", (object?)"btn");
                __builder2.AddComponentParameter(16, "href", (object?)("/doc/" + context.User.Identity?.Name));
                __builder2.AddComponentParameter(17, "Match", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.Routing.NavLinkMatch>(Microsoft.AspNetCore.Components.Routing.NavLinkMatch.Prefix));
                __builder2.AddComponentParameter(18, "ActiveClass", (object?)"nav-active");
                __builder2.AddAttribute(19, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) =>
                {
                    __builder3.AddMarkupContent(20, "Documents\n      ");
                }));
                __builder2.CloseComponent();

                // The window button appears only when IsAppPage holds at the time this fragment
                // renders. Its sequence number stays the same whether or not the branch runs.
                if (IsAppPage)
                {
                    __builder2.OpenComponent<SpawnWindowButton>(21);
                    // Only this child component is made interactive in the browser through
                    // WebAssembly; the surrounding links are unaffected by this setting.
                    var b = Microsoft.AspNetCore.Components.Web.RenderMode.InteractiveWebAssembly;
                    __builder2.AddComponentRenderMode(b);
                    __builder2.CloseComponent();
                }

                __builder2.OpenComponent<Microsoft.AspNetCore.Components.Routing.NavLink>(22);
                __builder2.AddComponentParameter(23, "class", (object?)"btn");
                __builder2.AddComponentParameter(24, "href", (object?)"/account/logout");
                // Turns off enhanced navigation for this link, so the browser makes a full request
                // to the logout endpoint instead of a client-side page patch.
                __builder2.AddComponentParameter(25, "data-enhance-nav", (object?)"false");
                // Passed through NavLink as a plain HTML attribute. The inline script sets a flag
                // on the top-level window before the browser follows the link.
                __builder2.AddComponentParameter(26, "onclick", (object?)"window.top.isNormalLogout = true;");
                __builder2.AddAttribute(27, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) =>
                {
                    __builder3.AddMarkupContent(28, "\n        Logoff\n      ");
                }));
                __builder2.CloseComponent();
                // An empty container with the fixed id taskbar sits between the left links and the
                // right-aligned group. It is emitted as static markup, so the renderer never diffs
                // its contents.
                __builder2.AddMarkupContent(29, "\n      <div id=\"taskbar\" b-kqp61v6te2></div>\n      ");
                __builder2.OpenElement(30, "div");
                // In the flex row, margin-left auto pushes this group to the far right, even
                // though the outer row is set to justify its items from the start.
                __builder2.AddAttribute(31, "style", "margin-left: auto; display: flex; align-items: center;");
                __builder2.AddAttribute(32, "b-kqp61v6te2");
                __builder2.OpenComponent<Components.Security.ZendazaSecurityLevel>(33);
                // Session management is shown only when the user has at least level one (read) on
                // UserSessionManagement, as ZendazaSecurityLevel decides.
                __builder2.AddComponentParameter(34, "Feature", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MiriLor.ZendazaSystem.Security.SecurityFeature>(SecurityFeature.UserSessionManagement));
                __builder2.AddComponentParameter(35, "RequiredLevel", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MiriLor.ZendazaSystem.Security.SecurityLevel>(SecurityLevel.LEVEL_ONE));
                __builder2.AddAttribute(36, "Authorized", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) =>
                {
                    __builder3.OpenComponent<Microsoft.AspNetCore.Components.Routing.NavLink>(37);
                    __builder3.AddComponentParameter(38, "class", (object?)"btn");
                    __builder3.AddComponentParameter(39, "href", (object?)"/v15/user-session-management");
                    __builder3.AddComponentParameter(40, "Match", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.Routing.NavLinkMatch>(Microsoft.AspNetCore.Components.Routing.NavLinkMatch.Prefix));
                    __builder3.AddComponentParameter(41, "ActiveClass", (object?)"nav-active");
                    __builder3.AddAttribute(42, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) =>
                    {
                        __builder4.AddMarkupContent(43, "\n              User Session Management\n            ");
                    }));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(44, "\n        ");
                // The System Management split button is shown only when ZendazaSecurityGroup
                // treats the user as a member of UserGroups.SysAdmin. Otherwise the InGroup
                // fragment adds nothing.
                __builder2.OpenComponent<Components.Security.ZendazaSecurityGroup>(45);
                __builder2.AddComponentParameter(46, "GroupName", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(UserGroups.SysAdmin));
                __builder2.AddAttribute(47, "InGroup", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) =>
                {
                    __builder3.OpenElement(48, "div");
                    __builder3.AddAttribute(49, "class", "btn-group");
                    __builder3.AddAttribute(50, "b-kqp61v6te2");
                    __builder3.OpenComponent<Microsoft.AspNetCore.Components.Routing.NavLink>(51);
                    __builder3.AddComponentParameter(52, "class", (object?)"btn");
                    __builder3.AddComponentParameter(53, "href", (object?)"/v15/system-management");
                    __builder3.AddComponentParameter(54, "Match", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.Routing.NavLinkMatch>(Microsoft.AspNetCore.Components.Routing.NavLinkMatch.Prefix));
                    __builder3.AddComponentParameter(55, "ActiveClass", (object?)"nav-active");
                    __builder3.AddAttribute(56, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) =>
                    {
                        __builder4.AddMarkupContent(57, "\n                System Management\n              ");
                    }));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(58, "\n              ");
                    __builder3.OpenElement(59, "button");
                    __builder3.AddAttribute(60, "type", "button");
                    // The toggle shares the active look with the System Management link by
                    // appending nav-active when IsSysMgmtActive holds. Otherwise the class string
                    // ends with a trailing space, which has no effect.
                    __builder3.AddAttribute(61, "class", "btn dropdown-toggle dropdown-toggle-split border-0 " + (IsSysMgmtActive ? "nav-active" : ""));
                    // Bootstrap's dropdown behaviour reads this attribute in the browser to open
                    // the menu that follows. aria-expanded starts false and is managed on the
                    // client side.
                    __builder3.AddAttribute(62, "data-bs-toggle", "dropdown");
                    __builder3.AddAttribute(63, "aria-expanded", "false");
                    __builder3.AddAttribute(64, "b-kqp61v6te2");
                    __builder3.AddMarkupContent(65, "<span class=\"visually-hidden\" b-kqp61v6te2>Toggle Dropdown</span>");
                    __builder3.CloseElement();
                    __builder3.AddMarkupContent(66, "\n              ");
                    // Each menu item is a plain anchor to a fragment of /v15/system-management,
                    // such as #session-reaper. Every one of them makes IsSysMgmtActive true once
                    // the browser is on that page.
                    __builder3.AddMarkupContent(67, "<ul class=\"dropdown-menu dropdown-menu-end shadow border-0 rounded-3 mt-2\" b-kqp61v6te2><li b-kqp61v6te2><a class=\"dropdown-item py-2\" href=\"/v15/system-management#session-reaper\" b-kqp61v6te2><i class=\"fa-solid fa-clock-rotate-left me-2 text-primary opacity-75\" b-kqp61v6te2></i>Session Reaper</a></li>\n                <li b-kqp61v6te2><a class=\"dropdown-item py-2\" href=\"/v15/system-management#user-groups\" b-kqp61v6te2><i class=\"fa-solid fa-users-gear me-2 text-primary opacity-75\" b-kqp61v6te2></i>User Group Management</a></li>\n                <li b-kqp61v6te2><a class=\"dropdown-item py-2\" href=\"/v15/system-management#common-controls\" b-kqp61v6te2><i class=\"fa-solid fa-building-shield me-2 text-primary opacity-75\" b-kqp61v6te2></i>Common Contract Controls</a></li>\n                <li b-kqp61v6te2><a class=\"dropdown-item py-2\" href=\"/v15/system-management#contract-database-management\" b-kqp61v6te2><i class=\"fa-solid fa-database me-2 text-primary opacity-75\" b-kqp61v6te2></i>Contract Database Management</a></li>\n                <li b-kqp61v6te2><a class=\"dropdown-item py-2\" href=\"/v15/system-management#contract-controls\" b-kqp61v6te2><i class=\"fa-solid fa-database me-2 text-primary opacity-75\" b-kqp61v6te2></i>Database Specific Controls</a></li></ul>");
                    __builder3.CloseElement();
                }));
                __builder2.CloseComponent();
                __builder2.CloseElement();
                __builder2.CloseElement();
            }));
            // Unauthenticated users get an empty fragment, so no bar content is rendered for them
            // at all.
            __builder.AddAttribute(68, "NotAuthorized", (Microsoft.AspNetCore.Components.RenderFragment<Microsoft.AspNetCore.Components.Authorization.AuthenticationState>)((AuthenticationState context) => (Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
            {
            }));
            __builder.CloseComponent();
            __builder.AddMarkupContent(69, "\n\n");
            // The script tag is outside AuthorizeView, so it is emitted on every render for every
            // user. Its src is resolved through the component's Assets collection rather than
            // written as a literal path.
            __builder.OpenElement(70, "script");
            __builder.AddAttribute(71, "src", Assets["js/topnav.js"]);
            __builder.AddAttribute(72, "b-kqp61v6te2");
            __builder.CloseElement();
        }

        [Inject]
        private IJSRuntime JSRuntime { get; set; }

        [Inject]
        private AuthenticationStateProvider AuthenticationStateProvider { get; set; }
    }
}

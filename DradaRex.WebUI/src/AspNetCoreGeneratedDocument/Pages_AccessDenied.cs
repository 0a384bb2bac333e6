/*
 * Serves a fixed "access denied" status page at /access-denied. ExecuteAsync picks the shared
 * _StatusLayout, sets the page title in view data, then writes one block of static HTML. The page
 * offers a link to the site root and a button that returns to the previous browser history entry.
 * No model value is read, so every request gets the same markup. The Razor runtime assigns the
 * injected helper properties before rendering, and ViewData and Model cast the page context's view
 * data to AccessDeniedModel.
 */
namespace AspNetCoreGeneratedDocument
{
    using System.Text.Encodings.Web;
    using System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Authorization;

    /// <summary>
    /// Razor Pages uses this metadata to bind the class to its page identifier and to the
    /// /access-denied route.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Pages/AccessDenied.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("RouteTemplate", "/access-denied")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Pages_AccessDenied : global::Microsoft.AspNetCore.Mvc.RazorPages.Page
    {
        #pragma warning disable 1998
        /// <summary>
        /// Nothing inside is awaited, so warning 1998 is turned off and the returned task has
        /// already finished by the time the method returns.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // The layout and title must be set before the body is written, because the layout
            // wraps this output and reads Title from ViewData.
            Layout = "_StatusLayout";
            ViewData["Title"] = "Access denied";
            // WriteLiteral emits the text without HTML encoding, so this markup goes to the
            // response exactly as written.
            WriteLiteral("\n<main class=\"status-page\">\n  <section class=\"status-page__panel\" role=\"alert\">\n    <p class=\"status-page__eyebrow\">ZENDAZA V15</p>\n    <h1>Access denied.</h1>\n    <p>You do not have permission to access this resource.</p>\n    <p class=\"status-page__reference\">If this seems incorrect, contact your system administrator.</p>\n    <div class=\"status-page__actions\">\n      <a class=\"btn btn-primary\" href=\"/\">Return to sign in</a>\n      <button class=\"btn btn-outline-secondary\" type=\"button\" onclick=\"history.back()\">Go back</button>\n    </div>\n  </section>\n</main>\n");
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public IHtmlHelper<global::DradaRex.WebUI.Pages.AccessDeniedModel> Html { get; private set; } = default!;
        /// <summary>
        /// The cast requires view data typed for AccessDeniedModel; if PageContext is null,
        /// ViewData is null and reading Model throws.
        /// </summary>
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary<global::DradaRex.WebUI.Pages.AccessDeniedModel> ViewData => (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary<global::DradaRex.WebUI.Pages.AccessDeniedModel>)PageContext?.ViewData;
        public global::DradaRex.WebUI.Pages.AccessDeniedModel Model => ViewData.Model;
    }
}

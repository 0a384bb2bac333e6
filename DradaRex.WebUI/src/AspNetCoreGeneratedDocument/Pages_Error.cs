/*
 * Serves the error status page at /Error inside _StatusLayout, with an optional request reference.
 * ExecuteAsync writes a fixed heading and apology, then adds a reference paragraph only when the
 * ErrorModel allows it, and ends with a link back to the site root. The page model must set
 * ShowRequestId and RequestId before rendering, because the output here depends only on those two
 * values. ViewData and Model expose the page context's view data typed as ErrorModel.
 */
namespace AspNetCoreGeneratedDocument
{
    using System.Text.Encodings.Web;
    using System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Authorization;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Pages/Error.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("RouteTemplate", "/Error")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Pages_Error : global::Microsoft.AspNetCore.Mvc.RazorPages.Page
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            Layout = "_StatusLayout";
            ViewData["Title"] = "Something went wrong";
            WriteLiteral("\n<main class=\"status-page\">\n  <section class=\"status-page__panel\" role=\"alert\">\n    <p class=\"status-page__eyebrow\">ZENDAZA V15</p>\n    <h1>Something went wrong.</h1>\n    <p>We could not complete that request. The incident has been recorded for investigation.</p>\n\n");
            // The reference block is skipped completely when ShowRequestId is false; when it is
            // true, a RequestId of "abc" renders as Reference: <code>abc</code>.
            if (Model.ShowRequestId)
            {
                WriteLiteral("      <p class=\"status-page__reference\">\n        Reference: <code>");
                // Write HTML-encodes its argument, unlike WriteLiteral, so characters such as < or
                // & in the request id appear as text and are not read as markup.
                Write(Model.RequestId);
                WriteLiteral("</code>\n      </p>\n");
            }
            // This closing markup runs on both branches, so section and main are always closed
            // whether or not the reference was shown.
            WriteLiteral("\n    <a class=\"btn btn-primary\" href=\"/\">Return to sign in</a>\n  </section>\n</main>\n");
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
        public IHtmlHelper<global::DradaRex.WebUI.Pages.ErrorModel> Html { get; private set; } = default!;
        /// <summary>
        /// The cast requires view data created for ErrorModel; a null PageContext makes this
        /// property null and the Model lookup throw.
        /// </summary>
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary<global::DradaRex.WebUI.Pages.ErrorModel> ViewData => (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary<global::DradaRex.WebUI.Pages.ErrorModel>)PageContext?.ViewData;
        public global::DradaRex.WebUI.Pages.ErrorModel Model => ViewData.Model;
    }
}

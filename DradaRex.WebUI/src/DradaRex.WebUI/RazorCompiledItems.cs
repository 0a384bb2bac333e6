using AspNetCoreGeneratedDocument;
using Microsoft.AspNetCore.Razor.Hosting;

// The two pages compiled ahead in ../AspNetCoreGeneratedDocument have no .cshtml here; these
// entries are how MVC finds them (the Razor compiler writes one for each .cshtml it compiles).
[assembly: RazorCompiledItem(typeof(Pages_AccessDenied), "mvc.1.0.razor-page", "/Pages/AccessDenied.cshtml")]
[assembly: RazorCompiledItem(typeof(Pages_Error), "mvc.1.0.razor-page", "/Pages/Error.cshtml")]

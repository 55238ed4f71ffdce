using System.Collections.Generic;
using System.IO;
using Melteria.Inventory.Web;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Volo.Abp.AspNetCore.Mvc.UI;

// Starts the web app: ABP adds and initializes the inventory module, then the pipeline serves page
// scripts, authenticates, authorizes and maps the Razor Pages and the login endpoint.
var builder = WebApplication.CreateBuilder(args);
var application = await builder.Services.AddApplicationAsync<InventoryWebModule>();
var app = builder.Build();
// Initialization runs the modules' startup, including creating the database, before any request is
// served.
await application.InitializeAsync(app.Services);

// The pages' scripts are served from beside the pages, under /Pages.
app.UseStaticFiles(new StaticFileOptions
{
    FileProvider = new PhysicalFileProvider(Path.Combine(app.Environment.ContentRootPath, "Pages")),
    RequestPath = "/Pages",
    ContentTypeProvider = new FileExtensionContentTypeProvider(new Dictionary<string, string> { [".js"] = "text/javascript" })
});
// Authentication has to run before authorization, so the cookie's user and permission claims exist
// when policies are checked.
app.UseAuthentication();
app.UseAuthorization();
app.MapRazorPages();
app.MapAccountLogin();
app.Run();

/*
 * Test host that runs the real program against a fresh SQLite file in the temp folder. Clients do
 * not follow redirects and keep cookies, so one sign-in lasts for the client's later requests.
 * SignInAsync fails for any user name that configuration does not list under Users.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;

namespace Melteria.Inventory.Web.Tests;

/// <summary>
/// The real program on a SQLite file of its own, with the user "tester" granted Inventory.Alerts and Inventory.Boms.
/// </summary>
public class InventoryFactory : WebApplicationFactory<Program>
{
    /// <summary>
    /// A new Guid file name for each factory keeps tests from sharing a database.
    /// </summary>
    private readonly string _database = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        // UseSetting overrides the app's configuration, so AddDbContext picks up this connection
        // string. Users:tester:0 and :1 are the two children that the login endpoint turns into
        // permission claims.
        builder.UseSetting("ConnectionStrings:Default", "Data Source=" + _database);
        builder.UseSetting("Users:tester:0", "Inventory.Alerts");
        builder.UseSetting("Users:tester:1", "Inventory.Boms");
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        // The file is deleted only after base disposal has stopped the host that uses it.
        File.Delete(_database);
    }

    public HttpClient CreateAnonymousClient() =>
        CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });

    public async Task<HttpClient> SignInAsync(string userName)
    {
        // EnsureSuccessStatusCode throws if the login endpoint answers Unauthorized for a user
        // name with no Users section.
        var client = CreateAnonymousClient();
        (await client.GetAsync("/Account/Login?userName=" + userName)).EnsureSuccessStatusCode();
        return client;
    }

    /// <summary>
    /// Adds entities of any mapped types in one save through a scoped context. EF Core assigns Guid
    /// keys when they are added, so callers can read ids such as order.Id afterwards.
    /// </summary>
    public async Task SeedAsync(params object[] entities)
    {
        using var scope = Services.CreateScope();
        var dbContext = scope.ServiceProvider.GetRequiredService<InventoryDbContext>();
        dbContext.AddRange(entities);
        await dbContext.SaveChangesAsync();
    }
}

using System.Threading.Tasks;
using Melteria.Inventory.Web.Menus;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.AspNetCore.Mvc.UI;
using Volo.Abp.Modularity;
using Volo.Abp.UI.Navigation;

namespace Melteria.Inventory.Web;

[DependsOn(typeof(AbpStandInModule))]
public class InventoryWebModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpNavigationOptions>(options => options.MenuContributors.Add(new InventoryMenuContributor()));
        context.Services.AddLocalization();
        context.Services.AddRazorPages().AddViewLocalization();
        // The connection string "Default" is read from configuration each time a context is built,
        // which lets the test factory point every test host at its own file.
        context.Services.AddDbContext<InventoryDbContext>((services, options) =>
            options.UseSqlite(services.GetRequiredService<IConfiguration>().GetConnectionString("Default")));
    }

    public override async Task OnApplicationInitializationAsync(ApplicationInitializationContext context)
    {
        // AddDbContext registers the context as scoped, so it is resolved and disposed inside a
        // scope of its own.
        using var scope = context.ServiceProvider.CreateScope();
        // EnsureCreated builds the tables only when the database does not exist yet; an existing
        // file is left untouched, so later model changes are not applied to it.
        await scope.ServiceProvider.GetRequiredService<InventoryDbContext>().Database.EnsureCreatedAsync();
    }
}

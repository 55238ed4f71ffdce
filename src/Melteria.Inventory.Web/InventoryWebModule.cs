using Melteria.Inventory.Web.Menus;
using Microsoft.Extensions.DependencyInjection;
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
    }
}

/*
 * Builds the inventory section of the "Main" navigation menu: one top-level item, named by
 * InventoryMenus.Prefix, that holds eight child links to page routes. Each child is shown only to
 * authenticated users who hold the permission of the same name. ConfigureMenuAsync runs for each
 * menu being built and hands off to ConfigureMainMenuAsync only for the menu named "Main". All
 * labels come from the InventoryResource localizer.
 */
using System.Threading.Tasks;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.UI.Navigation;
using Melteria.Inventory.Localization;
using Microsoft.Extensions.Localization;

namespace Melteria.Inventory.Web.Menus;

public class InventoryMenuContributor : IMenuContributor
{
    public async Task ConfigureMenuAsync(MenuConfigurationContext context)
    {
        var l = context.GetLocalizer<InventoryResource>();

        // Any other menu name returns without adding items, so inventory links appear only in the
        // main menu.
        if (context.Menu.Name == "Main")
        {
            await ConfigureMainMenuAsync(context, l);
        }
    }

    private Task ConfigureMainMenuAsync(MenuConfigurationContext context, IStringLocalizer l)
    {
        // The parent has no URL and serves as a group; its order of 1000 places it among the other
        // top-level main-menu items.
        var menuItem = new ApplicationMenuItem(
            InventoryMenus.Prefix,
            l["Menu:Inventory"],
            icon: "fa fa-boxes-stacked",
            order: 1000);

        // All children share order 1000, so their order values do not set their positions relative
        // to each other.
        menuItem.AddItem(
            new ApplicationMenuItem(
                "Inventory.Consumables",
                l["Consumables"],
                url: "/Consumables",
                icon: "fa fa-box",
                order: 1000
            ).RequireAuthenticated().RequirePermissions("Inventory.Consumables")
        );

        menuItem.AddItem(
            new ApplicationMenuItem(
                "Inventory.BranchStock",
                l["BranchStock"],
                url: "/BranchStock",
                icon: "fa fa-warehouse",
                order: 1000
            ).RequireAuthenticated().RequirePermissions("Inventory.BranchStock")
        );

        menuItem.AddItem(
            new ApplicationMenuItem(
                "Inventory.Movements",
                l["Movements"],
                url: "/Movements",
                icon: "fa fa-right-left",
                order: 1000
            ).RequireAuthenticated().RequirePermissions("Inventory.Movements")
        );

        menuItem.AddItem(
            new ApplicationMenuItem(
                "Inventory.Boms",
                l["Boms"],
                url: "/Boms",
                icon: "fa fa-sitemap",
                order: 1000
            ).RequireAuthenticated().RequirePermissions("Inventory.Boms")
        );

        // This child and the three after it use localization keys with a "Menu:" prefix, while the
        // first four use bare keys. A changed key must match an entry in the resource.
        menuItem.AddItem(
            new ApplicationMenuItem(
                "Inventory.Alerts",
                l["Menu:InventoryAlerts"],
                url: "/Alerts",
                icon: "fa fa-triangle-exclamation",
                order: 1000
            ).RequireAuthenticated().RequirePermissions("Inventory.Alerts")
        );

        menuItem.AddItem(
            new ApplicationMenuItem(
                "Inventory.Suppliers",
                l["Menu:Suppliers"],
                url: "/Suppliers",
                icon: "fa fa-truck",
                order: 1000
            ).RequireAuthenticated().RequirePermissions("Inventory.Suppliers")
        );

        menuItem.AddItem(
            new ApplicationMenuItem(
                "Inventory.PurchaseOrders",
                l["Menu:PurchaseOrders"],
                url: "/PurchaseOrders",
                icon: "fa fa-file-invoice",
                order: 1000
            ).RequireAuthenticated().RequirePermissions("Inventory.PurchaseOrders")
        );

        menuItem.AddItem(
            new ApplicationMenuItem(
                "Inventory.StockCounts",
                l["Menu:StockCounts"],
                url: "/StockCounts",
                icon: "fa fa-list-check",
                order: 1000
            ).RequireAuthenticated().RequirePermissions("Inventory.StockCounts")
        );

        // The parent is added to the menu once, with all eight children already attached.
        context.Menu.AddItem(menuItem);

        // No awaited work happens here, so a completed task is returned.
        return Task.CompletedTask;
    }
}

/*
 * Holds the name that InventoryMenuContributor gives the top-level inventory menu item.
 */
namespace Melteria.Inventory.Web.Menus;

public class InventoryMenus
{
    public const string Prefix = "Inventory";
}

/*
 * Base page model that makes the inventory localization resource the default for its pages' texts.
 */
using Melteria.Inventory.Localization;
using Volo.Abp.AspNetCore.Mvc.UI.RazorPages;

namespace Melteria.Inventory.Web.Pages;

public abstract class InventoryPageModel : AbpPageModel
{
    protected InventoryPageModel()
    {
        LocalizationResourceType = typeof(InventoryResource);
    }
}

/*
 * Page model that stores an injected inventory string localizer and declares no handlers of its
 * own.
 */
using Microsoft.Extensions.Localization;
using Melteria.Inventory.Localization;

namespace Melteria.Inventory.Web.Pages.BranchStock.CreateEditModal
{
    public class IndexModel : InventoryPageModel
    {
        /// <summary>
        /// Get-only, so only this class's constructor assigns it; derived pages can read it.
        /// </summary>
        protected IStringLocalizer<InventoryResource> L { get; }

        public IndexModel(IStringLocalizer<InventoryResource> localizer)
        {
            L = localizer;
        }
    }
}

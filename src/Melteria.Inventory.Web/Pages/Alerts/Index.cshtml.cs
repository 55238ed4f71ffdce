/*
 * Serves the alerts page behind the "Inventory.Alerts" policy; OnGet loads nothing, so the page
 * renders without server-side data.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Volo.Abp.AspNetCore.Mvc.UI.RazorPages;

namespace Melteria.Inventory.Web.Pages.Alerts
{
    [Authorize("Inventory.Alerts")]
    public class IndexModel : InventoryPageModel
    {
        public void OnGet()
        {
        }
    }
}

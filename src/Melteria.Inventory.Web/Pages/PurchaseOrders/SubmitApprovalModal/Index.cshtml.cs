/*
 * Backs a modal page whose GET handler only records the requested purchase order id for the view
 * to render.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.Extensions.Localization;
using Melteria.Inventory.Localization;
using Melteria.Inventory.Permissions;
using Volo.Abp.AspNetCore.Mvc.UI.RazorPages;

namespace Melteria.Inventory.Web.Pages.PurchaseOrders.SubmitApprovalModal;

public class IndexModel : AbpPageModel
{
    public Guid Id { get; set; }

    public IndexModel()
    {
        // Localized strings on this page are resolved from InventoryResource.
        LocalizationResourceType = typeof(InventoryResource);
    }

    public Task OnGetAsync(Guid id)
    {
        Id = id;
        // Nothing is awaited, so an already completed task is returned.
        return Task.CompletedTask;
    }
}

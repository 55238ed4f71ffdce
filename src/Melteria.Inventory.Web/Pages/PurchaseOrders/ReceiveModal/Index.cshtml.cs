/*
 * Razor page model for a receive modal: on GET it loads one purchase order by the bound Id and
 * keeps only the lines not yet fully received, so the view can list them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melteria.Inventory.Localization;
using Melteria.Inventory.PurchaseOrders;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Localization;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.UI.Navigation;

namespace Melteria.Inventory.Web.Pages.PurchaseOrders.ReceiveModal
{
    [Authorize(InventoryPermissions.PurchaseOrders.Default)]
    public class IndexModel : InventoryPageModel
    {
        private readonly IPurchaseOrdersAppService _purchaseOrdersAppService;

        /// <summary>
        /// SupportsGet lets the Id from the GET request bind before OnGetAsync runs.
        /// </summary>
        [BindProperty(SupportsGet = true)]
        public Guid Id { get; set; }

        public List<PurchaseOrderLineDto> ReceivableLines { get; set; } = [];

        public IndexModel(IPurchaseOrdersAppService purchaseOrdersAppService)
        {
            _purchaseOrdersAppService = purchaseOrdersAppService;
        }

        public async Task OnGetAsync()
        {
            var dto = await _purchaseOrdersAppService.GetAsync(Id);

            // A line ordered 10 and received 4 stays; received 10 or more drops out.
            ReceivableLines = [.. dto.Lines.Where(x => x.ReceivedQty < x.OrderedQty)];
        }
    }
}

/*
 * Loads a purchase order together with its lines and copies each line into a DTO.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.DependencyInjection;

namespace Melteria.Inventory.PurchaseOrders;

public class PurchaseOrdersAppService(InventoryDbContext dbContext) : IPurchaseOrdersAppService, ITransientDependency
{
    public async Task<PurchaseOrderDto> GetAsync(Guid id)
    {
        // Include loads the lines in the same query. FirstAsync throws when no order has this id;
        // the service bill lookup returns NotFound in that case instead.
        var order = await dbContext.PurchaseOrders.Include(x => x.Lines).FirstAsync(x => x.Id == id);
        return new PurchaseOrderDto
        {
            Lines = [.. order.Lines.Select(line => new PurchaseOrderLineDto
            {
                Id = line.Id,
                ConsumableName = line.ConsumableName,
                OrderedQty = line.OrderedQty,
                ReceivedQty = line.ReceivedQty
            })]
        };
    }
}

/*
 * Contract for loading one purchase order with its lines as a DTO.
 */
using System;
using System.Threading.Tasks;

namespace Melteria.Inventory.PurchaseOrders;

public interface IPurchaseOrdersAppService
{
    Task<PurchaseOrderDto> GetAsync(Guid id);
}

/*
 * Shapes handed to pages for a purchase order: its lines, each with an id, a consumable name and
 * the ordered and received quantities.
 */
using System;
using System.Collections.Generic;

namespace Melteria.Inventory.PurchaseOrders;

public class PurchaseOrderDto
{
    public List<PurchaseOrderLineDto> Lines { get; set; } = [];
}

public class PurchaseOrderLineDto
{
    public Guid Id { get; set; }

    public string ConsumableName { get; set; } = "";

    public decimal OrderedQty { get; set; }

    public decimal ReceivedQty { get; set; }
}

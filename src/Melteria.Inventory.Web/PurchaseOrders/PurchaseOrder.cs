/*
 * EF Core entities for a purchase order and its lines. Each line names one consumable and holds
 * its ordered and received quantities.
 */
using System;
using System.Collections.Generic;

namespace Melteria.Inventory.PurchaseOrders;

public class PurchaseOrder
{
    public Guid Id { get; set; }

    public List<PurchaseOrderLine> Lines { get; set; } = [];
}

public class PurchaseOrderLine
{
    public Guid Id { get; set; }

    public string ConsumableName { get; set; } = "";

    public decimal OrderedQty { get; set; }

    public decimal ReceivedQty { get; set; }
}

using System;
using System.Collections.Generic;

namespace Melteria.Inventory.ServiceBoms;

/// <summary>
/// A service's bill of materials: the consumables that one service uses, for one branch or for all.
/// </summary>
public class ServiceBom
{
    public Guid Id { get; set; }

    public Guid ServiceId { get; set; }

    public Guid? BranchId { get; set; }

    public List<ServiceBomLine> Lines { get; set; } = [];
}

public class ServiceBomLine
{
    public Guid Id { get; set; }

    public Guid ConsumableId { get; set; }

    public decimal Quantity { get; set; }
}

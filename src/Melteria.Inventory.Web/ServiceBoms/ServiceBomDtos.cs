/*
 * Shapes for a service bill of materials: a service, an optional branch, and lines of consumable
 * and quantity. The create/update input carries only the service and branch.
 */
using System;
using System.Collections.Generic;

namespace Melteria.Inventory.ServiceBoms;

public class ServiceBomDto
{
    public Guid ServiceId { get; set; }

    public Guid? BranchId { get; set; }

    public List<ServiceBomLineDto> Lines { get; set; } = [];
}

public class ServiceBomLineDto
{
    public Guid ConsumableId { get; set; }

    public decimal Quantity { get; set; }
}

public class CreateUpdateServiceBomDto
{
    public Guid ServiceId { get; set; }

    public Guid? BranchId { get; set; }
}

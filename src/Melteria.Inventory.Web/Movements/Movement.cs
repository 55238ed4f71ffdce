using System;

namespace Melteria.Inventory.Movements;

/// <summary>
/// A change in the stock of one consumable at one branch; a reversal carries the opposite quantity.
/// </summary>
public class Movement
{
    public Guid Id { get; set; }

    public Guid ConsumableId { get; set; }

    public Guid BranchId { get; set; }

    public decimal Quantity { get; set; }

    public bool IsReversed { get; set; }

    /// <summary>
    /// The movement that this one reverses; null unless this is a reversal.
    /// </summary>
    public Guid? ReversalOfId { get; set; }

    public string? Reason { get; set; }
}

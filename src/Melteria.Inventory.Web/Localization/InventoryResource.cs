namespace Melteria.Inventory.Localization;

/// <summary>
/// Names the module's texts, InventoryResource.resx beside this file.
/// </summary>
public class InventoryResource
{
}

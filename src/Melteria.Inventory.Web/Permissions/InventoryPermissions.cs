/*
 * Permission name strings per feature, matched exactly against the signed-in user's permission
 * claims.
 */
namespace Melteria.Inventory.Permissions;

public static class InventoryPermissions
{
    public static class PurchaseOrders
    {
        public const string Default = "Inventory.PurchaseOrders";
    }

    public static class Movements
    {
        public const string Default = "Inventory.Movements";
    }
}

/*
 * EF Core context for service bills of materials, purchase orders and movements; each property
 * returns the context's Set for that entity on every access.
 */
using Melteria.Inventory.Movements;
using Melteria.Inventory.PurchaseOrders;
using Melteria.Inventory.ServiceBoms;
using Microsoft.EntityFrameworkCore;

namespace Melteria.Inventory;

public class InventoryDbContext(DbContextOptions<InventoryDbContext> options) : DbContext(options)
{
    public DbSet<ServiceBom> ServiceBoms => Set<ServiceBom>();

    public DbSet<PurchaseOrder> PurchaseOrders => Set<PurchaseOrder>();

    public DbSet<Movement> Movements => Set<Movement>();
}

/*
 * Tests for the bill-of-materials edit modal and the purchase-order receive modal. Each test seeds
 * data through its own factory and reads the rendered HTML as admin. It also checks that tester,
 * with only its two configured permissions, is refused with 403.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Melteria.Inventory.PurchaseOrders;
using Melteria.Inventory.ServiceBoms;
using Xunit;

namespace Melteria.Inventory.Web.Tests;

public class StoreTests
{
    [Fact]
    public async Task Bom_form_is_filled_from_an_existing_bill_and_blank_for_an_unknown_one()
    {
        using var factory = new InventoryFactory();
        // Quantities 2.5 and 0.75 check that decimal values reach the page's JSON exactly as
        // written.
        var bom = new ServiceBom
        {
            ServiceId = Guid.NewGuid(),
            BranchId = Guid.NewGuid(),
            Lines = [new() { ConsumableId = Guid.NewGuid(), Quantity = 2.5m }, new() { ConsumableId = Guid.NewGuid(), Quantity = 0.75m }]
        };
        await factory.SeedAsync(bom);
        var admin = await factory.SignInAsync("admin");

        var html = await admin.GetStringAsync("/Boms/CreateEditModal?id=" + bom.Id);
        // A random id has no bill, so the service's NotFound must render an empty form, not an
        // error.
        var blank = await admin.GetStringAsync("/Boms/CreateEditModal?id=" + Guid.NewGuid());
        // Tester's grants, Inventory.Alerts and Inventory.Boms, are expected not to open this
        // page.
        var tester = await (await factory.SignInAsync("tester")).GetAsync("/Boms/CreateEditModal?id=" + bom.Id);

        Assert.Contains($"{{\"consumableId\":\"{bom.Lines[0].ConsumableId}\",\"quantity\":2.5}}", html);
        Assert.Contains($"{{\"consumableId\":\"{bom.Lines[1].ConsumableId}\",\"quantity\":0.75}}", html);
        Assert.Contains($"var initialBranchId = `{bom.BranchId}`;", html);
        Assert.Contains($"var initialServiceId = `{bom.ServiceId}`;", html);
        // An unknown bill gives an empty line array and an empty service id in the script.
        Assert.Contains("var existingLines = [];", blank);
        Assert.Contains("var initialServiceId = ``;", blank);
        Assert.Equal(HttpStatusCode.Forbidden, tester.StatusCode);
    }

    [Fact]
    public async Task Receive_offers_only_lines_with_quantity_outstanding()
    {
        using var factory = new InventoryFactory();
        // Gloves is fully received, 10 of 10, so it must be left out. Syringes has 10 - 4 = 6
        // outstanding, which the page shows as 6.0 both in data-outstanding and in the label.
        var order = new PurchaseOrder
        {
            Lines =
            [
                new() { ConsumableName = "Gloves", OrderedQty = 10, ReceivedQty = 10 },
                new() { ConsumableName = "Syringes", OrderedQty = 10, ReceivedQty = 4 }
            ]
        };
        await factory.SeedAsync(order);

        var html = await (await factory.SignInAsync("admin")).GetStringAsync("/PurchaseOrders/ReceiveModal?id=" + order.Id);
        // Tester is expected to be refused here as well, with 403.
        var tester = await (await factory.SignInAsync("tester")).GetAsync("/PurchaseOrders/ReceiveModal?id=" + order.Id);

        Assert.DoesNotContain("Gloves", html);
        Assert.Contains($"<option value=\"{order.Lines[1].Id}\" data-outstanding=\"6.0\">", html);
        Assert.Contains("Syringes (6.0 outstanding)", html);
        Assert.Equal(HttpStatusCode.Forbidden, tester.StatusCode);
    }
}

/*
 * Gets pages through the factory and checks their HTML. It covers menu filtering by the tester's
 * permissions and the challenge and 403 on /Alerts. It also checks that two modal pages render
 * their texts and ids for an anonymous client.
 */
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace Melteria.Inventory.Web.Tests;

public class PageTests
{
    [Fact]
    public async Task Menu_shows_only_the_links_the_user_is_granted()
    {
        using var factory = new InventoryFactory();
        var client = await factory.SignInAsync("tester");

        var html = await client.GetStringAsync("/Alerts");

        // Inventory is the parent item with no URL. The menu manager keeps such an item only while
        // at least one of its children stays visible.
        Assert.Contains("<a>Inventory</a>", html);
        Assert.Contains("<a href=\"/Alerts\">Inventory alerts</a>", html);
        Assert.Contains("<a href=\"/Boms\">Bills of materials</a>", html);
        // Looking for /Consumables anywhere in the page checks that filtering really removes a
        // link, not only that granted links render.
        Assert.DoesNotContain("/Consumables", html);
    }

    [Fact]
    public async Task Alerts_challenges_anonymous_users_and_refuses_users_without_permission()
    {
        using var factory = new InventoryFactory();

        var anonymous = await factory.CreateAnonymousClient().GetAsync("/Alerts");
        var viewer = await (await factory.SignInAsync("viewer")).GetAsync("/Alerts");

        // Because redirects are not followed, the challenge shows up as the 302 itself.
        Assert.Equal(HttpStatusCode.Redirect, anonymous.StatusCode);
        Assert.StartsWith("/Account/Login", anonymous.Headers.Location!.AbsolutePath);
        Assert.Equal(HttpStatusCode.Forbidden, viewer.StatusCode);
    }

    [Fact]
    public async Task Branch_stock_form_renders_with_its_texts()
    {
        using var factory = new InventoryFactory();

        var html = await factory.CreateAnonymousClient().GetStringAsync("/BranchStock/CreateEditModal");

        Assert.Contains("<label class=\"form-label\">Branch</label>", html);
        Assert.Contains("<button type=\"submit\" class=\"btn btn-primary\" id=\"save\">Save</button>", html);
    }

    [Fact]
    public async Task Submit_approval_writes_the_order_id_into_poId()
    {
        using var factory = new InventoryFactory();

        // The Guid in the query string must reach the page's script inside a template literal.
        var html = await factory.CreateAnonymousClient().GetStringAsync("/PurchaseOrders/SubmitApprovalModal?id=3fa85f64-5717-4562-b3fc-2c963f66afa6");

        Assert.Contains("var poId = `3fa85f64-5717-4562-b3fc-2c963f66afa6`;", html);
    }
}

/*
 * End-to-end tests of movement reversal through the ReverseModal page. xUnit builds a new instance
 * for each test, so each test gets its own factory and database with one seeded movement of
 * quantity 5. Every post first gets the page to obtain its antiforgery token. The results are then
 * read straight from the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Melteria.Inventory.Movements;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Melteria.Inventory.Web.Tests;

public class MovementTests : IDisposable
{
    private readonly InventoryFactory _factory = new();
    private readonly Movement _movement = new() { ConsumableId = Guid.NewGuid(), BranchId = Guid.NewGuid(), Quantity = 5 };

    [Fact]
    public async Task Clerk_reverses_a_movement_once()
    {
        await _factory.SeedAsync(_movement);
        var clerk = await _factory.SignInAsync("clerk");

        // These calls run in order against one database. The first reversal succeeds and the
        // second is refused because the movement is now reversed. The reversal, picked out because
        // its id differs, is refused as a reversal, and a random id gives NotFound.
        var reversed = await PostReverseAsync(clerk, _movement.Id.ToString());
        var again = await PostReverseAsync(clerk, _movement.Id.ToString());
        var movements = await GetMovementsAsync();
        var reversal = movements.Single(x => x.Id != _movement.Id);
        var ofReversal = await PostReverseAsync(clerk, reversal.Id.ToString());
        var unknown = await PostReverseAsync(clerk, Guid.NewGuid().ToString());

        // A successful post is a redirect to /Movements, which is readable because the client does
        // not follow redirects.
        Assert.Equal("/Movements", reversed.Headers.Location!.OriginalString);
        Assert.True(movements.Single(x => x.Id == _movement.Id).IsReversed);
        // Reversing a quantity of 5 gives -5, linked back to the original and carrying the posted
        // reason.
        Assert.Equal((-5m, _movement.Id, "Counted twice"), (reversal.Quantity, reversal.ReversalOfId, reversal.Reason));
        Assert.Equal((_movement.ConsumableId, _movement.BranchId), (reversal.ConsumableId, reversal.BranchId));
        Assert.Equal("The movement is already reversed.", await again.Content.ReadAsStringAsync());
        Assert.Equal("A reversal can't be reversed.", await ofReversal.Content.ReadAsStringAsync());
        // NotFound carries no error messages, so the handler falls back to the status name.
        Assert.Equal("NotFound", await unknown.Content.ReadAsStringAsync());
        // Only one reversal was saved, so the three refused posts wrote nothing.
        Assert.Equal(2, (await GetMovementsAsync()).Count);
    }

    [Fact]
    public async Task Reversal_is_refused_without_sign_in_permission_or_a_valid_id()
    {
        await _factory.SeedAsync(_movement);

        // The modal page itself loads for all three clients; each refusal happens on the post.
        var anonymous = await PostReverseAsync(_factory.CreateAnonymousClient(), _movement.Id.ToString());
        var viewer = await PostReverseAsync(await _factory.SignInAsync("viewer"), _movement.Id.ToString());
        var invalid = await PostReverseAsync(await _factory.SignInAsync("clerk"), "not-a-guid");

        // The service's Unauthorized becomes challenge(), and the cookie scheme answers it with a
        // redirect to its default login path.
        Assert.StartsWith("/Account/Login", anonymous.Headers.Location!.AbsolutePath);
        Assert.Equal(HttpStatusCode.Forbidden, viewer.StatusCode);
        Assert.Equal("The request is not valid.", await invalid.Content.ReadAsStringAsync());
        // None of the refused posts changed the seeded movement.
        Assert.False(Assert.Single(await GetMovementsAsync()).IsReversed);
    }

    public void Dispose() => _factory.Dispose();

    private static async Task<HttpResponseMessage> PostReverseAsync(HttpClient client, string id)
    {
        // The GET also sets the antiforgery cookie on the client, and that cookie must pair with
        // the token posted in the form.
        var page = await client.GetStringAsync("/Movements/ReverseModal?id=" + id);
        // The pattern depends on the attribute order name, type, value written for the hidden
        // token field; if it stops matching, the post fails antiforgery validation.
        var token = Regex.Match(page, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;
        return await client.PostAsync("/Movements/ReverseModal", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["Id"] = id,
            ["Reason"] = "Counted twice",
            ["__RequestVerificationToken"] = token
        }));
    }

    private async Task<List<Movement>> GetMovementsAsync()
    {
        using var scope = _factory.Services.CreateScope();
        // A fresh scope gives a new context, so the list shows what was saved, not entities
        // tracked by an earlier context.
        return await scope.ServiceProvider.GetRequiredService<InventoryDbContext>().Movements.ToListAsync();
    }
}

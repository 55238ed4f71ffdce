/*
 * Maps a movement reversal to a page response. The page model passes in its service call and its
 * redirect, forbid, challenge, error-count and content helpers as delegates, so the mapping holds
 * no page state of its own.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Ardalis.Result;
using Microsoft.AspNetCore.Mvc;

namespace Melteria.Inventory.Movements;

public static class MovementsOnPostHandlers
{
    /// <summary>
    /// Reverses the movement unless the posted form has errors, and maps the result to the page's answer.
    /// </summary>
    public static async Task<IActionResult> ReverseAsync(
        Guid id,
        string? reason,
        Func<Guid, string?, Task<Result>> reverse,
        Func<string, IActionResult> redirect,
        Func<IActionResult> forbid,
        Func<IActionResult> challenge,
        Func<int> modelStateErrorCount,
        Func<string, IActionResult> content)
    {
        // A form value that fails binding, such as an id that is not a Guid, counts as an error
        // here and stops the request before the service is called.
        if (modelStateErrorCount() > 0)
        {
            return content("The request is not valid.");
        }

        var result = await reverse(id, reason);
        // Ok redirects to the list, and Forbidden and Unauthorized become forbid and challenge.
        // Any other status shows its errors joined by spaces, or the status name when there are
        // none; a NotFound gives "NotFound".
        return result.Status switch
        {
            ResultStatus.Ok => redirect("/Movements"),
            ResultStatus.Forbidden => forbid(),
            ResultStatus.Unauthorized => challenge(),
            _ => content(result.Errors.Any() ? string.Join(" ", result.Errors) : result.Status.ToString())
        };
    }
}

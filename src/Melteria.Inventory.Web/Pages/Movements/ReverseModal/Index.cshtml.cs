/*
 * Binds a movement id and optional reason, then hands the post to a shared handler along with the
 * reverse service call and the page's own result factories.
 */
using System;
using Melteria.Inventory.Movements;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Localization;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.RazorPages;
using System.Threading.Tasks;
using Volo.Abp.Content;

namespace Melteria.Inventory.Web.Pages.Movements.ReverseModal;

/// <summary>
/// Reverse modal: captures <c>Reason</c> and posts the reversal of a movement.
/// </summary>
public class IndexModel(IMovementsAppService movementsAppService) : InventoryPageModel
{
    /// <summary>
    /// Binds on GET as well, so the id that opens the modal is kept in a hidden field for the post.
    /// </summary>
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    [BindProperty]
    public string? Reason { get; set; }

    /// <summary>
    /// The error count is passed as a lambda, so the handler reads model state when it runs.
    /// </summary>
    public Task<IActionResult> OnPostAsync() => MovementsOnPostHandlers.ReverseAsync(
        Id,
        Reason,
        movementsAppService.ReverseAsync,
        Redirect,
        Forbid,
        Challenge,
        () => ModelState.ErrorCount,
        Content);
}

/*
 * Backs the create/edit modal for a service bill of materials. On GET with a non-empty Id, it
 * loads the record through IServiceBomAppService, copies its service and branch into Item, and
 * writes its lines as camel-case JSON to ExistingLinesJson. A missing Id or a failed lookup leaves
 * Item empty and the JSON as "[]". Editing also requires the "Inventory.Boms.Create" policy.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Melteria.Inventory.ServiceBoms;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Volo.Abp.AspNetCore.Mvc.UI.RazorPages;

namespace Melteria.Inventory.Web.Pages.Boms.CreateEditModal;

[Authorize("Inventory.Boms.Create")]
public class IndexModel : InventoryPageModel
{
    private readonly IServiceBomAppService _service;

    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    /// <summary>
    /// Unlike Id, Item has no SupportsGet, so it binds from posted form data only.
    /// </summary>
    [BindProperty]
    public CreateUpdateServiceBomDto Item { get; set; } = new();

    /// <summary>
    /// The "[]" default keeps this a valid JSON array when there is nothing to show.
    /// </summary>
    public string ExistingLinesJson { get; set; } = "[]";

    public IndexModel(IServiceBomAppService service)
    {
        _service = service;
    }

    public async Task OnGetAsync()
    {
        // An empty Guid means a new record, so no lookup is made.
        if (Id != Guid.Empty)
        {
            var result = await _service.GetAsync(Id);
            if (result.IsSuccess && result.Value != null)
            {
                Item = new CreateUpdateServiceBomDto
                {
                    ServiceId = result.Value.ServiceId,
                    BranchId = result.Value.BranchId
                };

                // Null or empty lines keep the "[]" default.
                if (result.Value.Lines != null && result.Value.Lines.Any())
                {
                    ExistingLinesJson = JsonSerializer.Serialize(result.Value.Lines, new JsonSerializerOptions
                    {
                        PropertyNamingPolicy = JsonNamingPolicy.CamelCase
                    });
                }
            }
        }
    }
}

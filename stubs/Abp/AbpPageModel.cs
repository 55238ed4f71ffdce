// Stand-in for ABP's Razor Pages base class, which NuGet does not serve here.
using System;
using Microsoft.AspNetCore.Mvc.RazorPages;

namespace Volo.Abp.AspNetCore.Mvc.UI.RazorPages;

public abstract class AbpPageModel : PageModel
{
    protected Type? LocalizationResourceType { get; set; }
}

// Stand-in for ABP's navigation package, which NuGet does not serve here: the registered contributors build
// the menu "Main", then the items that the current user may not see are dropped.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.UI.Navigation;

public interface IMenuContributor
{
    Task ConfigureMenuAsync(MenuConfigurationContext context);
}

public class AbpNavigationOptions
{
    public List<IMenuContributor> MenuContributors { get; } = [];
}

public class MenuConfigurationContext(ApplicationMenu menu, IServiceProvider serviceProvider)
{
    public ApplicationMenu Menu { get; } = menu;

    public IStringLocalizer GetLocalizer<T>() => serviceProvider.GetRequiredService<IStringLocalizer<T>>();
}

public class ApplicationMenu(string name)
{
    public string Name { get; } = name;

    public List<ApplicationMenuItem> Items { get; } = [];

    public ApplicationMenu AddItem(ApplicationMenuItem item)
    {
        Items.Add(item);
        return this;
    }
}

public class ApplicationMenuItem
{
    public string DisplayName { get; }

    public string? Url { get; }

    public List<ApplicationMenuItem> Items { get; } = [];

    /// <summary>
    /// Checks that the current user must pass to see this item.
    /// </summary>
    public List<Func<IServiceProvider, Task<bool>>> Requirements { get; } = [];

    /// <summary>
    /// In this stub, name, icon and order are discarded, so items stay in the order they were
    /// added. ABP's ApplicationMenuItem keeps these values as properties and sorts items by order.
    /// </summary>
    public ApplicationMenuItem(string name, string displayName, string? url = null, string? icon = null, int order = 1000)
    {
        DisplayName = displayName;
        Url = url;
    }

    public ApplicationMenuItem AddItem(ApplicationMenuItem item)
    {
        Items.Add(item);
        return this;
    }
}

public interface IMenuManager
{
    Task<ApplicationMenu> GetMainMenuAsync();
}

public class MenuManager(IOptions<AbpNavigationOptions> options, IServiceProvider serviceProvider) : IMenuManager, ITransientDependency
{
    public async Task<ApplicationMenu> GetMainMenuAsync()
    {
        var menu = new ApplicationMenu("Main");
        var context = new MenuConfigurationContext(menu, serviceProvider);
        foreach (var contributor in options.Value.MenuContributors)
        {
            await contributor.ConfigureMenuAsync(context);
        }

        await RemoveHiddenAsync(menu.Items);
        return menu;
    }

    private async Task RemoveHiddenAsync(List<ApplicationMenuItem> items)
    {
        foreach (var item in items.ToList())
        {
            if (!await IsShownAsync(item))
            {
                items.Remove(item);
            }
        }
    }

    private async Task<bool> IsShownAsync(ApplicationMenuItem item)
    {
        foreach (var requirement in item.Requirements)
        {
            if (!await requirement(serviceProvider))
            {
                return false;
            }
        }

        await RemoveHiddenAsync(item.Items);
        return item.Url != null || item.Items.Count > 0;
    }
}

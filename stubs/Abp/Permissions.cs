// Stand-in for ABP's authorization package, which NuGet does not serve here: a permission is granted when the
// signed-in user holds a claim of that name, and any policy not otherwise registered asks for that permission.
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.DependencyInjection;
using Volo.Abp.UI.Navigation;

namespace Volo.Abp.Authorization.Permissions;

public interface IPermissionChecker
{
    Task<bool> IsGrantedAsync(string name);
}

/// <summary>
/// ABP's ICurrentUser also exposes the user's id, name, roles and claims; this stub offers only
/// IsAuthenticated.
/// </summary>
public interface ICurrentUser
{
    bool IsAuthenticated { get; }
}

public class PermissionChecker(IHttpContextAccessor httpContextAccessor) : IPermissionChecker, ITransientDependency
{
    public const string ClaimType = "Permission";

    public Task<bool> IsGrantedAsync(string name) =>
        Task.FromResult(httpContextAccessor.HttpContext?.User.HasClaim(ClaimType, name) == true);
}

public class CurrentUser(IHttpContextAccessor httpContextAccessor) : ICurrentUser, ITransientDependency
{
    public bool IsAuthenticated => httpContextAccessor.HttpContext?.User.Identity?.IsAuthenticated == true;
}

public class PermissionPolicyProvider(IOptions<AuthorizationOptions> options) : DefaultAuthorizationPolicyProvider(options)
{
    public override async Task<AuthorizationPolicy?> GetPolicyAsync(string policyName) =>
        await base.GetPolicyAsync(policyName)
        ?? new AuthorizationPolicyBuilder().RequireAuthenticatedUser().RequireClaim(PermissionChecker.ClaimType, policyName).Build();
}

public static class ApplicationMenuItemPermissionExtensions
{
    public static ApplicationMenuItem RequireAuthenticated(this ApplicationMenuItem item)
    {
        item.Requirements.Add(services => Task.FromResult(services.GetRequiredService<ICurrentUser>().IsAuthenticated));
        return item;
    }

    public static ApplicationMenuItem RequirePermissions(this ApplicationMenuItem item, params string[] names)
    {
        item.Requirements.Add(async services =>
        {
            foreach (var name in names)
            {
                if (!await services.GetRequiredService<IPermissionChecker>().IsGrantedAsync(name))
                {
                    return false;
                }
            }

            return true;
        });
        return item;
    }
}

// Stand-in for ABP's web and account modules, which NuGet does not serve here: cookie sign-in at
// GET /Account/Login?userName=NAME, granting the permissions listed in configuration Users:NAME.
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Modularity;

namespace Volo.Abp.AspNetCore.Mvc.UI;

public class AbpStandInModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddHttpContextAccessor();
        context.Services.AddSingleton<IAuthorizationPolicyProvider, PermissionPolicyProvider>();
        context.Services.AddAuthorization();
        context.Services.AddAuthentication(CookieAuthenticationDefaults.AuthenticationScheme).AddCookie(options =>
            options.Events.OnRedirectToAccessDenied = redirect =>
            {
                redirect.Response.StatusCode = StatusCodes.Status403Forbidden;
                return Task.CompletedTask;
            });
    }
}

public static class AccountEndpoints
{
    public static void MapAccountLogin(this IEndpointRouteBuilder endpoints) =>
        endpoints.MapGet("/Account/Login", async (HttpContext http, IConfiguration configuration, string? userName, string? returnUrl) =>
        {
            // Any user name listed in configuration signs in here without a password, unlike ABP's
            // account login page, which checks credentials.
            var user = configuration.GetSection("Users:" + userName);
            if (string.IsNullOrEmpty(userName) || !user.Exists())
            {
                return Results.Unauthorized();
            }

            var claims = user.GetChildren()
                .Select(permission => new Claim(PermissionChecker.ClaimType, permission.Value ?? ""))
                .Append(new Claim(ClaimTypes.Name, userName));
            await http.SignInAsync(new ClaimsPrincipal(new ClaimsIdentity(claims, CookieAuthenticationDefaults.AuthenticationScheme)));
            return returnUrl == null ? Results.Text("Signed in as " + userName) : Results.LocalRedirect(returnUrl);
        });
}

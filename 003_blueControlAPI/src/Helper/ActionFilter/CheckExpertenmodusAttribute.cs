using blueControlAPI.Interface.General;
using blueControlAPI.Resources.Localization;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.Helper.ActionFilter;

/// <summary>
/// Lets the action run only if the group of the signed-in user has the expert mode enabled
/// (<see cref="Benutzergruppe.EnableExpertenmodus"/>); otherwise the request is answered like a
/// missing permission (403, <see cref="UserHasNotTheAuthorization"/>).
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
public sealed class CheckExpertenmodusAttribute : Attribute, IAsyncActionFilter
{
    public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
    {
        var services = context.HttpContext.RequestServices;
        var apiEnvironment = services.GetRequiredService<IApiEnvironment>();
        var benutzer = apiEnvironment.GetUser();
        if (benutzer is not null)
            await apiEnvironment.DbContext.EnsureReferenceLoadedAsync<Benutzer, Benutzergruppe>(benutzer, b => b.Benutzergruppe, context.HttpContext.RequestAborted);

        if (benutzer?.Benutzergruppe?.EnableExpertenmodus == true)
        {
            await next();
            return;
        }

        context.Result = CheckBerechtigungAttribute.ForbiddenResult(CheckBerechtigungAttribute.CreateErrorResponse(services.GetService<IStringLocalizer<L10n>>()));
    }
}

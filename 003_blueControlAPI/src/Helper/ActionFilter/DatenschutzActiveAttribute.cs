using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Resources.Localization;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.Helper.ActionFilter;

/// <summary>
/// Guards the event logs: while the data privacy module (Datenschutz) is active, the action does
/// not run and the request is answered with 403 and <see cref="LicenceDatenschutzIsActive"/>.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
public sealed class DatenschutzActiveAttribute : Attribute, IAsyncActionFilter
{
    public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
    {
        var services = context.HttpContext.RequestServices;
        if (!await services.GetRequiredService<IAnlagenInfo>().DatenschutzModulIsActiveAsync())
        {
            await next();
            return;
        }

        context.Result = CheckBerechtigungAttribute.ForbiddenResult(new StandardErrorDto(new LicenceDatenschutzIsActive(), services.GetService<IStringLocalizer<L10n>>()));
    }
}

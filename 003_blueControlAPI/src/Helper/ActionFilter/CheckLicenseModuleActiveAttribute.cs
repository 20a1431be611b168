using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Resources.Localization;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.Helper.ActionFilter;

/// <summary>
/// Lets the action run only if a valid licence of the given module is stored with a module value
/// above zero; otherwise the request is answered with 403.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
public sealed class CheckLicenseModuleActiveAttribute(LizenzDTO.Modulnummern modulnummer) : Attribute, IAsyncActionFilter
{
    public LizenzDTO.Modulnummern Modulnummer { get; } = modulnummer;

    public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
    {
        var services = context.HttpContext.RequestServices;
        var lizenz = await services.GetRequiredService<ILizenzenManager>().GetLizenzByModulnummerAsync(Modulnummer);

        if (lizenz?.Modulwert is > 0)
        {
            await next();
            return;
        }

        var error = new LicenceWrongModulwert($"This requires an active {Modulnummer}-module");
        context.Result = CheckBerechtigungAttribute.ForbiddenResult(new StandardErrorDto(error, services.GetService<IStringLocalizer<L10n>>()));
    }
}

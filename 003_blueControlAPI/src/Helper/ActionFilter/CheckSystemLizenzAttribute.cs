using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Resources.Localization;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.Helper.ActionFilter;

/// <summary>
/// Lets the action run only if the active base licence is at least the given tier; a missing
/// (<see cref="LizenzDTO.Basislizenzen.Unknown"/>) or lower licence is answered with 403.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
public sealed class CheckSystemLizenzAttribute(LizenzDTO.Basislizenzen mindestLizenz) : Attribute, IAsyncActionFilter
{
    public LizenzDTO.Basislizenzen MindestLizenz { get; } = mindestLizenz;

    public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
    {
        var services = context.HttpContext.RequestServices;
        var basislizenz = await services.GetRequiredService<ILizenzenManager>().GetBasislizenzAsync();

        if (basislizenz != LizenzDTO.Basislizenzen.Unknown && basislizenz >= MindestLizenz)
        {
            await next();
            return;
        }

        CustomException error = MindestLizenz >= LizenzDTO.Basislizenzen.Ultimate
            ? new LicenceUltimateBasislizenzRequired()
            : new LicenceAtLeastAdvancedBasislizenzRequired();
        context.Result = CheckBerechtigungAttribute.ForbiddenResult(new StandardErrorDto(error, services.GetService<IStringLocalizer<L10n>>()));
    }
}

using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.DependencyInjection;

namespace blueControlAPI.Helper.ActionFilter;

/// <summary>
/// Lets the action run only while the system's setup status is not the given one; otherwise it
/// throws <see cref="SystemsettingsSetupIsCompleted"/>, as the setup endpoints do themselves.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
public sealed class CheckIsNotSetupStatusAttribute(SetupStatus setupStatus) : Attribute, IAsyncActionFilter
{
    public SetupStatus SetupStatus { get; } = setupStatus;

    public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
    {
        var systemeinstellungenManager = context.HttpContext.RequestServices.GetRequiredService<ISystemeinstellungenManager>();
        if (await systemeinstellungenManager.GetSetupStatusAsync() == SetupStatus)
            throw new SystemsettingsSetupIsCompleted();

        await next();
    }
}

using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Resources.Localization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.Helper.ActionFilter;

/// <summary>
/// Lets the action run only if the group of the signed-in user holds at least one of the given
/// permission objects; otherwise the request is answered with 403 and the standard error body of
/// <see cref="UserHasNotTheAuthorization"/>. The lookup is the one of
/// <see cref="IBenutzergruppeBerechtigungenManager.IsBenutzerBerechtigtAsync"/> for the current user.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
public sealed class CheckBerechtigungAttribute : Attribute, IAsyncActionFilter
{
    public CheckBerechtigungAttribute(params BenutzergruppeBerechtigungDTO.BerechtigungsobjektId[] gewünschteBenutzergruppenBerechtigungen)
    {
        GewünschteBenutzergruppenBerechtigungen = gewünschteBenutzergruppenBerechtigungen;
    }

    /// <summary>
    /// Any one of them suffices; an empty list lets no one through.
    /// </summary>
    public IReadOnlyList<BenutzergruppeBerechtigungDTO.BerechtigungsobjektId> GewünschteBenutzergruppenBerechtigungen { get; }

    public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
    {
        var services = context.HttpContext.RequestServices;
        var berechtigungenManager = services.GetRequiredService<IBenutzergruppeBerechtigungenManager>();

        foreach (var berechtigungsobjektId in GewünschteBenutzergruppenBerechtigungen)
        {
            if (!await berechtigungenManager.IsBenutzerBerechtigtAsync(berechtigungsobjektId)) continue;

            await next();
            return;
        }

        context.Result = ForbiddenResult(CreateErrorResponse(services.GetService<IStringLocalizer<L10n>>()));
    }

    /// <summary>
    /// The error body of a refused request.
    /// </summary>
    public static StandardErrorDto CreateErrorResponse(IStringLocalizer<L10n>? loc = null) => new(new UserHasNotTheAuthorization(), loc);

    internal static ObjectResult ForbiddenResult(StandardErrorDto error) => new(error) { StatusCode = StatusCodes.Status403Forbidden };
}

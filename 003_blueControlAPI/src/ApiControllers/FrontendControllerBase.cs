/*
 * Base for frontend controllers: each subclass inherits the Bearer authentication requirement, the
 * shared source-generated JSON context, and helpers that write typed JSON Ok and Forbid results
 * through TypedResultsMethods.
 */
using System.Text.Json.Serialization.Metadata;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Resources.Localization;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.ApiControllers;

[Authorize(AuthenticationSchemes = "Bearer")]
public abstract class FrontendControllerBase(IApiEnvironment apiEnvironment) : AnyController(apiEnvironment)
{
    /// <summary>
    /// Static, so derived controllers and the static helpers below all read type info from the one
    /// Default context.
    /// </summary>
    internal static FrontendControllerSerializerContext SerializerContext => FrontendControllerSerializerContext.Default;

    protected static JsonOkResult<TValue> Ok<TValue>(TValue? value, JsonTypeInfo<TValue> jsonTypeInfo) => TypedResultsMethods.Ok(value, jsonTypeInfo);

    /// <summary>
    /// Builds a typed Forbid result for a user who lacks the required authorization.
    /// </summary>
    protected static JsonForbidResult<StandardErrorDto> BuildUnauthorizedForbidResult()
    {
        UserHasNotTheAuthorization exception = new();
        // The error is built with no localizer and with devEnv fixed to false, independent of the
        // environment the API runs in.
        StandardErrorDto errorDto = new(exception, localizer: null, devEnv: false);
        return TypedResultsMethods.Forbid(errorDto, SerializerContext.StandardErrorDto);
    }
}

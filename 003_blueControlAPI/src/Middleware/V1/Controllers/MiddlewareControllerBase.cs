using blueControlAPI.ApiControllers;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Authorization;
using System.Diagnostics.CodeAnalysis;

namespace blueControlAPI.Middleware.V1.Controllers
{
    /// <summary>
    /// Base class for API controllers that require authorization.
    /// </summary>
    [Authorize(AuthenticationSchemes = "Middleware")]
    [CheckLicenseModuleActive(LizenzDTO.Modulnummern.BlueConnect)]
    [MiddlewareLogging]
    public abstract class MiddlewareControllerBase : AnyController
    {
        /// <summary>
        /// These names label server-sent events, so clients rely on these exact strings.
        /// </summary>
        public const string SseEventTypeProgress = "progress";
        public const string SseEventTypeResult = "result";
        public const string SseEventTypeError = "error";

        /// <summary>
        /// Authorization with the Middleware scheme, the licence check and logging come from the
        /// class attributes, so every derived controller inherits them.
        /// </summary>
        protected MiddlewareControllerBase(IApiEnvironment apiEnvironment) : base(apiEnvironment) { }

        /// <summary>
        /// Provides access to the default <see cref="MiddlewareControllerSerializerContext"/> instance.
        /// </summary>
        internal static MiddlewareControllerSerializerContext SerializerContext => MiddlewareControllerSerializerContext.Default;



        /// <summary>
        /// Translates the specified string value if it is translatable otherwise returns the original value.
        /// Enforced English language for translation (also if the user's language is different) to ensure consistency with the middleware.
        /// Translated coding and decoding is used by MIDDLEWARE client and SHOULD NOT be translated by the client.
        /// Client should decide what to do with the coded values.
        /// </summary>
        /// <param name="value">The string value to translate.</param>
        /// <returns>The translated string, or <paramref name="value"/> if no translation was identified or value is null.</returns>
        [return: NotNullIfNotNull(nameof(value))]
        protected string? OptionallyTranslate(string? value)
        {
            // Only values starting with these two characters and having at least one more
            // character are looked up; "@@" alone or shorter strings pass through unchanged.
            const string NonTranslatablePrefix = "@@";
            // Example: "@@Door" is looked up as "Door" in English regardless of the user's
            // language, while null, "ab" or "x@@y" are returned as given.
            return (value is null || value.Length < 3 || value[0] != NonTranslatablePrefix[0] || value[1] != NonTranslatablePrefix[1])
                    ? value : ApiEnvironment.Loc.ValueForPropertyName(value.Substring(NonTranslatablePrefix.Length), Sprache.Englisch);
        }
    }
}

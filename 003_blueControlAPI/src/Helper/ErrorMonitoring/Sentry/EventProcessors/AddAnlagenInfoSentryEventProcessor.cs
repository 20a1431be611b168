/*
 * Tags each Sentry event with installation details from the current HTTP request's IAnlagenInfo
 * service. The number tag is set only when the number is non-empty, and the license tag is set
 * whenever the info exists. Outside a request, or when no IAnlagenInfo is registered, the event is
 * returned unchanged.
 */
namespace blueControlAPI.Helper.ErrorMonitoring.Sentry.EventProcessors;

using global::Sentry;
using Microsoft.AspNetCore.Http;
using global::Sentry.Extensibility;
using Interface.Helper;
using blueControl.Interceptors;

public class AddAnlagenInfoSentryEventProcessor : ISentryEventProcessor
{
    public const string AnlagennummerTag = "anlage";
    public const string BasisLizenzTypTag = "lizenz";

    private readonly IHttpContextAccessor _httpContextAccessor;
    public AddAnlagenInfoSentryEventProcessor(IHttpContextAccessor httpContextAccessor)
    {
        _httpContextAccessor = httpContextAccessor;
    }

    public SentryEvent Process(SentryEvent @event)
    {
        // Resolved from the request's own services on every event, so the tags reflect the request
        // in progress.
        var anlagenInfo = _httpContextAccessor.HttpContext?.RequestServices.GetService(typeof(IAnlagenInfo)) as IAnlagenInfo;

        if (anlagenInfo != null)
        {
            if (!string.IsNullOrEmpty(anlagenInfo.Anlagennummer))
            {
                @event.SetTag(AnlagennummerTag, anlagenInfo.Anlagennummer);
            }

            // Set even when the installation number is empty.
            @event.SetTag(BasisLizenzTypTag, DataModelEnumExtensions.ToStringBasislizenzen(anlagenInfo.Basislizenz));
        }

        return @event;
    }
}

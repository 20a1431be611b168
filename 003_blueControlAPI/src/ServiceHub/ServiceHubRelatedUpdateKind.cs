/*
 * Two kinds of related update, written to and read from JSON by member name rather than by number.
 */
using System.Text.Json.Serialization;

namespace blueControlAPI.ServiceHub
{
    [JsonConverter(typeof(JsonStringEnumConverter<ServiceHubRelatedUpdateKind>))]
    public enum ServiceHubRelatedUpdateKind
    {
        Default,
        Required
    }
}

using System.Text.Json;
using System.Text.Json.Serialization;

namespace blueControlAPI.ServiceHub;

/// <summary>
/// JSON source generation for the payloads of ServiceHub's v1 REST API (web defaults: camelCase
/// names, case-insensitive reading).
/// </summary>
[JsonSourceGenerationOptions(JsonSerializerDefaults.Web)]
[JsonSerializable(typeof(IReadOnlyList<ServiceHubChannel>))]
[JsonSerializable(typeof(ServiceHubChannel))]
[JsonSerializable(typeof(ServiceHubVersionDetails))]
[JsonSerializable(typeof(ServiceHubIssueTokenRequest))]
[JsonSerializable(typeof(ServiceHubTemporaryToken))]
internal sealed partial class ServiceHubSerializerContext : JsonSerializerContext;

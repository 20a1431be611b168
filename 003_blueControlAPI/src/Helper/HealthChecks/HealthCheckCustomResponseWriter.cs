/*
 * Serializes an ASP.NET Core HealthReport to indented JSON on the response body. A private
 * converter writes only the overall status and, for each registered check, its status, description
 * and data dictionary. The shared options object carries that converter, so WriteResponseAsync
 * just sets the content type and hands the report to the serializer.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Diagnostics.HealthChecks;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace blueControlAPI.Helper.HealthChecks;

public static class HealthCheckCustomResponseWriter
{
    public static async Task WriteResponseAsync(HttpContext context, HealthReport healthReport)
    {
        context.Response.ContentType = "application/json; charset=utf-8";

        await JsonSerializer.SerializeAsync(context.Response.BodyWriter, healthReport, JsonSerializerOptions);
    }

    private static readonly JsonSerializerOptions JsonSerializerOptions = new()
    {
        Converters = { new HealthReportConverter() },
        WriteIndented = true
    };

    private sealed class HealthReportConverter : JsonConverter<HealthReport>
    {
        public override HealthReport Read(ref Utf8JsonReader reader, System.Type typeToConvert, JsonSerializerOptions options)
        {
            throw new System.NotImplementedException();
        }

        public override void Write(Utf8JsonWriter jsonWriter, HealthReport healthReport, JsonSerializerOptions options)
        {
            // For one check named db, the output looks like
            // {"status":"Healthy","results":{"db":{"status":"Healthy","description":...,"data":{}}}},
            // and each WriteStartObject is matched by exactly one WriteEndObject below.
            jsonWriter.WriteStartObject();
            jsonWriter.WriteString("status", healthReport.Status.ToString());
            jsonWriter.WriteStartObject("results");
            foreach (var entry in healthReport.Entries)
            {
                jsonWriter.WriteStartObject(entry.Key);
                jsonWriter.WriteString("status", entry.Value.Status.ToString());
                jsonWriter.WriteString("description", entry.Value.Description);
                jsonWriter.WriteStartObject("data");
                foreach (var item in entry.Value.Data)
                {
                    jsonWriter.WritePropertyName(item.Key);
                    // The value's runtime type is used, so properties of derived types are written
                    // too; a null value falls back to object and comes out as JSON null.
                    JsonSerializer.Serialize(jsonWriter, item.Value, item.Value?.GetType() ?? typeof(object), options);
                }
                jsonWriter.WriteEndObject();
                jsonWriter.WriteEndObject();
            }
            jsonWriter.WriteEndObject();
            jsonWriter.WriteEndObject();
        }
    }
}

// Replacement for the library Seq.Api (the client of the Seq log server), which the package registry does
// not serve. The server is a host; blueControlAPI (SystemstatusWorker) only asks its health endpoint through
// the connection's HttpClient, so this stand-in gives an HttpClient based at the server URL that sends the
// API key.
namespace Seq.Api
{
    public class SeqConnection : IDisposable
    {
        public SeqConnection(string serverUrl, string? apiKey = null)
        {
            Client = new SeqApiClient(serverUrl, apiKey);
        }

        public SeqApiClient Client { get; }

        public void Dispose()
        {
            Client.Dispose();
            GC.SuppressFinalize(this);
        }
    }

    public class SeqApiClient : IDisposable
    {
        public SeqApiClient(string serverUrl, string? apiKey)
        {
            // Relative paths such as "health" resolve below the server URL only when it ends in "/".
            HttpClient = new HttpClient { BaseAddress = new Uri(serverUrl.EndsWith('/') ? serverUrl : serverUrl + "/") };
            if (!string.IsNullOrEmpty(apiKey))
                HttpClient.DefaultRequestHeaders.Add("X-Seq-ApiKey", apiKey);
        }

        public HttpClient HttpClient { get; }

        public void Dispose()
        {
            HttpClient.Dispose();
            GC.SuppressFinalize(this);
        }
    }
}

namespace Seq.Api.Model.Action
{
    // TuerkomponentenManager names this namespace in a using directive only and uses no type of it;
    // this marker lets the namespace exist.
    internal static class NamespaceMarker
    {
    }
}

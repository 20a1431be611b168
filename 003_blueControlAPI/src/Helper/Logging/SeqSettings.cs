/*
 * Seq connection settings: ServerUrl defaults to empty, and ApiKey may stay null.
 */
namespace blueControlAPI.Helper.Logging
{
    public class SeqSettings
    {
        public string ServerUrl { get; set; } = string.Empty;
        public string? ApiKey { get; set; }
    }
}

/*
 * Declares command-line options for the CommandLine parser: an optional JSON config path and the
 * application URL.
 */
using CommandLine;
namespace blueControlAPI;

public class WebOptions
{
    [Option('c', "config", Required = false, HelpText = "The path to the JSON config file.")]
    public string? ConfigFile { get; set; } = null;

    /// <summary>
    /// When --url is omitted, the parser fills in this default.
    /// </summary>
    [Option("url", Required = false, Default = "http://localhost:54300", HelpText = "The URL the application will be available at")]
    public string Url { get; set; }
}

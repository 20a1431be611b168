// Replacement for the libraries OpenTelemetry.Resources.OperatingSystem, .ProcessRuntime, .Host and .Container
// (resource detectors of OpenTelemetry .NET contrib), which the package registry does not serve. blueControlAPI
// (OpenTelemetryExtensions) adds the four detectors to the resource of its exported logs, metrics and traces;
// each detector here adds the attributes of the semantic conventions it stands for.
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace OpenTelemetry.Resources
{
    public static class ResourceBuilderDetectorExtensions
    {
        public static ResourceBuilder AddOperatingSystemDetector(this ResourceBuilder builder)
            => builder.AddDetector(new DelegateDetector(() =>
            [
                new("os.type", OperatingSystem.IsWindows() ? "windows" : OperatingSystem.IsLinux() ? "linux"
                    : OperatingSystem.IsMacOS() ? "darwin" : RuntimeInformation.OSDescription.ToLowerInvariant()),
                new("os.description", RuntimeInformation.OSDescription),
                new("os.version", Environment.OSVersion.Version.ToString()),
            ]));

        public static ResourceBuilder AddProcessRuntimeDetector(this ResourceBuilder builder)
            => builder.AddDetector(new DelegateDetector(() =>
            [
                new("process.runtime.name", ".NET"),
                new("process.runtime.version", Environment.Version.ToString()),
                new("process.runtime.description", RuntimeInformation.FrameworkDescription),
            ]));

        public static ResourceBuilder AddHostDetector(this ResourceBuilder builder)
            => builder.AddDetector(new DelegateDetector(() =>
            [
                new("host.name", Environment.MachineName),
                new("host.arch", RuntimeInformation.OSArchitecture.ToString().ToLowerInvariant()),
            ]));

        /// <summary>Adds container.id when the process runs in a container (read from the cgroup files).</summary>
        public static ResourceBuilder AddContainerDetector(this ResourceBuilder builder)
            => builder.AddDetector(new DelegateDetector(() =>
            {
                var containerId = ReadContainerId("/proc/self/cgroup") ?? ReadContainerId("/proc/self/mountinfo");
                return containerId is null ? [] : [new("container.id", containerId)];
            }));

        static string? ReadContainerId(string path)
        {
            try
            {
                if (!File.Exists(path))
                    return null;
                foreach (var line in File.ReadLines(path))
                {
                    var match = Regex.Match(line, "[0-9a-f]{64}");
                    if (match.Success)
                        return match.Value;
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            return null;
        }

        sealed class DelegateDetector(Func<KeyValuePair<string, object>[]> attributes) : IResourceDetector
        {
            public Resource Detect() => new(attributes());
        }
    }
}

using System.Reflection;
using blueControlAPI.Helper.Extensions;
using Semver;

namespace blueControlAPI.Helper;

/// <summary>
/// Version data is read once per process in the static constructor; any failure there makes the
/// type unusable.
/// </summary>
internal static class SoftwareVersions
{
    static SoftwareVersions()
    {
        // Without the attribute the program fails at once rather than reporting an empty version.
        InformationalVersion = typeof(SoftwareVersions).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion ??
                               throw new InvalidProgramException("Assembly does not contain AssemblyInformationalVersionAttribute");

        // OptionalPatch also accepts versions that have only major.minor.
        Version = SemVersion.Parse(InformationalVersion, SemVersionStyles.OptionalPatch);
        DisplayVersion = Version.WithoutMetadata();
        // A System.Version is needed for numeric comparisons; the prerelease label is removed
        // first because Version cannot hold it.
        ComparableVersion = DisplayVersion.WithoutPrerelease().ToVersion();

        // The file creation time is local time, cut to whole seconds. It depends on the file
        // system and on whether a Location exists, which can be empty for single-file builds.
        TimestampSoftware = File.GetCreationTime(typeof(SoftwareVersions).Assembly.Location).Truncate(TimeSpan.FromSeconds(1));
    }

    public static DateTime TimestampSoftware { get; }

    /// <summary>
    /// Gibt die <c>InformationalVersion</c> direkt aus dem Assembly zurück.<br/>
    /// Beispiel in der csproj:<br/>
    /// <code>
    /// &lt;Version&gt;1.2.3&lt;/Version&gt;<br/>
    /// &lt;SourceRevisionId&gt;abcdef123456789&lt;/SourceRevisionId&gt;<br/>
    /// &lt;PreReleaseVersionLabel&gt;dev.abcdef123456789&lt;/PreReleaseVersionLabel&gt;<br/>
    /// </code>
    /// Ergibt die InformationalVersion <c>1.2.3.0-dev.abcdef123456789+abcdef123456789</c>
    /// </summary>
    public static string InformationalVersion { get; }

    /// <summary>
    /// Gibt die korrekte SemVersion zurück.<br/>
    /// Beispiel in der csproj:
    /// <code>
    /// &lt;Version&gt;1.2.3&lt;/Version&gt;<br/>
    /// &lt;SourceRevisionId&gt;abcdef123456789&lt;/SourceRevisionId&gt;<br/>
    /// &lt;PreReleaseVersionLabel&gt;dev.abcdef123456789&lt;/PreReleaseVersionLabel&gt;<br/>
    /// </code>
    /// Ergibt die SemVersion <c>1.2.3.0-dev.abcdef123456789+abcdef123456789</c>
    /// </summary>
    public static SemVersion Version { get; }

    /// <summary>
    /// Gibt die <see cref="SemVersion"/>ohne Metadata zurück.<br/>
    /// Beispiel in der csproj:<br/>
    /// <code>
    /// &lt;Version&gt;1.2.3&lt;/Version&gt;<br/>
    /// &lt;SourceRevisionId&gt;abcdef123456789&lt;/SourceRevisionId&gt;<br/>
    /// &lt;PreReleaseVersionLabel&gt;dev.abcdef123456789&lt;/PreReleaseVersionLabel&gt;<br/>
    /// </code>
    /// Ergibt die SemVersion <c>1.2.3.0-dev</c>
    /// </summary>
    public static SemVersion DisplayVersion { get; }

    /// <summary>
    /// Gibt die <see cref="DisplayVersion"/>ohne Prerelease als <see cref="Version"/> zurück.<br/>
    /// Beispiel in der csproj:<br/>
    /// <code>
    /// &lt;Version&gt;1.2.3&lt;/Version&gt;<br/>
    /// &lt;SourceRevisionId&gt;abcdef123456789&lt;/SourceRevisionId&gt;<br/>
    /// &lt;PreReleaseVersionLabel&gt;dev.abcdef123456789&lt;/PreReleaseVersionLabel&gt;<br/>
    /// </code>
    /// Ergibt die Version <c>1.2.3.0</c>
    /// </summary>
    public static Version ComparableVersion { get; }
}

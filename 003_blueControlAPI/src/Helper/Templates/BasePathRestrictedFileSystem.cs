/*
 * A Handlebars file system that resolves every template path against a fixed base directory. Reads
 * and existence checks are refused for any path whose full form falls outside that directory. A
 * refused read throws FileNotFoundException, as if the file were missing.
 */
using HandlebarsDotNet;

namespace blueControlAPI.Helper.Templates;

public class BasePathRestrictedFileSystem : ViewEngineFileSystem
{
    public BasePathRestrictedFileSystem(string basePath)
    {
        // The trailing separator keeps a sibling such as "/tpl2/a" from passing the prefix test
        // for the base "/tpl".
        BasePath = StringHelper.EnsureEndsWith(Path.GetFullPath(basePath), $"{Path.DirectorySeparatorChar}");
    }
    
    public string BasePath { get; }
    
    internal string GetFullPath(string path)
    {
        // Relative paths are resolved against BasePath. An absolute path is only normalized, so it
        // still has to pass IsInBasePath.
        return Path.GetFullPath(path, BasePath);
    }

    internal string? ClosestFullPath(string filename, string otherFileName)
    {
        if (base.Closest(filename, otherFileName) is { } p)
            return GetFullPath(p);

        return null;
    }

    internal bool IsInBasePath(string path, out string fullPath)
    {
        fullPath = GetFullPath(path);
        // "../x" first becomes a full path outside the base and fails this prefix test. Windows
        // compares without case because its file names ignore case.
        return fullPath.StartsWith(BasePath, OperatingSystem.IsWindows() ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
    }
    
    /// <inheritdoc />
    public override string GetFileContent(string filename)
    {
        if (!IsInBasePath(filename, out var fullPath))
            throw new FileNotFoundException(filename);
        
        return File.ReadAllText(fullPath);
    }

    /// <inheritdoc />
    protected override string CombinePath(string dir, string otherFileName) => Path.Combine(dir, otherFileName);

    /// <inheritdoc />
    public override bool FileExists(string filePath)
    {
        return IsInBasePath(filePath, out var fullPath) && File.Exists(fullPath);
    }
}

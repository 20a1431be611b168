namespace blueControlAPI.Helper.Attributes;

/// <summary>
/// Beim Generieren von Feldvergleichen und Benachrichtungen (ObjektAenderungBean -> ModuleIdsExtensions, blueControl-FE -> src/api/dataEventBroker)
/// wird dem Feldmitsamt diesem Text die Bezeichnung hinzugefügt. Bspw. könnte der Feldbeschriftung ein "Unverschlüsselt: " gegeben werden.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public sealed class FeldAenderungBezeichnungPrefixAttribute : Attribute
{
    public string Prefix { get; }

    /// <summary>
    /// Null, empty or whitespace prefixes throw at attribute construction, so a bad usage fails
    /// when the attribute is read.
    /// </summary>
    public FeldAenderungBezeichnungPrefixAttribute(string prefix)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(prefix);
        this.Prefix = prefix;
    }
}

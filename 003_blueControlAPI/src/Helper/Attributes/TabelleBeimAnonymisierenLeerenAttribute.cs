namespace blueControlAPI.Helper.Attributes;

/// <summary>
/// Marker für Tabellen, auf deren Inhalt die Anonymisierung keine Anwendung findet - diese werden lediglich komplett geleert.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class TabelleBeimAnonymisierenLeerenAttribute : Attribute
{
}

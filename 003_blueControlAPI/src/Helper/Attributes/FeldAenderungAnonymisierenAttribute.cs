namespace blueControlAPI.Helper.Attributes;

/// <summary>
/// Beim Generieren von Feldvergleichen und Benachrichtungen (ObjektAenderungBean -> ModuleIdsExtensions, blueControl-FE -> src/api/dataEventBroker)
/// wird für das damit markierte Spalten das Anonymisieren-Attribut herangezogen.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public sealed class FeldAenderungAnonymisierenAttribute : Attribute
{
}

namespace blueControlAPI.Helper.Attributes;

/// <summary>
/// Beim Generieren von Feldvergleichen und Benachrichtungen (ObjektAenderungBean -> ModuleIdsExtensions, blueControl-FE -> src/api/dataEventBroker)
/// werden die damit markierten Spalten ignoriert.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public sealed class FeldAenderungIgnorierenAttribute : Attribute
{
}

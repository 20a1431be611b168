using System.Text.Json.Serialization;
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Datamodell.DTO;

/// <summary>
/// Registers this type with its own discriminator, so polymorphic JSON carries "azbg" for it.
/// </summary>
[JsonDerivedType(typeof(AktorZuBerechtigungsgruppeDTO), typeDiscriminator: TypeDiscriminator)]
public class AktorZuBerechtigungsgruppeDTO : BerechtigungDTO, IAktorBerechtigungDTO, IBerechtigungDTO, IBerechtigungsgruppenBerechtigungDTO, IOptionaleBerechtigungsgruppenbausteinBerechtigungDTO
{
    /// <summary>
    /// Must stay distinct from the other permission discriminators such as "azbgb", or
    /// deserialization cannot tell the types apart.
    /// </summary>
    public const string TypeDiscriminator = "azbg";
    public long BerechtigungsgruppeId { get; set; }
    /// <summary>
    /// Optional; null means the permission is tied to the group directly and not to one of its
    /// building blocks.
    /// </summary>
    public long? BerechtigungsgruppenbausteinId { get; set; }
    public long AktorId { get; set; }
    public long? TuerkomponenteId { get; set; }
    public TransaktionsTransport? Transport { get; set; }
    /// <summary>
    /// BerechtigungsartAlt is kept beside this value so a held change can be undone.
    /// </summary>
    public BerechtigungsArtAktorZuBerechtigungsgruppe Berechtigungsart { get; set; }

    /// <summary>
    /// Wird nur für das Anhalten von Aenderungen verwendet. Enthält die letzte bekannte Berechtigungsart des Aktors in der Berechtigungsgruppe, bevor diese geändert wurde
    /// Und wird mit NULL, wenn eine Transaktion erfolgreich nachträglich bestätigt wird. 
    /// Dieses Feld wird dann nicht mehr verwendet.
    /// </summary>
    public BerechtigungsArtAktorZuBerechtigungsgruppe? BerechtigungsartAlt { get; set; }
}

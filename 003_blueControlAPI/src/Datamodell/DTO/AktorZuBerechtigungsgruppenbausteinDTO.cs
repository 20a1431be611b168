using System.Text.Json.Serialization;
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Datamodell.DTO;

/// <summary>
/// Registers this type with its own discriminator, so polymorphic JSON carries "azbgb" for it.
/// </summary>
[JsonDerivedType(typeof(AktorZuBerechtigungsgruppenbausteinDTO), typeDiscriminator: TypeDiscriminator)]
public class AktorZuBerechtigungsgruppenbausteinDTO : BerechtigungDTO, IAktorBerechtigungDTO, IBerechtigungDTO, IBerechtigungsgruppenbausteinBerechtigungDTO
{
    /// <summary>
    /// Must differ from "azbg", the value used by the group variant.
    /// </summary>
    public const string TypeDiscriminator = "azbgb";
    public long BerechtigungsgruppenbausteinId { get; set; }
    public long AktorId { get; set; }
    public long? TuerkomponenteId { get; set; }
    /// <summary>
    /// Uses the building-block enum, not the group enum, even though the fields look alike.
    /// </summary>
    public BerechtigungsArtAktorZuBerechtigungsgruppenbaustein Berechtigungsart { get; set; }

    /// <summary>
    /// Wird nur für das Anhalten von Aenderungen verwendet. Enthält die letzte bekannte Berechtigungsart des Aktors in der Berechtigungsgruppe, bevor diese geändert wurde
    /// Und wird mit NULL, wenn eine Transaktion erfolgreich nachträglich bestätigt wird. 
    /// Dieses Feld wird dann nicht mehr verwendet.
    /// </summary>
    public BerechtigungsArtAktorZuBerechtigungsgruppenbaustein? BerechtigungsartAlt { get; set; }
}

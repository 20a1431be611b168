/*
 * Defines the authorization subtype that links a group building block to a group through their two
 * ids. The authorization type is strongly typed, and a nullable previous type sits alongside it.
 * Its TypeDiscriminator constant is the single source of the discriminator value registered here
 * and on BerechtigungDTO.
 */
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using Newtonsoft.Json;
using System.Text.Json.Serialization;
using static blueControlAPI.Datamodell.DTO.BerechtigungDTO;

namespace blueControlAPI.Datamodell.DTO;

/// <summary>
/// Uses the same constant as the registration on BerechtigungDTO, so both attributes always agree
/// on one value.
/// </summary>
[JsonDerivedType(typeof(BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO), typeDiscriminator: BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO.TypeDiscriminator)]
public class BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO : BerechtigungDTO, IBerechtigungsgruppenbausteinBerechtigungDTO, IBerechtigungsgruppenBerechtigungDTO
{
    // Discriminator
    public const string                                        TypeDiscriminator = "bgbzbg";

    public long                                                         BerechtigungsgruppeId { get; set; }
    public long                                                         BerechtigungsgruppenbausteinId { get; set; }
    public BerechtigungsArtBerechtigungsgruppenbausteinZuBerechtigungsgruppe Berechtigungsart { get; set; }

    /// <summary>
    /// Nullable, mirroring StatusAlt, so an unset previous type is distinguishable from any real
    /// value.
    /// </summary>
    public BerechtigungsArtBerechtigungsgruppenbausteinZuBerechtigungsgruppe? BerechtigungsartAlt { get; set; }
}

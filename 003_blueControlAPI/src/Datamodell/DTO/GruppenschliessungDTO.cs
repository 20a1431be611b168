/*
 * Holds a permission that links a SchliessmediumId to a BerechtigungsgruppeId, with kind, time
 * profile, lock state, validity dates, transport and change number. Several fields have a nullable
 * ...Alt companion of the same base name, and the class carries a JSON type discriminator.
 */
using System.Text.Json.Serialization;
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Datamodell.DTO;

[JsonDerivedType(typeof(GruppenschliessungDTO), typeDiscriminator: TypeDiscriminator)]
public class GruppenschliessungDTO : BerechtigungDTO, IIdentmediumBerechtigungDTO, IBerechtigungsgruppenBerechtigungDTO
{
    /// <summary>
    /// JsonDerivedType takes its discriminator from this constant, so other code can refer to it
    /// without repeating the literal.
    /// </summary>
    public const string TypeDiscriminator = "gs";

    public long SchliessmediumId { get; set; }
    public long BerechtigungsgruppeId { get; set; }
    public BerechtigungsArtGruppenschliessung Berechtigungsart { get; set; }
    /// <summary>
    /// Each ...Alt property is nullable, even where its partner, such as Berechtigungsart, is not.
    /// </summary>
    public BerechtigungsArtGruppenschliessung? BerechtigungsartAlt { get; set; }
    public long? ZeitprofilBerechtId { get; set; }
    public long? ZeitprofilBerechtIdAlt { get; set; }
    public BerechtigungsSperrStatus? Sperrstatus { get; set; }
    public DateTime? GueltigVon { get; set; }
    public DateTime? GueltigVonAlt { get; set; }
    public DateTime? GueltigBis { get; set; }
    public DateTime? GueltigBisAlt { get; set; }
    public TransaktionsTransport? Transport { get; set; }
    public long? Aenderungsnummer { get; set; }
}

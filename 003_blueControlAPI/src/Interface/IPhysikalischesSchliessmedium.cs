/*
 * Settable data contract for a physical Schliessmedium. It holds identifiers, including a long
 * LanbeNex and an NXPId string, security area fields, transponder type and form, a required
 * validity window, three optional time profile references, permission flags and an int
 * Freigabezeit.
 */
using blueControlAPI.Datamodell.DTO;
using System;

namespace blueControlAPI.Interface;

public interface IPhysikalischesSchliessmedium
{
    long LanbeNex { get; set; }
    string NXPId { get; set; }
    int WHSchliessmediumId { get; set; }
    string? Zusatzkennung { get; set; }
    /// <summary>
    /// Declared as a byte, so it holds values from 0 to 255.
    /// </summary>
    byte Sicherheitsbereich { get; set; }
    int AnzahlTeilsicherheitsbereiche { get; set; }
    int? TeilsicherheitsbereichId1 { get; set; }
    int? TeilsicherheitsbereichId2 { get; set; }
    bool General { get; set; }
    SchliessmediumDTO.Transpondertypen Transpondertyp { get; set; }
    SchliessmediumDTO.Bauformen Bauform { get; set; }
    DateTime GueltigVon { get; set; }
    DateTime GueltigBis { get; set; }
    long? Zeitprofilreferenz1Id { get; set; }
    long? Zeitprofilreferenz2Id { get; set; }
    long? Zeitprofilreferenz3Id { get; set; }
    bool Freieschrankwahl { get; set; }
    int Freigabezeit { get; set; }
    bool Dfgberechtigt { get; set; }
    bool Emaberechtigt { get; set; }
    bool Zeitereignisse { get; set; }
}

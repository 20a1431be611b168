using blueControlAPI.Helper;
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public record HotelEinstellungenAutomatisierungDTO()
{
    /// <summary>
    /// Default check-out time of 17:00 applies whenever the client omits this value, since an
    /// omitted property keeps its initializer.
    /// </summary>
    public TimeOnly StandardCheckOutZeit { get; set; } = new TimeOnly(17, 0);
}

public class HotelEinstellungenDatenschutzDTO
{
    // GastPersonendaten löschen
    public bool GastPersonendatenDeleteActive { get; set; }
    public GlobalEnums.ZeitIntervalltyp GastPersonendatenDeleteIntervalltyp { get; set; }
    /// <summary>
    /// Read together with the interval type above: the number of interval units after which guest
    /// personal data is deleted, when deletion is active.
    /// </summary>
    public int GastPersonendatenDeleteValue { get; set; }
}

public class HotelEinstellungenGetDTO
{
    /// <summary>
    /// Required, so the object initializer must set it; the lists below default to empty instead of
    /// null.
    /// </summary>
    public required HotelEinstellungenAutomatisierungDTO Automatisierung { get; set; }
    public List<HotelArbeitsplatzGetDTO> Arbeitsplaetze { get; set; } = [];
    public List<HotelBereichGetDTO> Bereiche { get; set; } = [];
    /// <summary>
    /// Required like Automatisierung; a missing privacy section cannot be constructed in code.
    /// </summary>
    public required HotelEinstellungenDatenschutzDTO Datenschutz { get; set; }
}

public class HotelEinstellungenSetDTO
{
    /// <summary>
    /// Settings are written with the Set variants of workstation and area DTOs, while reads return
    /// the Get variants.
    /// </summary>
    public required HotelEinstellungenAutomatisierungDTO Automatisierung { get; set; }
    public List<HotelArbeitsplatzSetDTO> Arbeitsplaetze { get; set; } = [];
    public List<HotelBereichSetDTO> Bereiche { get; set; } = [];
    public required HotelEinstellungenDatenschutzDTO Datenschutz { get; set; }
}

/// <summary>
/// Antwort-DTO für Hotelgast - hier werden alle relevanten
/// Daten (nach Anwendungsfall) rausgegeben
/// </summary>
/// <param name="PersonId"></param>
/// <param name="Anrede"></param>
/// <param name="Vorname"></param>
/// <param name="Nachname"></param>
public record HotelgastDTO(long PersonId, string Anrede, string Vorname, string Nachname);

/// <summary>
/// Datenübertragungsobjekt für Hotel-Identmedium-Ausgabe. 
/// Enthält alle Informationen, die für die Ausgabe eines Identmediums
/// relevant sind und für die Anfragebeantwortung benötigt werden wie
/// Zeitpunkt, Benutzer-Id und Benutzername.
/// </summary>
/// <param name="Zeitpunkt"></param>
/// <param name="BenutzerId"></param>
/// <param name="Benutzername"></param>
public record HotelIdentmediumAusgabeDTO(
    DateTime? Zeitpunkt,
    long? BenutzerId,
    string Benutzername);

/// <summary>
/// Datenübertragungsobjekt für Hotelbereich eines Identmediums. Ein Hotelbereich
/// definiert die Bereichsart (Raum oder Gruppe), die Bereichs-Id und den Bereichsnamen.
/// </summary>
/// <param name="BereichId"></param>
/// <param name="Bereichsart"></param>
/// <param name="BereichName"></param>
public record HotelIdentmediumBereichDTO(
    long BereichId,
    HotelBereichSetDTO.Bereichsarten Bereichsart,
    string BereichName);

/// <summary>
/// Datenübertragungsobjekt für die Identifikation eines Hotel-Identmediums. Es
/// enthält alle Informationen, die für die Anfragebeantwortung benötigt werden:
/// Gast, Aufenthaltszeitraum, Ausgabe, Bereiche und Zimmer
/// </summary>
public record HotelIdentmediumDetailsDTO
{
    /// <summary>
    /// Required members must be set in every object initializer of this record, so a details object
    /// never lacks guest, stay period or issue data.
    /// </summary>
    public required long Id { get; set; }
    public required HotelgastDTO Gast { get; set; }
    public required DateTime AufenthaltVon { get; set; }
    public required DateTime AufenthaltBis { get; set; }
    public required HotelIdentmediumAusgabeDTO Ausgabe { get; set; }
    /// <summary>
    /// Areas and rooms default to empty lists, so callers can iterate them without null checks.
    /// </summary>
    public List<HotelIdentmediumBereichDTO> Bereiche { get; set; } = [];
    public List<HotelzimmerDTO> Zimmer { get; set; } = [];
}

/// <summary>
/// Antwortobjekt für Hotel-Identmedium-Identifizierung anhand eines
/// Schliessmediums. 
/// Enthält die Identifikationsdaten des Schliessmediums und die Hotelgast-Details,
/// wenn das Schliessmedium mit einem Hotel-Identmedium verknüpft ist.
/// </summary>
/// /// <param name="Identmedium"></param>
/// <param name="HotelDetails"></param>
public record HotelIdentmediumIdentifyDTO(SchliessmediumIdentDTO Identmedium, HotelIdentmediumDetailsDTO HotelDetails);

/// <summary>
/// Datenübertragungsobjekt für Hotel-Zimmer eines Identmediums. Ein Hotel-Zimmer
/// definiert die zugehörige Tuer-Id und den Tuernamen
/// </summary>
/// <param name="TuerId"></param>
/// <param name="Tuername"></param>
public record HotelzimmerDTO(long TuerId, string Tuername);

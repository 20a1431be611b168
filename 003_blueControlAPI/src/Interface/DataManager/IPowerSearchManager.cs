using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
///  Schnittstelle für die Kommunikation mit der Datenbank im Zusammenhang mit der PowerSearch
/// </summary>
public interface IPowerSearchManager
{
    /// <summary>
    ///     Die Suche in blueControl(blueControlGrafischeBenutzeroberflaecheModells)
    ///     durchsucht aufgerufenen Objekttypen in der Datenbank nach einem bestimmten Suchwort.
    /// </summary>
    /// <param name="pageSizeFromController">Items pro Seite bei der Suche</param>
    /// <param name="filterText">Suchwort</param>
    /// <param name="personenberechtigung">ob nach Personen gesucht wird oder nicht</param>
    /// <param name="schliessmedienberechtigung">ob nach Schließmedien gesucht wird oder nicht</param>
    /// <param name="generalschliessmedienberechtigung">ob nach GSM gesucht wird oder nicht</param>
    /// <param name="tuerenberechtigung">ob nach Türen gesucht wird oder nicht</param>
    /// <param name="tuerkomponentenberechtigung">ob nach Türkomponenten gesucht wird oder nicht</param>
    /// <returns></returns>
    PagedResult<PowerSearchResultDTO> GetItems(int pageSizeFromController, string filterText, bool personenberechtigung,
                                               bool schliessmedienberechtigung,
                                               bool generalschliessmedienberechtigung, bool tuerenberechtigung,
                                               bool tuerkomponentenberechtigung);
}

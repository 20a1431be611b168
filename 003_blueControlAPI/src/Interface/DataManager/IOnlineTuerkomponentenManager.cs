using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using System.Collections.Generic;
using System.Threading.Tasks;

#nullable enable

namespace blueControlAPI.Interface.DataManager;

/// <inheritDoc cref="IBaseDataManager{Tuerkomponente}"/>
public interface IOnlineTuerkomponentenManager :
    IBaseDataManager<Tuerkomponente, TuerkomponenteDTO>,
    IBaseDataManager<Tuerkomponente, TuerkomponenteDTO, TuerkomponenteDTO>
{
    /// <summary>
    ///     Beschreibung: Befüllt einen Aufbuchleser oder eine Tuerkomponente mit allen benötigten Werten.
    ///     Wird zum Beispiel im Wizard vor Anzeige benutzt, damit das JSON vollständige Defaultwerte hat.
    ///     Diese Methode wird benutzt um nicht gebundenen Hardwarekomponenten im Wizard den default zu geben.
    ///     Es werden alle Werte geliefert und ggf. der Blob-String geladen bzw. initialisiert.<br />
    ///     Wird bewusst ohne Sternchen dokumentiert, denn anders sieht das im Dokument blueControlDokumentation doof aus.<br/>
    ///     Um Fehlentscheidungen frühzeitig zu erkennen kommt ein throw auf default.
    /// </summary>
    TuerkomponenteDTO TuerkomponenteVorbereiten(TuerkomponenteDTO.OnlineTuerkomponentenArt tuerkomponentenArt);

    /// <summary>
    ///     Methode zur Prüfung und Vervollständigung der Daten bevor eine Tür angelegt wird.
    /// </summary>
    new Task<TuerkomponenteDTO> AddOnlineTuerkomponenteAsync(TuerkomponenteDTO entity);

    /// <summary>
    ///     Schnittstellenmethode zum updaten einer OnlineTuerkomponente.
    ///     Wird von der blueControlGrafischeBenutzeroberflaeche verwendet.
    ///     Implementiert i.d.R. eine der UpdateAsyncMethoden ohne die Berücksichtigung des prozessorentlastungsflags.
    ///     Die Akzeptanzlogik wird vorher in TuerkomponenteAkzeptierenAsync verarbeitet.
    /// </summary>
    /// <param name="tuerkomponenteDto"></param>
    Task UpdateOnlineTuerkomponenteAsync(TuerkomponenteDTO tuerkomponenteDto);

    /// <summary>
    ///     Liefert alle aktiven Aufbuchleser.
    /// </summary>
    IEnumerable<TuerkomponenteDTO> GetAktiveAufbuchleser();

    /// <summary>
    ///     Defaultwerte des Datensatzes befüllen für die Übergabe in die Database.
    ///     Wer bisher TuerkomponenteVorbereiten von der GUI aus aufgerufen hat, muss wahrscheinlich diese Methode nutzen.
    /// </summary>
    TouchTerminalDTO GetDefaultTouchTerminalDTO();
}

/*
 * Defines the data-access contract for Schliessmedium entities. It builds on the inherited export,
 * free-text filter, Mandant filter and ILanbenexResolver contracts. It adds paged lists, lookups
 * by id, WhSchliessmediumId or Lanbenex, A-ID allocation, lifecycle operations on a medium and PIN
 * handling. Four void setters and one settable property take a flag and return nothing, so their
 * value stays on the manager instance and only affects the calls made after it is set. Most write
 * operations receive the acting IBlueControlPrincipal, and several accept withTransaction (default
 * true) so they can join a transaction the caller already holds.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

public interface ISchliessmedienManager
    : IExportableBaseDataManager<Schliessmedium, SchliessmediumGetDTO, SchliessmediumDTO>
    , ISupportsFilterText<Schliessmedium>
    , IMandantFilteredDataManager<Schliessmedium>
    , ILanbenexResolver
{
    void SetBdeImportWithPreProgramming(bool setActive);
    void SetWriteAenderungsprotokoll(bool value);
    /// <summary>
    /// Both permission flags arrive as plain bools, so the caller must work them out before
    /// querying; the result is a single page wrapped in PagedResult.
    /// </summary>
    Task<PagedResult<SchliessmediumGetDTO>> GetItemsAsync(SchliessmediumDTO.ListQueryParameters queryParameters, bool schliessmedienberechtigung, bool generalberechtigung);
    /// <summary>
    /// Takes the same two permission flags as GetItemsAsync, but uses the Vn-specific query
    /// parameters and returns each item together with its VnBefehl status.
    /// </summary>
    Task<PagedResult<IdentmediumMitVnBefehlsStatusDTO>> GetItemsForVnBefehlAsync(SchliessmediumDTO.VnListQueryParameters queryParameters, bool schliessmedienberechtigung, bool generalberechtigung);
    /// <summary>
    /// Runs synchronously, with search criteria given as string name/value pairs and paging passed
    /// separately.
    /// </summary>
    PagedResult<SchliessmediumGetDTO> Find(Dictionary<string, string> findParams, PagingQueryParameters pagingParams);
    /// <summary>
    /// The result is a HashSet, so a WhSchliessmedium id that occurs more than once for the same
    /// BDE order number appears only once.
    /// </summary>
    Task<HashSet<int>> GetWhSchliessmediumIdsFromBdeImportAsync(long bdeAuftragsnummer);
    /// <summary>
    /// Returns a materialized List, unlike GetVnIdentmedienWithZeitprofilReferenz, which returns a
    /// composable IQueryable.
    /// </summary>
    List<Schliessmedium> GetSchliessmedienByIdList(IEnumerable<long> idList);
    Task<Schliessmedium> GetByWhSchliessmediumIdAsync(int whSchliessmediumId);
    /// <summary>
    /// Takes both keys that the two single-key lookups next to it use separately.
    /// </summary>
    Task<Schliessmedium> GetByWhSchliessmediumIdOrLanbenexAsync(int whSchliessmediumId, long lanbenex);
    Task<Schliessmedium> GetByLanbenexAsync(long lanbenex);
    Schliessmedium GetByIdWithAllFkReferences(long id);
    /// <summary>
    /// Produces the same SchliessmediumGetDTO shape that the paged list methods return.
    /// </summary>
    Task<SchliessmediumGetDTO> MapToHydratedDtoAsync(Schliessmedium item);

    /// <summary>
    /// Liefert die nächste verfügbare A-ID für ein Schließmedium auf Basis des übergebenen Mandanten.
    /// </summary>
    long GetNextSchliessmediumAId(Schliessmedium medium);

    /// <summary>
    /// Liefert die nächste verfügbare A-ID für ein Schließmedium.
    /// </summary>
    long GetNextSchliessmediumAId(long aId, long aIdBuchungen);

    /// <summary>
    /// Neither method receives a medium or an id, only the acting principal.
    /// </summary>
    Task<SchliessmediumDTO> SchliessmediumEinlesenAsync(IBlueControlPrincipal principal);
    Task<SchliessmediumIdentDTO> SchliessmediumIdentifizieren(IBlueControlPrincipal principal);
    /// <summary>
    /// The offline initialization takes the entity, while the Vn initialization below takes a DTO;
    /// both return the resulting GetDTO.
    /// </summary>
    Task<SchliessmediumGetDTO> SchliessmediumInitialisierenOfflineAsync(Schliessmedium identmedium, IBlueControlPrincipal principal);
    Task<SchliessmediumGetDTO> SchliessmediumInitialisierenVnAsync(SchliessmediumDTO identmedium, IBlueControlPrincipal principal);
    Task ComplementAndCalculateVnSpecificIdentmediumValuesAsync(Schliessmedium identmedium);
    /// <summary>
    /// Takes a DTO and returns one, so the caller gets the converted state back.
    /// </summary>
    Task<SchliessmediumDTO> ConvertVnToVnGeneralAsync(SchliessmediumDTO schliessmedium, IBlueControlPrincipal principal);
    /// <summary>
    /// Only the id is required; the Bxp sync switch is off by default, and its new validity
    /// interval id stays null unless a caller supplies one.
    /// </summary>
    Task SchliessmediumSynchronisierenAsync(long id, IBlueControlPrincipal principal, bool syncVnMediumViaBxp = false, long? syncVnMediumViaBxpNewValidityAufbuchIntervallId = null, bool withTransaction = true);
    /// <summary>
    /// The mode value selects how the medium is marked as defective.
    /// </summary>
    Task SchliessmediumDefektMarkierenAsync(Schliessmedium identmedium, SchliessmediumDTO.IdentmediumDefektMarkierenModus mode, IBlueControlPrincipal principal, bool withTransaction = true);

    /// <summary>
    /// mandantId is nullable, and neutralize is a separate switch from the move to the depot
    /// itself.
    /// </summary>
    Task SchliessmediumToDepotAsync(Schliessmedium identmedium, bool neutralize, IBlueControlPrincipal principal, long? mandantId, bool withTransaction = true);

    Task SchliessmediumPersonZuordnungAsync(Schliessmedium identmedium, long personId, IBlueControlPrincipal principal);
    Task SchliessmediumRechteKopierenAsync(Schliessmedium schliessmediumQuelle, Schliessmedium schliessmediumZiel, IBlueControlPrincipal principal);
    /// <summary>
    /// Calling it with no argument hides defective media; passing false shows them again for later
    /// queries.
    /// </summary>
    void DefekteSchliessmedienNichtAnzeigen(bool nichtAnzeigen = true);
    Task<IEnumerable<SchliessmediumVnFieldChangesDTO>> GetVnFieldChangesAsync(long schliessmediumId);
    /// <summary>
    /// einzelschliessungenAktorIds is optional and defaults to null when no set of Aktor ids is
    /// given.
    /// </summary>
    Task SendIdentmediumToRelevantOnlineTuerkomponentenAsync(Schliessmedium identmedium,
        bool transaktionErstNachAufbuchungAbschliessen,
        ISet<long>? einzelschliessungenAktorIds = null);
    Task<List<Tuerkomponente>> GetAllAufbuchTuerkomponentenAsync(Schliessmedium identmedium);
    /// <summary>
    /// Returns an IQueryable, so callers can add further filters before the query runs.
    /// </summary>
    IQueryable<Schliessmedium> GetVnIdentmedienWithZeitprofilReferenz(long zeitprofilReferenzId);
    /// <summary>
    /// onlyActiveZkzs defaults to false, so every relevant Zkz is included unless the caller
    /// restricts it; the returned set is read-only.
    /// </summary>
    Task<IReadOnlySet<long>> GetRelevantZkzIdsAsync(long identmediumId, bool onlyActiveZkzs = false);
    /// <summary>
    /// bootloaderversion may be null, while firmwareversion, akkuzustand and infoDateTime are
    /// required.
    /// </summary>
    Task<bool> UpdateAktivIdentmediumInfoAsync(Schliessmedium identmedium, string? bootloaderversion, VersionTriplet firmwareversion, AktivschluesselAkkuzustand akkuzustand, DateTime infoDateTime, IBlueControlPrincipal principal);
    Task AddAkkuHistorieAsync(long identmediumId, AktivschluesselAkkuzustand akkuzustand, IBlueControlPrincipal principal);

    /// <summary>
    /// If true, no Transaktion (Transaction) records will be created for added/removed
    /// Tuerkomponenten (Door's, Transponder's...).
    /// </summary>
    bool SkipCreateTransactionsForModificationsInAfterUpdate { get; set; }
    Task<bool> ExistsAnyNonDefectAktivIdentmediumAsync();

    /// <summary>
    /// PIN members: SetNewPinAsync stores two hashes and a salt as byte buffers, not a clear PIN,
    /// and a separate attempt counter is raised, reset or locked.
    /// </summary>
    Task PinResetAsync(Schliessmedium identificationMedium, IBlueControlPrincipal triggeringUser);
    Task ResetAllPinsAsync();
    Task<List<Schliessmedium>> GetAllIdentificationMediaWithPinActiveAsync();
    Task LockPinCodeAsync(Schliessmedium ident);
    Task SetNewPinAsync(Schliessmedium identificationMedium, ReadOnlyMemory<byte> primaryPinHash, ReadOnlyMemory<byte> silentAlarmPinHash, ReadOnlyMemory<byte> salt);
    /// <summary>
    /// Returns a ValueTask, unlike the other PIN members, which return Task.
    /// </summary>
    ValueTask ResetPinAttemptsAsync(Schliessmedium identMedium);
    Task IncreasePinCodeAttemptCounterAsync(Schliessmedium identificationMedium);

    /// <summary>
    /// Reserviert die nächste verfügbare A-ID für ein Fremdidentmedium übergreifend für alle Mandanten
    /// mit Sperrung für parallele Aufrufe. Die ID wird auch beim Abbruch der Transaktion konsumiert!<br/>
    /// Transaktionshinweis: Zur korrekten Sperrung muss bei parallelen Aufrufen und aktivierter Transaktion
    /// withTransaction auf true gesetzt werden. Sollte in dem Fall keine Transaktion aktiv sein,
    /// so wird eine ApplicationException geworfen.
    /// </summary>
    Task<int> ClaimNextFremdidentmediumWhSchliessmediumIdAsync(IBlueControlPrincipal principal, bool withTransaction);
}

using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

/// <inheritDoc cref="IBaseDataManager{SatzAenderungsprotokoll}"/>
public interface ISatzAenderungsprotokollManager : IBaseDataManager<SatzAenderungsprotokoll, SatzAenderungsprotokollDTO>,
                                                   IBaseDataManager<SatzAenderungsprotokoll,
                                                                    SatzAenderungsprotokollDTO,
                                                                    SatzAenderungsprotokollDTO>,
                                                   IMandantFilteredDataManager<SatzAenderungsprotokoll>
{
    /// <summary>
    ///     Gibt den letztgültigen Zustand der Differenzen in der Protokollhistorie zurück
    /// </summary>
    Task<PagedResult<SatzAenderungsprotokollDTO>> GetSatzAenderungenAsync(SatzAenderungsprotokollDTO.
                                                                           ListQueryParameters queryParameters);

    /// <summary>
    /// Add custom
    /// </summary>
    /// <param name="satzEntity"></param>
    /// <param name="feldEntityList"></param>
    /// <param name="principal">Schnittstelle für Benutzerinformationen aller Anfragen der blueControlGrafischeBenutzeroberflaeche.</param>
    Task AddAsync(SatzAenderungsprotokoll satzEntity, List<FeldAenderungsprotokoll> feldEntityList, IBlueControlPrincipal principal);

    /// <summary>
    ///     Löscht alle Datensätze in der Tabelle PersonProtokoll mit einen Durchlauf
    /// </summary>
    /// <param name="indexId"></param>
    /// <returns></returns>
    Task<int> DeletePersonProtokolByIndexAsync(long indexId);
}

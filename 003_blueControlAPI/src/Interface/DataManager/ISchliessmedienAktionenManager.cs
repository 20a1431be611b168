using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

/// <inheritDoc cref="IBaseDataManager{BatterieWechselProtokoll}"/>
public interface ISchliessmedienAktionenManager : IBaseDataManager<SchliessmediumAktion, SchliessmediumAktionDTO>,
                                                  IBaseDataManager<SchliessmediumAktion,
                                                                      SchliessmediumAktionDTO, SchliessmediumAktionDTO>
{
    /// <summary>
    /// Logt die Batteriewechsel. Das Datum ist der Zeitpunkt des Wechsels.
    /// </summary>
    /// <param name="type"></param>
    /// <param name="identmediumId">Id des Schliessmediums</param>
    /// <param name="programmiergeraetId">Optional für wen oder womit es gemacht wurde.</param>
    /// <param name="actionDate">Optionale Datum für wann das passierte.</param>
    /// <param name="principal"></param>
    Task LogAktionAsync(SchliessmediumAktionDTO.Type type, long identmediumId,
                         long? programmiergeraetId = null, DateTime? actionDate = null,
                         IBlueControlPrincipal? principal = null);

    /// <inheritdoc cref="LogAktionAsync(SchliessmediumAktionDTO.Type, long, long?, DateTime?, IBlueControlPrincipal?)"/>
    Task LogAktionAsync(SchliessmediumAktionDTO.Type type, IEnumerable<long> identmediumIds,
                         long? programmiergeraetId = null, DateTime? actionDate = null,
                         IBlueControlPrincipal? principal = null);

    /// <inheritdoc cref="IBaseDataManager"/>
    Task<PagedResult<SchliessmediumAktionDTO>> ListAktionenAsync(SchliessmediumAktionDTO.ListQueryParameters parameters);
}

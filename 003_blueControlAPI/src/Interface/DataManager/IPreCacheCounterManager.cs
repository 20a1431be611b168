using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Helper.Authentication;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
///     Schnittstelle für die Kommunikation mit der Datenbank im Zusammenhang mit der FeldsteuerungObjektId und
///     PreCacheCounter
/// </summary>
public interface IPreCacheCounterManager
{
    /// <summary>
    ///     Erzeugt die relevanten PreCacheCounter Daten. Initial 0.
    /// </summary>
    Task<List<PreCacheCounterDTO>> GetCurrentPreCacheCounterDataAsync(List<PreCacheCounterDTO> counterList,
                                                                      IBlueControlPrincipal principal);

    /// <summary>
    ///     Liefert eine Person auf Grund der übergebenen Feldsteuerungid als Dto zurück
    /// </summary>
    /// <param name="id">FeldsteuerungDTO.FeldsteuerungObjektId des Datensatzentität</param>
    /// <returns></returns>
    Task<PreCacheCounterDTO> GetByObjectIdDtoAsync(FeldsteuerungDTO.FeldsteuerungObjektId id);

    /// <summary>
    ///     Sets the cache counter on this entity to 1. Should always be called whenever
    ///     a relevant FS property changes.
    ///     Combine with property change tracking to get full power!
    ///     <example>
    ///         _preCacheCounterManager.InkrementPreCacheCounter(this, principal)
    ///     </example>
    /// </summary>
    void InkrementPreCacheCounter<TEntity>(IBlueControlPrincipal principal)
        where TEntity : class, IHasFeldsteuerungObjektId<TEntity>;

    /// <summary>
    ///     Sets the cache counter on this entity to 1. Should always be called whenever
    ///     a relevant FS property changes.
    /// </summary>
    void InkrementPreCacheCounter(FeldsteuerungDTO.FeldsteuerungObjektId objektId, IBlueControlPrincipal principal,
                                  long counterSeverity = 0);

    /// <summary>
    ///     Used for instance when a block is deleted to read 1, we need to mark
    ///     the corresponding object to read 0 again.
    /// </summary>
    void SetPreCacheCounter(FeldsteuerungDTO.FeldsteuerungObjektId objektId, long counterValue,
                            IBlueControlPrincipal principal, long counterSeverity = 0);

    /// <summary>
    ///     Used instead of entityFramworks own relation cascade behaviour, which tries to
    ///     explicitly set the FK_id to 0, which constraints forbid. May not have any other weird
    ///     side effects, but pishkeprash!
    /// </summary>
    void ChangePreCacheCounter(FeldsteuerungDTO.FeldsteuerungObjektId objektId, long counterValueDiff,
                               IBlueControlPrincipal principal, long counterSeverity = 0);
}

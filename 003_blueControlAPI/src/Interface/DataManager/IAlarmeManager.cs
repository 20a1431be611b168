/*
 * Declares the data-manager contract for Alarm entities. It combines the generic base operations
 * for AlarmDTO and the mandant filtering from IMandantFilteredDataManager with alarm queries,
 * event recording and acknowledgement.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;

namespace blueControlAPI.Interface.DataManager;

public interface IAlarmeManager : IBaseDataManager<Alarm, AlarmDTO>, IMandantFilteredDataManager<Alarm>
{
    Task<PagedResult<AlarmDTO>> GetItemsAsync(AlarmDTO.ListQueryParameters queryParameters);

    /// <summary>
    /// Takes the type filter as a read-only set and returns only ids, also as a read-only set, so
    /// no id appears twice; GetAlarmeAsync accepts any sequence of types and returns full Alarm
    /// entities.
    /// </summary>
    Task<IReadOnlySet<long>> GetAlarmIdsAsync(IReadOnlySet<GlobalEnums.Alarmtypen> alarmtypen, long? tuerkomponenteId, long? refId, bool? quittiert);

    Task<List<Alarm>> GetAlarmeAsync(IEnumerable<GlobalEnums.Alarmtypen> alarmtypen, long? tuerkomponenteId, long? refId, bool? quittiert);

    Task AlarmEventAsync(GlobalEnums.Alarmtypen typ, long? tuerkomponenteId, long? identmediumId, long? refId, string zusatzInfo, DateTime alarmUhrzeit);

    Task AlarmQuittierungAsync(IReadOnlyCollection<Alarm> alarme);

    /// <summary>
    /// Returns an IQueryable, so further LINQ operators can be chained before it is enumerated; the
    /// flag is true unless passed.
    /// </summary>
    IQueryable<Alarm> GetOffeneAlarme(bool onlyAlarmeOnDashboard = true);
}

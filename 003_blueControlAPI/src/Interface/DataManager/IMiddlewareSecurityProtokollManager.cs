using blueControlAPI.Datamodell.DbModell;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

/// <inheritDoc cref="IBaseDataManager{MiddlewareSecurityProtokoll}"/>
public interface IMiddlewareSecurityProtokollManager : IBaseDataManager<MiddlewareSecurityProtokoll>
{
    /// <summary>
    ///     Löscht Datensätze auf Grund der Festlegungen aus der Konfiguration
    /// </summary>
    /// <returns></returns>
    Task<long> DeleteDataByScheduleAsync();
}

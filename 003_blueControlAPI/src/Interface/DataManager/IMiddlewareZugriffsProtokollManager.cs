using blueControlAPI.Datamodell.DbModell;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

/// <inheritDoc cref="IBaseDataManager{MiddlewareZugriffsProtokoll}"/>
public interface IMiddlewareZugriffsProtokollManager : IBaseDataManager<MiddlewareZugriffsProtokoll>
{
    /// <summary>
    ///     Löscht Datensätze auf Grund der Festlegungen aus der Konfiguration
    /// </summary>
    /// <returns></returns>
    Task<long> DeleteDataByScheduleAsync();
}

using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.WhComm.Bxp;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

/// <inheritDoc cref="IBaseDataManager{ProgrammierAdapter}"/>
public interface IProgrammierAdapterManager : IBaseDataManager<ProgrammierAdapter, ProgrammierAdapterDTO>,
                                              IBaseDataManager<ProgrammierAdapter, ProgrammierAdapterDTO,
                                                               ProgrammierAdapterDTO>,
                                              ILanbenexResolver
{
    /// <summary>
    ///     Read all relevant information about a behind-moxa bxp.
    /// </summary>
    Task<ProgrammierAdapter?> IdentifyAsync(Interface.Helper.Authentication.IBlueControlPrincipal principal);

    /// <summary>
    ///     Store a given IdentifyResponse in the database.
    /// </summary>
    Task<ProgrammierAdapter?> StoreIdentifyResponseAsync(IdentifyResponse identifyResponse);

    /// <summary>
    ///     Store a given <see cref="CommInfoDTO"/> in the database.
    /// </summary>
    Task<ProgrammierAdapter?> StoreCommInfoResponseAsync(CommInfoDTO commInfo);

    /// <summary>
    ///     Returns the ProgrammierAdapter for the given LANBENEX.
    /// </summary>
    Task<ProgrammierAdapter?> GetByLanbeNexAsync(long lanbeNex);
}

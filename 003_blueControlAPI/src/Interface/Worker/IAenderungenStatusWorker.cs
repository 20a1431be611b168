/*
 * Builds change status in two ways: a combined result from manager and query parameters, and a
 * list of transaction changes from a query factory over Transaktion, Programmiergeraet and
 * Benutzer.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Helper.Extensions.IQueryableMethods;
using blueControlAPI.Worker.Aenderungen;

namespace blueControlAPI.Interface.Worker;

public interface IAenderungenStatusWorker
{ 
    Task<AenderungenStatusResult> GetStatusAsync(
        AenderungDTO.StatusListManagerParameters managerParameters,
        AenderungDTO.StatusListQueryParameters queryParameters);

    Task<List<AenderungStatusDTO>> GetTransactionChangesAsync(
        IQueryableFactory<Transaktion, Programmiergeraet, Benutzer> queryableFactory);
}

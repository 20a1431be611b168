/*
 * Handler bound to one TransaktionsTyp and an integer TransaktionArt that turns a single
 * Transaktion for a component into a ComTaskTransaktionHandlerResult.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.General;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

public interface IComTaskSingleTransaktionHandler : IComTaskTransaktionHandler
{
    public TransaktionsTyp TransaktionsTyp { get; }

    public int TransaktionArt { get; }

    public Task<ComTaskTransaktionHandlerResult> MakeSyncRequestsForTransaktionAsync(
        IApiEnvironment apiEnvironment,
        Transaktion transaktion,
        ComTaskComponent component);
}

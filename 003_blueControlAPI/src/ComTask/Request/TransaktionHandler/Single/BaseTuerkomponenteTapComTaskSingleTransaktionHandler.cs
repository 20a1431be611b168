/*
 * Base for Tap single-transaction handlers tied to one Tuerkomponente. The public entry loads that
 * component with its aktor list by id and throws ObjectNotFound when it is absent. It then passes
 * the component and the manager to the subclass overload, which builds the sync requests.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

public abstract class BaseTuerkomponenteTapComTaskSingleTransaktionHandler : ITapComTaskSingleTransaktionHandler
{
    /// <summary>
    /// Without an override this yields the default enum value, and TransaktionArt yields 0.
    /// </summary>
    public virtual GlobalEnums.TransaktionsTyp TransaktionsTyp { get; }
    public virtual int TransaktionArt { get; }

    public async Task<ComTaskTransaktionHandlerResult> MakeTapSyncRequestsForTransaktionAsync(
        IApiEnvironment apiEnvironment, Transaktion transaktion, long tuerkomponenteId)
    {
        var tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();

        // Tuerkomponente nachladen
        var tuerkomponente = tuerkomponentenManager.GetByIdWithAktorlist(tuerkomponenteId);
        tuerkomponente = tuerkomponente ??
            throw new ObjectNotFound(nameof(Tuerkomponente) + " " +
                                     tuerkomponenteId);

        var matchingTk =
            await MakeTapSyncRequestsForTransaktionAsync(apiEnvironment, transaktion, tuerkomponente,
                tuerkomponentenManager);

        return matchingTk;
    }

    protected abstract Task<ComTaskTransaktionHandlerResult> MakeTapSyncRequestsForTransaktionAsync(
        IApiEnvironment apiEnvironment, Transaktion transaktion, Tuerkomponente tuerkomponente,
        ITuerkomponentenManager manager);
}

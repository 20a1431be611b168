/*
 * Captures one entity's new and optional old state, the action type, index label, principal and
 * table id when constructed. When run, it writes them through WriteProtokollAsync on an
 * Aenderungsprotokoll. ExecuteAsync resolves a logger from the given API environment before the
 * write. Any exception is logged under the entity type name and not rethrown.
 */
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Datamodell.DbModell;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.HostedServices.BackgroundTaskQueue.Tasks;

public class AenderungsProtokollBackgroundTask<TEntity> : AnlageBackgroundTaskItem where TEntity : BaseDataFields
{
    private TEntity _newEntity;
    /// <summary>
    /// Nullable, and passed unchanged to WriteProtokollAsync.
    /// </summary>
    private TEntity? _oldEntity;
    private AktionsTyp _aktionsTyp;
    private string _indexBezeichnung;
    private IBlueControlPrincipal _principal;
    private FeldsteuerungObjektId _tabellenId;

    public AenderungsProtokollBackgroundTask(Anlage anlage, TEntity newEntity, TEntity? oldEntity, AktionsTyp aktionsTyp, string indexBezeichnung, IBlueControlPrincipal principal, FeldsteuerungObjektId tabellenId) : base(anlage)
    {
        _newEntity = newEntity;
        _oldEntity = oldEntity;
        _aktionsTyp = aktionsTyp;
        _indexBezeichnung = indexBezeichnung;
        _principal = principal;
        _tabellenId = tabellenId;
    }

    public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken ct)
    {
        ILogger<AenderungsProtokollBackgroundTask<TEntity>> logger = apiEnvironment.ResolveService<ILogger<AenderungsProtokollBackgroundTask<TEntity>>>();
        try
        {
            await WriteProtokollAsync(apiEnvironment);
        }
        catch (Exception e)
        {
            // Swallowing the exception here means the caller always sees a normal completion, even
            // when the write fails.
            logger.LogError(e, "Failed to write Aenderungsprotokoll for Entity {entityType}", typeof(TEntity).Name);
        }
    }

    public override string ToString()
    {
        // nameof drops the generic argument, so the entity type is appended by hand, then the new
        // entity's Id and the action by name (G) and number (D). Example: entity type Foo, Id 42,
        // action named X with value 2 gives AenderungsProtokollBackgroundTask<Foo>(42,X (2)).
        return $"{nameof(AenderungsProtokollBackgroundTask<TEntity>)}<{typeof(TEntity).Name}>({_newEntity.Id},{_aktionsTyp:G} ({_aktionsTyp:D}))";
    }
        
    private async Task WriteProtokollAsync(IApiEnvironment apiEnvironment)
    {
        // A fresh Aenderungsprotokoll is built for each run from the environment and the captured
        // table id.
        Aenderungsprotokoll<TEntity> aenderungsProtokoll = new Aenderungsprotokoll<TEntity>(apiEnvironment, _tabellenId);
        await aenderungsProtokoll.WriteProtokollAsync(_newEntity, _oldEntity, _aktionsTyp, _indexBezeichnung, _principal);
    }
}

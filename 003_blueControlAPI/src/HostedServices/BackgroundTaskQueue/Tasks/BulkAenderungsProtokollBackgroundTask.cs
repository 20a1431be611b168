/*
 * Carries a list of entity ids, each with its action type and index label, plus one principal and
 * table id shared by all entries. When run, it passes the whole list to a single
 * WriteProtokollRangeAsync call on an Aenderungsprotokoll. Any exception is logged under the
 * entity type name and not rethrown.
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

public class BulkAenderungsProtokollBackgroundTask<TEntity> : AnlageBackgroundTaskItem where TEntity : BaseDataFields
{
    /// <summary>
    /// Unlike the single-entity task, each entry holds only the entity Id, not the entity's values.
    /// </summary>
    private IReadOnlyList<(long Id, AktionsTyp Aktionstyp, string IndexBezeichnung)> _entityList;
    private IBlueControlPrincipal _principal;
    private FeldsteuerungObjektId _tabellenId;

    public BulkAenderungsProtokollBackgroundTask(Anlage anlage, IReadOnlyList<(long Id, AktionsTyp Aktionstyp, string IndexBezeichnung)> entityList, IBlueControlPrincipal principal, FeldsteuerungObjektId tabellenId) : base(anlage)
    {
        _entityList = entityList;
        _principal = principal;
        _tabellenId = tabellenId;
    }

    public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken ct)
    {
        ILogger<BulkAenderungsProtokollBackgroundTask<TEntity>> logger = apiEnvironment.ResolveService<ILogger<BulkAenderungsProtokollBackgroundTask<TEntity>>>();
        try
        {
            // An empty list returns at once, without creating an Aenderungsprotokoll, so nothing
            // beyond the logger is resolved.
            if (_entityList.Count > 0)
            {
                await WriteSatzAenderungAsync(apiEnvironment);

            }
        }
        catch (Exception e)
        {
            logger.LogError(e, "Failed to write Aenderungsprotokoll for Entity {entityType}", typeof(TEntity).Name);
        }
    }

    public override string ToString()
    {
        // Shows only the entry count. Three entries for entity type Foo give
        // BulkAenderungsProtokollBackgroundTask<Foo>(3).
        return $"{nameof(BulkAenderungsProtokollBackgroundTask<TEntity>)}<{typeof(TEntity).Name}>({_entityList.Count})";
    }
        
    private async Task WriteSatzAenderungAsync(IApiEnvironment apiEnvironment)
    {
        Aenderungsprotokoll<TEntity> aenderungsProtokoll = new Aenderungsprotokoll<TEntity>(apiEnvironment, _tabellenId);
        await aenderungsProtokoll.WriteProtokollRangeAsync(_entityList, _principal);
    }
}

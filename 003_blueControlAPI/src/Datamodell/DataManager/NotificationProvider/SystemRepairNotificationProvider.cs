/*
 * Yields at most one notification counting door components that are not marked defective but still
 * carry a recommended repair. The two managers are resolved from the environment on each
 * enumeration, and components are grouped with their unfinished transactions in one materialized
 * query. Severity rises to the important level when a component needs an actor configuration
 * repair and has no open transaction writing that configuration.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.EntityFrameworkCore;
using static blueControlAPI.Datamodell.DTO.TuerkomponenteDTO;

namespace blueControlAPI.Datamodell.DataManager.NotificationProvider;

public class SystemRepairNotificationProvider : INotificationProvider
{
  private IApiEnvironment _apiEnvironment;

  public SystemRepairNotificationProvider(IApiEnvironment apiEnvironment)
  {
    _apiEnvironment = apiEnvironment;
  }

  public async IAsyncEnumerable<NotificationDTO> GetNotificationsAsync()
  {
    var tuerkomponenteManager = _apiEnvironment.ResolveService<ITuerkomponentenManager>();
    var transaktionsManager = _apiEnvironment.ResolveService<ITransaktionenManager>();

    NotificationDTO correctDoorComponentNotification = null;
    // Defekt != true lets both false and null through, so only components explicitly flagged
    // defective are left out.
    var tuerkomponenten = tuerkomponenteManager.EntityQueryBase
                                                .Where(tk => tk.Defekt != true
                                                             && tk.RecommendedRepairs != RecommendedRepair.Ok);

    // Only transactions that are not yet completed count as pending work for a component.
    var transaktionen = transaktionsManager.EntityQueryBase
                                           .Where(t => t.Transaktionsstatus != TransaktionsStatus.Abgeschlossen);

    // The group join keeps components without matching transactions, giving them an empty list, so
    // there is one row per component: three components, one with two open transactions, give three
    // rows.
    var rep = await tuerkomponenten.GroupJoin(transaktionen,
                                              tk => tk.Id,
                                              t => t.Aktor.TuerkomponenteId,
                                              (tk, ts) => new
                                              {
                                                tk.Id,
                                                tk.RecommendedRepairs,
                                                Transaktionen = ts.Select(t => new
                                                {
                                                  t.Id,
                                                  t.Transaktionstyp,
                                                  t.TransaktionsArt,
                                                  t.Transaktionsstatus
                                                }).ToList()
                                              })
                                 .ToListAsync();
    // With no component needing repair, the enumeration ends without yielding anything.
    if (rep.Count < 1)
    {
      yield break;
    }

    // HasFlag matches even when other repair flags are set, so a component with the actor
    // configuration flag and only non-write transactions makes the severity important.
    correctDoorComponentNotification = new NotificationDTO()
                                       {
                                         Type = NotificationType.CorrectDoorComponents,
                                         Severity = rep.Any(tk => tk.RecommendedRepairs.HasFlag(RecommendedRepair.AktorConfigDef)
                                                                  && !tk.Transaktionen.Any(t => t.Transaktionstyp == TransaktionsTyp.WriteActorConfig))
                                           ? NotificationSeverity.FaultyBlockingImportant
                                           : NotificationSeverity.FaultyBlocking,
                                         Count = rep.Count
                                       };
    yield return correctDoorComponentNotification;
  }
}

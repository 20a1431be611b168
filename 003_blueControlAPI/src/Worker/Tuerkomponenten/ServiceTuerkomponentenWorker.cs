/*
 * Swaps a door-component record onto a temporary service component and back again, working on both
 * the connected hardware and the database. ReplaceWithServiceComponentAsync reads the connected
 * device and validates it. It then checks firmware, programs the device with the record's
 * parameters and, inside one transaction, saves a snapshot of the record as a
 * ServiceTuerkomponente, copies the device's identity onto the record and writes history and
 * action entries. DetachServiceComponentAsync reverses this: it validates the connected service
 * device, wipes it, maps the saved snapshot back onto the record and deletes the service entry. If
 * the first read reports an interrupted system change, both flows finish that change before
 * reading again, and both report progress through the caller's callback.
 */
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Resources.Localization;
using blueControlAPI.SignalR.Progress;
using blueControlAPI.WhComm.Common;
using blueControlAPI.WhComm.Door;
using Microsoft.EntityFrameworkCore;
using System.Threading.Tasks;

namespace blueControlAPI.Worker.Tuerkomponenten;

/// <summary>
/// Dependencies that the base TuerkomponentenWorker does not take are kept in the fields below; the
/// communication worker, firmware manager and environment come from the base class.
/// </summary>
public class ServiceTuerkomponentenWorker(
  Interface.General.IApiEnvironment apiEnvironment,
  Interface.DataManager.IAktorenManager aktorenManager,
  Interface.Worker.ICommConnectionWorker commConnectionWorker,
  Interface.Worker.ICommTuerkomponentenWorker commTuerkomponentenWorker,
  Interface.DataManager.IFirmwareupdatesManager firmwareupdatesManager,
  Interface.DataManager.IServiceTuerkomponentenManager serviceTuerkomponentenManager,
  TimeProvider timeProvider,
  Interface.DataManager.ITuerkomponentenManager tuerkomponentenManager,
  Interface.DataManager.ITuerkomponentenAktionManager tuerkomponentenAktionManager,
  Interface.DataManager.ITuerkomponentenBatterieHistorieManager tuerkomponentenBatterieHistorieManager,
  Interface.DataManager.ITuerkomponentenSchliessungenHistorieManager tuerkomponentenSchliessungenHistorieManager)
  : TuerkomponentenWorker(apiEnvironment, commConnectionWorker, commTuerkomponentenWorker, firmwareupdatesManager),
    Interface.Worker.Tuerkomponenten.IServiceTuerkomponentenWorker
{
  private readonly Interface.DataManager.IAktorenManager AktorenManager = aktorenManager;
  private readonly Interface.DataManager.IServiceTuerkomponentenManager ServiceTkManager = serviceTuerkomponentenManager;
  /// <summary>
  /// Both timestamps this class writes, the detach action log and the replacement history entries,
  /// come from this provider's UTC time.
  /// </summary>
  private readonly TimeProvider TimeProvider = timeProvider;
  private readonly Interface.DataManager.ITuerkomponentenManager TkManager = tuerkomponentenManager;
  private readonly Interface.DataManager.ITuerkomponentenAktionManager TuerkomponentenAktionManager = tuerkomponentenAktionManager;
  private readonly Interface.DataManager.ITuerkomponentenBatterieHistorieManager TuerkomponentenBatterieHistorieManager = tuerkomponentenBatterieHistorieManager;
  private readonly Interface.DataManager.ITuerkomponentenSchliessungenHistorieManager TuerkomponentenSchliessungenHistorieManager = tuerkomponentenSchliessungenHistorieManager;

  /// <summary>
  /// Hardware work comes first (read, validate, wipe), and the database restore happens afterwards
  /// in its own transaction. A failure before the transaction leaves the database untouched.
  /// </summary>
  public async Task DetachServiceComponentAsync(long tuerkomponenteId,
    Func<ProgressStep, Task> onProgressStep)
  {
    var tuerkomponenteToRestore = await TkManager.GetByIdAsync(tuerkomponenteId)
                                  ?? throw new ObjectNotFound();

    ValidateIfDetachServiceComponentIsPossible(tuerkomponenteToRestore);

    // The null-forgiving Value is only reached because the validation above throws when
    // ServiceTuerkomponenteId is null.
    var serviceTuerkomponente = await ServiceTkManager.GetByIdAsync(tuerkomponenteToRestore.ServiceTuerkomponenteId!.Value)
                                ?? throw new ObjectNotFound();
    // Every progress report in this flow goes through this one ProgressStep, which is created with
    // 10 and 0 and later advanced by 0, 3 and 6.
    var progressStep = new ProgressStep(10,
                                        0,
                                        ApiEnvironment.Loc[L10n.ServicekomponenteUeberpruefen]);
    await SendProgressAsync(progressStep, onProgressStep);

    Benutzer currentUser = ApiEnvironment.GetUser();
    string userSessionId = ApiEnvironment.GetUserSessionId();

    // These parameters address the device as the service component, with the record's security
    // areas for now. int.CreateChecked throws an OverflowException if an actuator number does not
    // fit in an int. A missing second actuator is sent as 0.
    var serviceComponentSystemParams = new SystemParameter
    {
      SecurityArea = tuerkomponenteToRestore.Sicherheitsbereich,
      SubSecurityArea = tuerkomponenteToRestore.Teilsicherheitsbereich,
      ComponentId = serviceTuerkomponente.KomponentenId,
      ActuatorId1 = int.CreateChecked(serviceTuerkomponente.Aktornummer1),
      ActuatorId2 = serviceTuerkomponente.Aktornummer2 is { } aktornr2 ? int.CreateChecked(aktornr2) : 0
    };

    CommTuerkomponenteDTO connectedComponent;
    try
    {
      // If the device reports an unfinished system change, the change is completed with the
      // service parameters and the device is read a second time. An exception from that second
      // read is not caught here.
      connectedComponent = await CommTuerkomponentenWorker.ReadComponentAsync(currentUser, userSessionId);
    }
    catch (CommComponentChangeSystemIncomplete)
    {
      progressStep.ClearSubProgressAdvancingProgressBy(0, ApiEnvironment.Loc[L10n.ServicekomponenteProgrammieren]);
      await SendProgressAsync(progressStep, onProgressStep);
      await ContinueIncompleteChangeSystemAsync(currentUser, serviceComponentSystemParams, progressStep, 6, onProgressStep);
      connectedComponent = await CommTuerkomponentenWorker.ReadComponentAsync(currentUser, userSessionId);
    }

    // The areas the device actually reports replace the record's values, so the wipe targets the
    // device as it is currently programmed.
    serviceComponentSystemParams.SecurityArea = connectedComponent.Sicherheitsbereich;
    serviceComponentSystemParams.SubSecurityArea = connectedComponent.Teilsicherheitsbereich;

    ValidateIfConnectedComponentIsServiceComponentToDetach(connectedComponent, tuerkomponenteToRestore);

    progressStep.ClearSubProgressAdvancingProgressBy(3, ApiEnvironment.Loc[L10n.ServicekomponenteProgrammieren]);
    await SendProgressAsync(progressStep, onProgressStep);

    // The 6 passed here is the share of total progress the wipe's sub-steps are scaled into, and
    // the next call advances by the same 6.
    await WipeServiceTuerkomponenteAsync(currentUser, userSessionId, connectedComponent.LanbeNex,
                                         serviceComponentSystemParams, progressStep,
                                         6, onProgressStep);

    progressStep.ClearSubProgressAdvancingProgressBy(6, L10n.ServicekomponenteOriginalWiederherstellen);
    await SendProgressAsync(progressStep, onProgressStep);

    // A null transaction means none was started here, and then this method neither commits nor
    // rolls back. The hardware has already been wiped at this point, so a rollback only undoes
    // database changes.
    Microsoft.EntityFrameworkCore.Storage.IDbContextTransaction? transaction = await ApiEnvironment.DbContext.BeginTransactionIfNeededAsync(true);

    try
    {
      // Change Properties of Tuerkomponente, put them back from the original
      ApiEnvironment.Mapper.Map(serviceTuerkomponente.Original, tuerkomponenteToRestore);
      // These assignments run after the mapping so that they override whatever the snapshot holds:
      // the record loses its service link, is marked defective and in the depot, and is detached
      // from its door.
      tuerkomponenteToRestore.ServiceTuerkomponenteId = null;
      tuerkomponenteToRestore.Defekt = true;
      tuerkomponenteToRestore.Depot = true;
      tuerkomponenteToRestore.TuerId = null;
      await TkManager.UpdateAsync(tuerkomponenteToRestore.Id, tuerkomponenteToRestore, specialFlag: false, principal: ApiEnvironment.GetUserPrincipal());

      // Delete Service Tuerkomponente in DB
      await ServiceTkManager.DeleteByIdAsync(serviceTuerkomponente.Id, currentUser);

      // Log Action
      await TuerkomponentenAktionManager.LogAktionAsync(TuerkomponentenAktionDTO.Type.ServiceComponentDetached, tuerkomponenteToRestore, TimeProvider.GetUtcNow().UtcDateTime);

      if (transaction is not null)
        await transaction.CommitAsync();

      progressStep.SetFinishedWithMessage(ApiEnvironment.Loc[L10n.abgeschlossen]);
      await SendProgressAsync(progressStep, onProgressStep);
    }
    catch (Exception e)
    {
      if (transaction is not null)
        await transaction.RollbackAsync();

      // The exception is passed to the handler and then rethrown with throw; so the caller still
      // sees the original stack trace.
      ExceptionHandler.HandleException(e);
      throw;
    }
    finally
    {
      if (transaction is not null)
        await transaction.DisposeAsync();
    }
  }

  /// <summary>
  /// A record without a ServiceTuerkomponenteId has nothing to restore, so detaching stops here
  /// before any hardware access.
  /// </summary>
  internal static void ValidateIfDetachServiceComponentIsPossible(Tuerkomponente tuerkomponente)
  {
    if (tuerkomponente.ServiceTuerkomponenteId is null)
      throw new TuerkomponenteIsNoServiceTuerkomponente();
  }

  internal static void ValidateIfConnectedComponentIsServiceComponentToDetach(CommTuerkomponenteDTO connectedComponent,
    Tuerkomponente tuerkomponente)
  {
    // The connected hardware must be the one whose LanbeNex the record holds, i.e. the service
    // component written onto it at replacement.
    if (connectedComponent.LanbeNex != tuerkomponente.LanbeNex)
      throw new CommWrongDoorConnected();

    // A device with the matching LanbeNex that no longer reports itself as a service component is
    // rejected, and its system number goes into the exception.
    if (!connectedComponent.Servicekomponente)
      throw new TuerkomponenteIsNoServiceTuerkomponenteAndConnectedToSystemNumber(connectedComponent.Anlagennummer, null);
  }

  /// <summary>
  /// Forwards each write-progress response from the wipe as a scaled progress report. The with-copy
  /// only replaces the captured parameter, so the caller's ProgressStep keeps its own sub-step
  /// values.
  /// </summary>
  private async Task WipeServiceTuerkomponenteAsync(Benutzer benutzer,
    string userSessionId, long lanbeNex,
    SystemParameter serviceComponentSystemParams,
    ProgressStep progressStep, int totalSteps,
    Func<ProgressStep, Task>? onProgressStep)
  {
    await CommTuerkomponentenWorker.WipeComponentAsync(
      lanbeNex, benutzer, userSessionId, serviceComponentSystemParams,
      onCommandExecuted: async (ComponentWriteProgressResponse response) =>
        {
          // Responses that repeat the last reported step and total are dropped so the same
          // progress is not sent twice.
          if (response.Step == progressStep.CurrentSubStep && response.TotalStep == progressStep.TotalSubSteps)
            return;

          progressStep = progressStep with
          {
            TotalSubSteps = response.TotalStep,
            CurrentSubStep = response.Step,
            Message = ApiEnvironment.Loc.ValueForPropertyName(typeof(L10n.TkProgProcessSteps), response.Command.ToString())
          };

          // The sub-step position is scaled into totalSteps of the overall bar. For example,
          // response 2 of 4 with totalSteps 6 is sent as a copy scaled into that share of 6.
          await SendProgressAsync(progressStep.CopyWithSubProgressScaledIntoTotal(totalSteps), onProgressStep);
        });
  }

  /// <summary>
  /// Progress advances by 0, 1, 3 and 5 across the steps. markAsNotDefect only affects the Defekt
  /// flag of the updated record, which is otherwise left as it was.
  /// </summary>
  public async Task ReplaceWithServiceComponentAsync(long tuerkomponenteId, bool markAsNotDefect = false, Func<ProgressStep, Task>? onProgressStep = null)
  {
    var tuerkomponente = await TkManager.GetByIdAsync(tuerkomponenteId) ?? throw new ObjectNotFound();

    ValidateIfReplaceWithServiceComponentIsPossible(tuerkomponente);

    var progressStep = new ProgressStep(10, 0, ApiEnvironment.Loc[L10n.ServicekomponenteUeberpruefen]);
    await SendProgressAsync(progressStep, onProgressStep);

    Benutzer currentUser = ApiEnvironment.GetUser();
    string userSessionId = ApiEnvironment.GetUserSessionId();

    CommTuerkomponenteDTO connectedComponent;
    try
    {
      connectedComponent = await CommTuerkomponentenWorker.ReadComponentAsync(currentUser, userSessionId);
    }
    catch (CommComponentChangeSystemIncomplete)
    {
      progressStep.ClearSubProgressAdvancingProgressBy(0, ApiEnvironment.Loc[L10n.ServicekomponenteProgrammieren]);
      await SendProgressAsync(progressStep, onProgressStep);

      // No device has been read yet, so connectedComponent is null and the record's own security
      // areas are used to finish the interrupted change.
      var incompleteInitParameters = await BuildComponentInitParametersAsync(tuerkomponenteId, tuerkomponente, connectedComponent: null);
      await ContinueIncompleteChangeSystemAsync(currentUser, incompleteInitParameters.ServiceComponentSystemParams, progressStep,
        5, onProgressStep);

      connectedComponent = await CommTuerkomponentenWorker.ReadComponentAsync(currentUser, userSessionId);
    }

    await ValidateIfConnectedComponentCanReplaceCurrentTuerkomponenteAsync(connectedComponent, tuerkomponente);

    progressStep.ClearSubProgressAdvancingProgressBy(1, ApiEnvironment.Loc[L10n.FirmwareversionUeberpruefen]);
    await SendProgressAsync(progressStep, onProgressStep);
    // The record's firmware triplet is passed on with a progress share of 3, which the next
    // advance also uses.
    var tuerkomponenteFirmwareVersion = tuerkomponente.As<ITuerkomponenteVersionInfos>().GetFirmwareversionTriplet();
    await EnsureMinimumFirmwareversionOfConnectedComponentAsync(connectedComponent,
      tuerkomponenteFirmwareVersion,
      currentUser, userSessionId, progressStep,
      3, onProgressStep);

    progressStep.ClearSubProgressAdvancingProgressBy(3, ApiEnvironment.Loc[L10n.ServicekomponenteProgrammieren]);
    await SendProgressAsync(progressStep, onProgressStep);

    // Built again, this time with the device that was read, so the device's security areas take
    // precedence over the record's.
    var componentInitParameters = await BuildComponentInitParametersAsync(tuerkomponenteId, tuerkomponente, connectedComponent);

    // Program connected component with Tuerkomponente's parameters
    long? batterytypId = await TuerkomponenteProgrammierenAsync(
      currentUser, userSessionId, tuerkomponente, connectedComponent.LanbeNex,
      componentInitParameters, progressStep, 5, onProgressStep);

    // A null battery type from programming keeps the value read from the device.
    if (batterytypId is not null)
      connectedComponent.BatterietypId = batterytypId;

    progressStep.ClearSubProgressAdvancingProgressBy(5, null);
    await SendProgressAsync(progressStep, onProgressStep);

    Microsoft.EntityFrameworkCore.Storage.IDbContextTransaction? transaction =
      await ApiEnvironment.DbContext.BeginTransactionIfNeededAsync(true);

    try
    {
      // Create an entry for the connected Servicekomponente
      var serviceComponent = new ServiceTuerkomponente
      {
        KomponentenId = connectedComponent.KomponentenId, Aktornummer1 = connectedComponent.AktorenList[0].Aktornummer,
        Aktornummer2 = connectedComponent.AktorenList.Count <= 1 ? null : connectedComponent.AktorenList[1].Aktornummer,
        Original = ApiEnvironment.Mapper.Map<ServiceTuerkomponenteOriginal>(tuerkomponente)
      };
      // The Id used for the record's ServiceTuerkomponenteId below is read from serviceComponent
      // after this call.
      await ServiceTkManager.AddAsync(serviceComponent, currentUser);

      // Put the info of the connected component but don't overwrite any client settings
      await CopyConnectedComponentValuesToTuerkomponenteAsync(tuerkomponente, connectedComponent);
      tuerkomponente.ServiceTuerkomponenteId = serviceComponent.Id;
      if (markAsNotDefect)
        tuerkomponente.Defekt = false;
      await TkManager.UpdateAsync(tuerkomponente.Id, tuerkomponente, specialFlag: false, principal: ApiEnvironment.GetUserPrincipal());


      // Write Battery Mapping Entry
      var now = TimeProvider.GetUtcNow().UtcDateTime;
      // Starts the battery history with the record's values after the copy, using 100 when no
      // remaining capacity is known and all warning flags cleared. The counter entry that follows
      // uses 0 when the record has no closing count.
      await TuerkomponentenBatterieHistorieManager.AddAsync(new TuerkomponentenBatterieHistorie
      {
        TuerkomponenteId = tuerkomponente.Id, EventErzeugt = now,
        Restkapazitaet = tuerkomponente.BatterieRestkapazitaet ?? 100,
        InnenwiderstandKritisch = false,
        LebensdauerUeberschritten = false,
        KapazitaetVerbraucht = false,
        BatterietypId = tuerkomponente.BatterietypId
      }, ApiEnvironment.GetUserPrincipal());

      // Write Counter Entry
      await TuerkomponentenSchliessungenHistorieManager.AddAsync(
        new TuerkomponentenSchliessungenHistorie
        {
          TuerkomponenteId = tuerkomponente.Id,
          Tuerkomponente = tuerkomponente,
          EventErzeugt = now,
          EventTyp = TuerkomponentenSchliessungenHistorieDTO.EventTypen.ReplacedByServiceComponent,
          Anzahlschliessungen = tuerkomponente.Anzahlschliessungen ?? 0,
          Batterieanzahlschliessungen = tuerkomponente.Batterieanzahlschliessungen
        },
        ApiEnvironment.GetUserPrincipal());

      // Log action
      await TuerkomponentenAktionManager.LogAktionAsync(TuerkomponentenAktionDTO.Type.ReplacedByServiceComponent, tuerkomponente, now);

      // Runs inside the open transaction with a progress share of 1, so a failure here also rolls
      // back the entries above.
      await TuerkomponentenTransaktionenAbschliessenAsync(tuerkomponente, progressStep, 1, onProgressStep);

      if (transaction is not null)
        await transaction.CommitAsync();

      progressStep.SetFinishedWithMessage(ApiEnvironment.Loc[L10n.abgeschlossen]);
      await SendProgressAsync(progressStep, onProgressStep);
    }
    catch (Exception e)
    {
      if (transaction is not null)
        await transaction.RollbackAsync();

      ExceptionHandler.HandleException(e);
      throw;
    }
    finally
    {
      if (transaction is not null)
        await transaction.DisposeAsync();
    }
  }

  /// <summary>
  /// Online components and offline readers cannot be replaced, and a null Bauform is compared as
  /// the enum default. A record that already carries a service component is refused, so
  /// replacements cannot be chained.
  /// </summary>
  internal void ValidateIfReplaceWithServiceComponentIsPossible(Tuerkomponente tuerkomponente)
  {
    if (tuerkomponente.OnlineKomponente || tuerkomponente.Bauform.GetValueOrDefault() == TuerkomponenteDTO.Bauformen.Offlineleser)
      throw new TuerkomponenteCannotBeReplacedByServiceTuerkomponente(TuerkomponenteDTO.BauformUebersetzen(tuerkomponente.Bauform, ApiEnvironment.Loc), null);

    if (tuerkomponente.ServiceTuerkomponenteId is not null)
      throw new ServiceTuerkomponenteCannotBeReplacedByServiceTuerkomponente();
  }

  /// <summary>
  /// The checks run in a fixed order: service flag, Bauform, capability flags, then the duplicate
  /// lookup, which is the only step that touches the database.
  /// </summary>
  internal async Task ValidateIfConnectedComponentCanReplaceCurrentTuerkomponenteAsync(CommTuerkomponenteDTO connectedComponent, Tuerkomponente tuerkomponente)
  {
    // To be a service component
    if (!connectedComponent.Servicekomponente)
      throw new TuerkomponenteIsNoServiceTuerkomponenteAndConnectedToSystemNumber(connectedComponent.Anlagennummer, null);

    // Protect from replacing a channel component with a door component (vice versa), a door with a dialog component (vice versa), and so on
    if (connectedComponent.Bauform != tuerkomponente.Bauform)
      throw new TuerkomponenteBauformMismatch(TuerkomponenteDTO.BauformUebersetzen(connectedComponent.Bauform, ApiEnvironment.Loc), TuerkomponenteDTO.BauformUebersetzen(tuerkomponente.Bauform, ApiEnvironment.Loc));

    // Nullable capability flags on the record count as false when null, so a record with unset
    // MitDauerfreigabe only matches a device without it.
    if (connectedComponent.MitDauerfreigabe != tuerkomponente.MitDauerfreigabe.GetValueOrDefault() ||
        connectedComponent.MitPraesenzberechtigung != tuerkomponente.MitPraesenzberechtigung.GetValueOrDefault() ||
        connectedComponent.EmaKomponente != tuerkomponente.EmaKomponente.GetValueOrDefault() ||
        connectedComponent.MitFreierSchrankwahl != tuerkomponente.MitFreierSchrankwahl)
      throw new TuerkomponenteReplacementCapabilitiesMismatch();

    // Any existing record whose LanbeNex, or whose stored original's LanbeNex, matches the connected
    // component means that component is already in use, so it is rejected before programming
    // rather than creating a duplicate record.
    bool isSystemOfThisServiceTk = await ApiEnvironment.DbContext.ServiceTuerkomponenten.AnyAsync(tk => tk.Original.LanbeNex == connectedComponent.LanbeNex) ||
                                   await ApiEnvironment.DbContext.Tuerkomponenten.AnyAsync(tk => tk.LanbeNex == connectedComponent.LanbeNex);
    if (isSystemOfThisServiceTk)
      throw new TuerkomponenteAlreadyExists();
  }

  /// <summary>
  /// The init parameters come from the record, and the service system parameters are added to them.
  /// ComponentId always comes from the record, while the security areas come from the device when
  /// one is given.
  /// </summary>
  private async Task<Interface.Worker.ICommTuerkomponentenWorker.ComponentInitParameters> BuildComponentInitParametersAsync(
    long tuerkomponenteId, Tuerkomponente tuerkomponente, CommTuerkomponenteDTO? connectedComponent)
  {
    var componentInitParameters = await TkManager.GetWhCommComponentInitParametersAsync(tuerkomponente);
    // aktoren[0] below throws if the record has no actuators, and int.CreateChecked throws if a
    // number exceeds the int range. With a single actuator, ActuatorId2 is 0.
    var aktoren = await AktorenManager.GetDtoByTuerkomponenteIdAsync(tuerkomponenteId);

    componentInitParameters.ServiceComponentSystemParams = new SystemParameter
    {
      SecurityArea = connectedComponent?.Sicherheitsbereich ?? tuerkomponente.Sicherheitsbereich,
      SubSecurityArea = connectedComponent?.Teilsicherheitsbereich ?? tuerkomponente.Teilsicherheitsbereich,
      ComponentId = tuerkomponente.KomponentenId,
      ActuatorId1 = int.CreateChecked(aktoren[0].Aktornummer),
      ActuatorId2 = aktoren.Count > 1 ? int.CreateChecked(aktoren[1].Aktornummer) : 0
    };
    return componentInitParameters;
  }

  /// <summary>
  /// Copies the device's identity, product, battery and version data onto the record, but leaves
  /// client settings such as the door, name and flags alone.
  /// </summary>
  private async Task CopyConnectedComponentValuesToTuerkomponenteAsync(Tuerkomponente tuerkomponente, CommTuerkomponenteDTO connectedComponent)
  {
    tuerkomponente.LanbeNex = connectedComponent.LanbeNex;
    tuerkomponente.Zusatzkennung = connectedComponent.Zusatzkennung;
    tuerkomponente.Produktname = connectedComponent.Produktname;
    tuerkomponente.ProduktTyp = connectedComponent.ProduktTyp;
    tuerkomponente.Sonderausfuehrung = connectedComponent.Sonderausfuehrung;
    tuerkomponente.Laengea = connectedComponent.Laengea;
    tuerkomponente.Laengeb = connectedComponent.Laengeb;
    tuerkomponente.Faerbung = connectedComponent.Faerbung;
    CopyConnectedComponentBatteryAndAccessAttemptsInfosToTuerkomponente(tuerkomponente, connectedComponent);
    tuerkomponente.Bootloaderversion = connectedComponent.Bootloaderversion;
    tuerkomponente.Firmwareversion = connectedComponent.Firmwareversion;
    tuerkomponente.Hardwareversion = connectedComponent.Hardwareversion;
    tuerkomponente.MitAnbindungSteuereinheit = connectedComponent.MitAnbindungSteuereinheit;
    // Without a control-unit connection, all control-unit fields are cleared, so values from the
    // previous hardware do not survive.
    tuerkomponente.LanbeNexSteuereinheit = !connectedComponent.MitAnbindungSteuereinheit ? null : connectedComponent.LanbeNexSteuereinheit;
    tuerkomponente.BootloaderversionSteuereinheit = connectedComponent.MitAnbindungSteuereinheit ? connectedComponent.BootloaderversionSteuereinheit : null;
    tuerkomponente.FirmwareversionSteuereinheit = connectedComponent.MitAnbindungSteuereinheit ? connectedComponent.FirmwareversionSteuereinheit : null;
    tuerkomponente.HardwareversionSteuereinheit = connectedComponent.MitAnbindungSteuereinheit ? connectedComponent.HardwareversionSteuereinheit : null;
    // The parsed versions are refreshed only after all version strings are copied, and
    // firmware-update availability is then judged on those new values.
    TuerkomponentenManager.UpdateParsedVersions(tuerkomponente);
    await FirmwareupdatesManager.UpdateTuerkomponenteFirmwareupdateAvailableAsync(tuerkomponente);
  }

  /// <summary>
  /// Finishes an interrupted system change with the given parameters and reports progress through
  /// the same filter and scaling as the wipe callback.
  /// </summary>
  private Task ContinueIncompleteChangeSystemAsync(Benutzer benutzer, SystemParameter serviceComponentSystemParams, ProgressStep progressStep, int totalSteps, Func<ProgressStep, Task>? onProgressStep)
  {
    return CommTuerkomponentenWorker.ContinueIncompleteChangeSystemAsync(benutzer, serviceComponentSystemParams,
                                                                         onCommandExecuted: async (ComponentWriteProgressResponse response) =>
                                                                         {
                                                                           // Responses that repeat the last step and total are
                                                                           // skipped, so a device that reports the same
                                                                           // position twice produces only one progress update.
                                                                           if (response.Step == progressStep.CurrentSubStep && response.TotalStep == progressStep.TotalSubSteps)
                                                                             return;

                                                                           progressStep = progressStep with
                                                                           {
                                                                             TotalSubSteps = response.TotalStep,
                                                                             CurrentSubStep = response.Step,
                                                                             Message = ApiEnvironment.Loc.ValueForPropertyName(typeof(L10n.TkProgProcessSteps), response.Command.ToString())
                                                                           };

                                                                           await SendProgressAsync(progressStep.CopyWithSubProgressScaledIntoTotal(totalSteps), onProgressStep);
                                                                         }
    );
  }
}

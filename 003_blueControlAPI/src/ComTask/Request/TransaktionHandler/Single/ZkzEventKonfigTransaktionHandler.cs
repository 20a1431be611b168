/*
 * Builds a single write-event-config sync request for a Zkz controller from door component
 * settings. If one door component is passed, only its settings are sent. Otherwise every door
 * component of the Zkz that has a module address is loaded from the database. Each component's
 * four nullable event flags become one recording mode per event group, and every event in that
 * group gets the same mode. All configs go into one SyncRequest tagged with the transaction id.
 * With no components, the transaction is marked finished at once and no request is produced.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;

using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Zkz;
using Zkz = blueControlAPI.Datamodell.DbModell.Zkz;

using EventConfig = blueControlAPI.WhComm.Zkz.EventConfig;
using Types = blueControlAPI.WhComm.Zkz.EventConfig.Types;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

public class ZkzEventKonfigTransaktionHandler : BaseZkzComTaskSingleTransaktionHandler
{
    public override GlobalEnums.TransaktionsTyp TransaktionsTyp => GlobalEnums.TransaktionsTyp.DownZkzEventKonfig;
    public override int TransaktionArt => 0;

    /// <summary>
    /// A null tuerkomponente means the whole Zkz is configured. A non-null one restricts the
    /// request to that single component.
    /// </summary>
    protected override async Task<ComTaskTransaktionHandlerResult> MakeZkzSyncRequestsForTransaktionAsync(IApiEnvironment apiEnvironment, Transaktion transaktion, Zkz zkz, IZkzManager manager, Tuerkomponente tuerkomponente)
    {
        // The two branches handle a missing module address differently. The single component
        // throws an ArgumentException, while the query filters such rows out, which is what makes
        // the later !.Value safe. For example, a Zkz with three components, one lacking an
        // address, yields a list of two.
        var tuerkomponenten = tuerkomponente != null
            ? new(1)
                {
                    new TuerkomponenteEventConfig(
                        ZkzModulAdresse: tuerkomponente.ZkzModulAdresse ?? throw new ArgumentException(
                            $"{nameof(Tuerkomponente.ZkzModulAdresse)} of {nameof(Tuerkomponente)} {tuerkomponente.Id} cannot be null.",
                            nameof(tuerkomponente)),
                        EreignisseBuchungBerechtigt: tuerkomponente.EreignisseBuchungBerechtigt,
                        EreignisseBuchungUnberechtigt: tuerkomponente.EreignisseBuchungUnberechtigt,
                        EreignisseSystem: tuerkomponente.EreignisseSystem,
                        EreignisseUeberwachung: tuerkomponente.EreignisseUeberwachung
                        )
                }
            : await apiEnvironment.ResolveService<ITuerkomponentenManager>()
                .GetTuerkomponentenForZkzQueryable(zkz.Id)
                .Where(tk => tk.ZkzModulAdresse != null)
                .Select(tk => new TuerkomponenteEventConfig(tk.ZkzModulAdresse!.Value, tk.EreignisseBuchungBerechtigt, tk.EreignisseBuchungUnberechtigt, tk.EreignisseSystem, tk.EreignisseUeberwachung))
                .ToListAsync();
        // Nothing to send, so the result carries no sync requests and asks for the transaction to
        // be closed right away.
        if (tuerkomponenten.Count == 0)
        {
            return new()
            {
                MarkTransactionAsFinishedImmediately = true
            };
        }

        List<EventConfig> eventConfigs = new(tuerkomponenten.Count);
        foreach (var tuerkomponentenConfig in tuerkomponenten)
        {
            // Each event group takes its mode from its own flag. For example, EreignisseSystem
            // true with the other three flags null gives BuchungspufferPrio0 for every
            // SystemBuchung field and KeineAufzeichnung for all fields of the other three groups.
            var eventConfig = new EventConfig
            {
                ModulNr = (uint)tuerkomponentenConfig.ZkzModulAdresse,
                BerechtigteBuchung = GetBerechtigteBuchungen(GetBuchungsart(tuerkomponentenConfig.EreignisseBuchungBerechtigt)),
                GesperrteBuchung = GetGesperrteBuchungen(GetBuchungsart(tuerkomponentenConfig.EreignisseBuchungUnberechtigt)),
                SystemBuchung = GetSystemBuchungen(GetBuchungsart(tuerkomponentenConfig.EreignisseSystem)),
                UbwBuchung = GetUbwBuchungen(GetBuchungsart(tuerkomponentenConfig.EreignisseUeberwachung))
            };

            eventConfigs.Add(eventConfig);
        }

        // The request id is the transaction id converted to ulong. The collection initializer adds
        // every built config to the command's list, one entry per module.
        SyncRequest syncRequest = new SyncRequest
        {
            RequestId = (ulong)transaktion.Id,
            WriteEventConfig = new WriteEventConfigCommand
            {
                EventConfigList = { eventConfigs },
            }
        };

        // Exactly one sync request is returned, however many modules it configures.
        ComTaskTransaktionHandlerResult result = new()
        {
            SyncRequests = [new ComTaskSyncRequest(syncRequest)]
        };

        return result;
    }

    /// <summary>
    /// Common shape for both branches. In the query branch, Select projects into it, and
    /// ZkzModulAdresse is already known to be non-null.
    /// </summary>
    private record TuerkomponenteEventConfig (
        int ZkzModulAdresse,
        bool? EreignisseBuchungBerechtigt,
        bool? EreignisseBuchungUnberechtigt,
        bool? EreignisseSystem,
        bool? EreignisseUeberwachung
    );

    /// <summary>
    /// Only an explicit true means record (booking buffer); false and null (setting never stored)
    /// both become KeineAufzeichnung, so an unset group is silenced rather than left at a controller default.
    /// </summary>
    private static Types.Buchungsart GetBuchungsart(bool? value) => value == true
        ? Types.Buchungsart.BuchungspufferPrio0
        : Types.Buchungsart.KeineAufzeichnung;

    /// <summary>
    /// All ten booking events for authorized accesses receive the same mode; this code cannot set
    /// them individually.
    /// </summary>
    private static Types.BerechtigteBuchungen GetBerechtigteBuchungen(Types.Buchungsart buchungsart) => new Types.BerechtigteBuchungen
    {
        AuthorizedRequest = buchungsart,
        AuthorizedWithDoorOpening = buchungsart,
        EmaArmed = buchungsart,
        EmaDisarmed = buchungsart,
        Func8 = buchungsart,
        Func9 = buchungsart,
        DfgManuallyOnOff = buchungsart,
        PinInputFireDepartment = buchungsart,
        VipPermanentReleaseOff = buchungsart,
        Vip2 = buchungsart
    };

    /// <summary>
    /// All ten rejected-booking reasons share the mode derived from EreignisseBuchungUnberechtigt.
    /// </summary>
    private static Types.GesperrteBuchungen GetGesperrteBuchungen(Types.Buchungsart buchungsart) => new Types.GesperrteBuchungen
    {
        MissingAuthorization = buchungsart,
        VersionIdMedium = buchungsart,
        WrongSystemnumber = buchungsart,
        InvalidTimeProfile = buchungsart,
        HardAntiPassBack = buchungsart,
        TimedAntiPassBack = buchungsart,
        PermanentClosure = buchungsart,
        NoMasterRecord = buchungsart,
        ValidFrom = buchungsart,
        ValidTo = buchungsart
    };

    /// <summary>
    /// All twelve door monitoring events share the mode derived from EreignisseUeberwachung.
    /// </summary>
    private static Types.UbwBuchungen GetUbwBuchungen(Types.Buchungsart buchungsart) => new Types.UbwBuchungen
    {
        DoorOpened = buchungsart,
        DoorPowerActor12Off = buchungsart,
        UnlockedViaBoltContact = buchungsart,
        AlarmRelayOnOff = buchungsart,
        DoorClosed = buchungsart,
        DoorBreakInAlarmTriggered = buchungsart,
        DoorBreakInAlarmAcknowledged = buchungsart,
        DoorPowerActor12On = buchungsart,
        LockedViaBoltContact = buchungsart,
        DoorHeldOpenAlarmTriggered = buchungsart,
        GeneralNotification = buchungsart,
        PermanentDoorPowerOnOff = buchungsart
    };

    /// <summary>
    /// The four sabotage and communication events share the mode derived from EreignisseSystem.
    /// </summary>
    private static Types.SystemBuchungen GetSystemBuchungen(Types.Buchungsart buchungsart) => new Types.SystemBuchungen
    {
        SabotageInputNotSet = buchungsart,
        SabotageInputSet = buchungsart,
        OnlineDevicesCommunicationError = buchungsart,
        OnlineDevicesCommunicationErrorResolved = buchungsart
    };
}

/*
 * Runs when a door component is updated and acts only on an active booking reader that is online
 * and that is not marked defective or in depot. For such a reader it queues a transaction step on
 * the DbContext to run after the changes are persisted. If the reader has a door and a
 * communication device and is still unsynchronised, that step writes terminal control rule
 * settings. Otherwise it creates operating-mode change releases, passing the operating mode stored
 * before the update.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Datamodell.DataManager
{
    public partial class TuerkomponentenManager
    {
        // The step of TuerkomponentenManager.AfterUpdate.cs's BeforeUpdateAsync (after the PIN terminal step) that this model cannot hold:
        // ITransaktionenManager has no WriteTerminalControlRuleSettingsAsync or ErzeugeBetriebsartWechselFreigaben.
        public override async ValueTask BeforeUpdateAsync(Tuerkomponente entityToDb, Tuerkomponente oldEntityDb, IBlueControlPrincipal principal)
        {
            // The checks use "== true" and "!= true", so a null Aktiv fails the check, while a
            // null Defekt or Depot passes it.
            if (entityToDb != null && entityToDb.Bauform == TuerkomponenteDTO.Bauformen.Aufbuchleser && entityToDb.Aktiv == true && entityToDb.Defekt != true && entityToDb.Depot != true && entityToDb.OnlineKomponente == true)
            {
                if (entityToDb.TuerId != null && entityToDb.KommunikationsgeraetId != null && entityToDb.InitialsynchronisierungStatus == Initialsynchronisierungsstatus.NichtSynchronisiert)
                {
                    // The id is copied into a local before queuing, so the deferred action uses
                    // the value from queue time and not whatever the entity holds later.
                    var tuerkomponenteId = entityToDb.Id;
                    DbContext.EnqueueAfterChangesPersistedAction(async () =>
                    {
                        await ApiEnvironment.ResolveService<ITransaktionenManager>().WriteTerminalControlRuleSettingsAsync(tuerkomponenteId, principal);
                    });
                }
                else
                {
                    var tuerkomponenteId = entityToDb.Id;
                    // The old operating mode is read now, from the pre-update entity, so the
                    // deferred call gets the value before this update.
                    var previousBetriebsart = oldEntityDb.Betriebsart;
                    DbContext.EnqueueAfterChangesPersistedAction(async () =>
                    {
                        await ApiEnvironment.ResolveService<ITransaktionenManager>().ErzeugeBetriebsartWechselFreigaben(tuerkomponenteId, principal, previousBetriebsart);
                    });
                }
            }
        }
    }
}

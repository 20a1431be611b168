/*
 * Recomputes the lock status of each stored medium id and writes it onto the loaded medium entity.
 * The manager's change-log flag is read first, switched off for the whole loop and set back to its
 * previous value after the last update, so these updates run with change logging disabled.
 */
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.HostedServices.BackgroundTaskQueue;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

namespace blueControlAPI.ComTask.Helper
{
    internal class SperrstatusAmIdentmediumSetzenTask : AnlageBackgroundTaskItem
    {
        /// <summary>
        /// Ids of the media to process; the caller's set is kept by reference and read once per
        /// execution.
        /// </summary>
        private ISet<long> schliessmedienIds;

        public SperrstatusAmIdentmediumSetzenTask(Anlage anlage, ISet<long> smIdsmitSperrTransaktionenList) : base(anlage)
        {
            this.schliessmedienIds = smIdsmitSperrTransaktionenList;
        }

        public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken ct)
        {

            var berechtigungenManager = apiEnvironment.ResolveService<IBerechtigungenManager>();

            var identmediumManager = apiEnvironment.ResolveService<ISchliessmedienManager>();
            // Saved so the flag can be restored after the loop.
            var oldWriteAenderungsprotokoll = identmediumManager.WriteAenderungsprotokoll;
            identmediumManager.SetWriteAenderungsprotokoll(false);

            foreach (var smId in this.schliessmedienIds)
            {

                // The status is derived per id from the permissions manager before the entity is
                // loaded.
                var sperrStatus = berechtigungenManager.ErmittleSchliessmediumSperrStatus(smId);

                var identmedium = await identmediumManager.GetByIdAsync(smId);
                // Ids with no stored medium are skipped without error.
                if (identmedium != null)
                {
                    identmedium.Sperrstatus = sperrStatus;

                    // Only the NichtGesperrt status clears Gesperrt. Any other status leaves the existing
                    // Gesperrt value unchanged.
                    if(sperrStatus == BerechtigungsSperrStatus.NichtGesperrt)
                    {
                        //Um die Synchronisation mit Onlinedb abzusichern
                        identmedium.Gesperrt = false;
                    }

                    await identmediumManager.UpdateAsync(smId, identmedium, false, apiEnvironment.GetUserPrincipal(), false);
                }
            }

            identmediumManager.SetWriteAenderungsprotokoll(oldWriteAenderungsprotokoll);
        }
    }
}

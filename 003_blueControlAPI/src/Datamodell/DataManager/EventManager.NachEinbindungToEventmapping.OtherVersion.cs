/*
 * Evaluates a transponder event's medium at a door component and returns two flags. It first
 * checks whether access is allowed, then passes that result into the access-info update. Failures
 * are logged instead of thrown.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Events;
using System;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager
{
    public partial class EventManager
    {
        public async Task<(bool nachEinbindungToEventmapping_effizient, bool nachNutzung)> GetNachEinbindungToEventmapping_effizient(EventIdentmediumInfo eventIdentmediumInfo, TransponderEvent transponderEvent, Event? dbEvent, IApiEnvironment apiEnvironment, Tuerkomponente eventTuerkomponente)
        {
            // Without a medium nothing is evaluated and the pair is (true, false).
            if (eventIdentmediumInfo.Schliessmedium == null)
            {
                return (true, false);
            }

            bool isNachEinbindungToEventmapping = false;
            bool isNachNutzung = false;

            try
            {
                var schliessmedium = eventIdentmediumInfo.Schliessmedium;
                isNachEinbindungToEventmapping = IsAccessAllowed(schliessmedium, eventTuerkomponente.TuerkomponenteMac, (short)transponderEvent.EventId, transponderEvent.Timestamp);
                // This call must follow IsAccessAllowed because it takes that call's result;
                // dbEvent is passed as non-null with the ! operator.
                var nachNutzung = GetAccessInfoAndUpdateState_effizient(transponderEvent, schliessmedium, dbEvent!, apiEnvironment, eventTuerkomponente, isNachEinbindungToEventmapping);
                isNachNutzung = nachNutzung.convertedAs;
            }
            catch (Exception ex)
            {
                // The flags keep whatever was set before the throw: if only the second call fails,
                // the access flag stays as computed and the second flag stays false.
                SqlApplication.Logger.Error(ex);
            }

            return (isNachEinbindungToEventmapping, isNachNutzung);
        }
    }
}

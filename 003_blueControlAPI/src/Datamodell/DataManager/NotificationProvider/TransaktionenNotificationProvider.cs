/*
 * Yields at most one notification, which gives the number of open transactions for the current
 * mandant, and only to users who may view changes. The permission check runs first, so a user
 * without it causes no transaction status query at all.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Interface.DataManager;

namespace blueControlAPI.Datamodell.DataManager.NotificationProvider
{
    /// <summary>
    /// Provides notifications for open commands (transactions).
    /// </summary>
    public class TransaktionenNotificationProvider : INotificationProvider
    {

        private IApiEnvironment _apiEnvironment;

        private IAenderungenWorker _aenderungenWorker;

        private IBenutzergruppeBerechtigungenManager _berechtigungenManager;

        /// <summary>
        /// Constructor
        /// </summary>
        public TransaktionenNotificationProvider(IApiEnvironment apiEnvironment,
                                                 IAenderungenWorker aenderungenWorker,
                                                 IBenutzergruppeBerechtigungenManager berechtigungenManager)
        {
            _apiEnvironment = apiEnvironment;
            _aenderungenWorker = aenderungenWorker;
            _berechtigungenManager = berechtigungenManager;
        }

        public async IAsyncEnumerable<NotificationDTO> GetNotificationsAsync()
        {
            bool hatBerechtigung = await _berechtigungenManager.IsBenutzerBerechtigtAsync(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AenderungenAnzeigen);
            if (!hatBerechtigung)
                yield break;

            var message = await _aenderungenWorker.GetTransactionStatusMessageAsync(_apiEnvironment.GetMandant());

            // A null message makes the lifted comparison false, so a missing status, like a count
            // of zero, yields nothing.
            if (message?.CountOpen > 0)
            {
                // The severity is always warning whatever the count; for example, 3 open commands
                // yield a single notification with Count 3.
                yield return new NotificationDTO
                {
                    Count = message.CountOpen,
                    Type = GlobalEnums.NotificationType.Commands,
                    Severity = NotificationSeverity.Warning
                };
            }
        }
    }
}

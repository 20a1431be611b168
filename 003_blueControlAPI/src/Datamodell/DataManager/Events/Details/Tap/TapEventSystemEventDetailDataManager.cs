/*
 * Handles TAP system events identified by EventId.TapEvents with event code 2. When storing, it
 * writes the event's status into DetailInfoPayload as a small JSON record. When querying, it
 * builds an expression that matches the id and code and, if requested, matches the exact
 * serialized payload bytes for each selected status. When displaying, it recovers the status from
 * that JSON, or else from a byte of the raw event payload, and turns it into localized text.
 * Stored payloads and filter values both come from serializing EventSystemStatusRecord, so a
 * filter matches only while both produce identical bytes.
 */
using System.Linq.Expressions;
using System.Text.Json;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DTO.Events.Details;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager.Events.Details;
using blueControlAPI.Interface.General;
using blueControlAPI.Resources.Localization;
using LinqKit;
using EventSystem = blueControlAPI.WhComm.Events.TapEvents.Types.EventSystem;

namespace blueControlAPI.Datamodell.DataManager.Events.Details.Tap
{
    /// <summary>
    /// Announces one event id/code pair through ResponsibleForEventIdsAndCodes. It supplies detail
    /// filters and detail text for that pair, and its relay-name step does nothing.
    /// </summary>
    public class TapEventSystemEventDetailDataManager
        : BaseEventDetailDataStoreHandler<EventSystem>,
        IEventDetailDataProvider,
        IEventDetailAssignment
    {
        /// <summary>
        /// The environment goes to the base class and is read back as ApiEnvironment, which
        /// supplies the localizer used in GetEventDetails.
        /// </summary>
        public TapEventSystemEventDetailDataManager(IApiEnvironment apiEnvironment)
            : base(apiEnvironment)
        { }

        /// <summary>
        /// This refers to ResponsibleForEventCode, which is declared further down. That works
        /// because a const is a compile-time value and does not depend on static initializer order.
        /// </summary>
        private static readonly IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEvents =
            new Dictionary<EventId, IReadOnlySet<int>>
            {
                { EventId.TapEvents, new HashSet<int> { ResponsibleForEventCode } }
            };

        /// <summary>
        /// The map holds a single entry, TapEvents mapped to the set {2}, so this handler claims no
        /// other event codes.
        /// </summary>
        public override IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEventIdsAndCodes =>
            ResponsibleForEvents;

        private const int ResponsibleForEventCode = 2;
        private const EventId ResponsibleForEventId = EventId.TapEvents;

        /// <summary>
        /// Base predicate shared by every filter this class returns; the status sub-filters are
        /// AND-ed onto it in GetDetailFilter.
        /// </summary>
        private static readonly Expression<Func<Event, bool>> EventIdAndCodeFilter
            = @event => @event.EventId == ResponsibleForEventId &&
                        @event.EventCode == ResponsibleForEventCode;

        /// <summary>
        /// Only writes the detail payload onto the passed event. The context, door component id and
        /// ident medium info are not used, and the method always reports true synchronously.
        /// </summary>
        protected override Task<bool> StoreEventDetailsAsync(Event @event,
            EventSystem systemEvent,
            ApiDbContext apiDbContext,
            long? tuerkomponenteId,
            EventIdentmediumInfo eventIdentmediumInfo)
        {
            // The record carries only Status; any property added here also changes the bytes that
            // GetDetailFilter compares against.
            var payload = new EventSystemStatusRecord()
            {
                Status = systemEvent.Status,
            };

            // These bytes must equal the matching entry in DetailInfoPayloadFilterValues, because
            // filtering compares whole payload arrays rather than parsing the JSON.
            @event.DetailInfoPayload = JsonSerializer.SerializeToUtf8Bytes(payload);
            return Task.FromResult(true);
        }

        public Expression<Func<Event, bool>> GetDetailFilter(IReadOnlySet<EventDetailFilter> filters)
        {
            // An empty filter set yields null instead of the bare id/code predicate.
            if (filters.Count < 1) return null;

            var expr = EventIdAndCodeFilter;

            // AufbuchungSystem selects every event of this id and code whatever its status. It
            // also wins over any status filters in the same set.
            if (filters.Contains(EventDetailFilter.AufbuchungSystem))
            {
                return expr;
            }

            // Each requested status adds one exact byte-array equality against its precomputed
            // serialized record; the checks below are independent and may all apply.
            var exprSubFilter = new List<Expression<Func<Event, bool>>>();
            if (filters.Contains(EventDetailFilter.TapSystemUndef))
            {
                exprSubFilter.Add(@event => @event.DetailInfoPayload == DetailInfoPayloadFilterValues.Undef);
            }

            if (filters.Contains(EventDetailFilter.TapSystemSystemStarted))
            {
                exprSubFilter.Add(@event => @event.DetailInfoPayload == DetailInfoPayloadFilterValues.SystemStarted);
            }

            if (filters.Contains(EventDetailFilter.TapSystemModulDisplayKommStoerungBehoben))
            {
                exprSubFilter.Add(@event => @event.DetailInfoPayload == DetailInfoPayloadFilterValues.ModulDisplayKommStoerungBehoben);
            }

            if (filters.Contains(EventDetailFilter.TapSystemModulDisplayKommStoerungAufgetreten))
            {
                exprSubFilter.Add(@event => @event.DetailInfoPayload == DetailInfoPayloadFilterValues.ModulDisplayKommStoerungAufgetreten);
            }

            if (filters.Contains(EventDetailFilter.TapSystemSyncExpired))
            {
                exprSubFilter.Add(@event => @event.DetailInfoPayload == DetailInfoPayloadFilterValues.SyncExpired);
            }

            if (filters.Contains(EventDetailFilter.TapSystemSecurityOfflineKeyChangeEcdheMainKsEventPayload))
            {
                exprSubFilter.Add(@event => @event.DetailInfoPayload == DetailInfoPayloadFilterValues.SecurityOfflineKeyChangeEcdheMainKsEventPayload);
            }

            if (filters.Contains(EventDetailFilter.TapSystemSecurityOfflineKeyChangeEcdheMcuKsEventPayload))
            {
                exprSubFilter.Add(@event => @event.DetailInfoPayload == DetailInfoPayloadFilterValues.SecurityOfflineKeyChangeEcdheMcuKsEventPayload);
            }

            if (filters.Contains(EventDetailFilter.TapSystemSecurityOfflineKeyChangeEcdheDivTkAmcuSamKeyEventPayload))
            {
                exprSubFilter.Add(@event => @event.DetailInfoPayload == DetailInfoPayloadFilterValues.SecurityOfflineKeyChangeEcdheDivTkAmcuSamKeyEventPayload);
            }

            if (filters.Contains(EventDetailFilter.TapSystemSecurityOfflineKeyChangeEcdheTrAtapXakeyEventPayload))
            {
                exprSubFilter.Add(@event => @event.DetailInfoPayload == DetailInfoPayloadFilterValues.SecurityOfflineKeyChangeEcdheTrAtapXakeyEventPayload);
            }

            if (filters.Contains(EventDetailFilter.TapSystemErrorProcessBea))
            {
                exprSubFilter.Add(@event => @event.DetailInfoPayload == DetailInfoPayloadFilterValues.ErrorProcessBea);
            }

            if (filters.Contains(EventDetailFilter.TapSystemSyncUpdate))
            {
                exprSubFilter.Add(@event => @event.DetailInfoPayload == DetailInfoPayloadFilterValues.SyncUpdate);
            }

            if (filters.Contains(EventDetailFilter.TapSystemSoftResetWsspSlaveConnectionMissing))
            {
                exprSubFilter.Add(@event => @event.DetailInfoPayload == DetailInfoPayloadFilterValues.SoftResetWsspSlaveConnectionMissing);
            }

            // The set may contain only filters this class does not know, neither AufbuchungSystem
            // nor any TapSystem status. It then returns null, as for an empty set.
            if (exprSubFilter.Count <= 0)
            {
                return null;
            }

            // Example: {TapSystemSyncExpired, TapSystemSyncUpdate} gives id == TapEvents && code
            // == 2 && (payload == SyncExpired bytes || payload == SyncUpdate bytes). Aggregate
            // folds the list left with LinqKit's Or, and a single entry passes through unchanged.
            return expr.And(exprSubFilter.Aggregate(PredicateBuilder.Or));
        }

        /// <summary>
        /// eventId is not used. The status comes first from the stored JSON detail payload and,
        /// only if that gives nothing, from the raw event payload. detailInfoPayload and
        /// eventPayload must not be null, since their Length is read directly.
        /// </summary>
        public EventDetailDTO GetEventDetails(long eventId, byte[] eventPayload, byte[] detailInfoPayload)
        {
            EventSystem.Types.Status? eventStatus = null;

            // A payload of zero or one byte is treated as absent and skips JSON parsing.
            if (detailInfoPayload.Length > 1)
            {
                // Malformed JSON is swallowed, which leaves eventStatus null so the raw-payload
                // fallback below gets a chance.
                try
                {
                    var eventSystemStatusRecord = JsonSerializer.Deserialize<EventSystemStatusRecord>(detailInfoPayload);
                    // A JSON literal null deserializes to a null record and is handled like an
                    // unreadable payload.
                    eventStatus = eventSystemStatusRecord != null
                        ? eventSystemStatusRecord.Status
                        : null;
                }
                catch (Exception)
                { }
            }

            // The fallback needs at least 8 bytes and reads the byte at index 6. Only five
            // statuses are recognised there. Any other byte value keeps eventStatus null, and the
            // text ends up empty.
            if (!eventStatus.HasValue && eventPayload.Length > 7)
            {
                var rawStatus = eventPayload[6];

                eventStatus = rawStatus switch
                {
                    (byte)EventSystem.Types.Status.Undef => EventSystem.Types.Status.Undef,
                    (byte)EventSystem.Types.Status.SystemStarted => EventSystem.Types.Status.SystemStarted,
                    (byte)EventSystem.Types.Status.ModulDisplayKommStoerungBehoben => EventSystem.Types.Status.ModulDisplayKommStoerungBehoben,
                    (byte)EventSystem.Types.Status.ModulDisplayKommStoerungAufgetreten => EventSystem.Types.Status.ModulDisplayKommStoerungAufgetreten,
                    (byte)EventSystem.Types.Status.SyncExpired => EventSystem.Types.Status.SyncExpired,
                    _ => eventStatus,
                };
            }

            // Known statuses map to localized strings. A missing status, or one outside these
            // twelve cases, yields an empty string instead of an error.
            var text = eventStatus.HasValue
                ? eventStatus.Value switch
                {
                    EventSystem.Types.Status.Undef => ApiEnvironment.Loc.ValueForKey(L10n.EventDetailInfo.TapEventSystem_Undef),
                    EventSystem.Types.Status.SystemStarted => ApiEnvironment.Loc.ValueForKey(L10n.EventDetailInfo.TapEventSystem_SystemStarted),
                    EventSystem.Types.Status.ModulDisplayKommStoerungBehoben => ApiEnvironment.Loc.ValueForKey(L10n.EventDetailInfo.TapEventSystem_ModulDisplay_KommStoerungBehoben),
                    EventSystem.Types.Status.ModulDisplayKommStoerungAufgetreten => ApiEnvironment.Loc.ValueForKey(L10n.EventDetailInfo.TapEventSystem_ModulDisplay_KommStoerungAufgetreten),
                    EventSystem.Types.Status.SyncExpired => ApiEnvironment.Loc.ValueForKey(L10n.EventDetailInfo.TapEventSystem_SyncExpired),
                    EventSystem.Types.Status.SecurityOfflineKeyChangeEcdheMainKsEventPayload => ApiEnvironment.Loc.ValueForKey(L10n.EventDetailInfo.TapEventSystem_SecurityOfflineKeyChangeEcdheMainKsEventPayload),
                    EventSystem.Types.Status.SecurityOfflineKeyChangeEcdheMcuKsEventPayload => ApiEnvironment.Loc.ValueForKey(L10n.EventDetailInfo.TapEventSystem_SecurityOfflineKeyChangeEcdheMcuKsEventPayload),
                    EventSystem.Types.Status.SecurityOfflineKeyChangeEcdheDivTkAmcuSamKeyEventPayload => ApiEnvironment.Loc.ValueForKey(L10n.EventDetailInfo.TapEventSystem_SecurityOfflineKeyChangeEcdheDivTkAMcuSamKeyEventPayload),
                    EventSystem.Types.Status.SecurityOfflineKeyChangeEcdheTrAtapXakeyEventPayload => ApiEnvironment.Loc.ValueForKey(L10n.EventDetailInfo.TapEventSystem_SecurityOfflineKeyChangeEcdheTrATapXAKeyEventPayload),
                    EventSystem.Types.Status.ErrorProcessBea => ApiEnvironment.Loc.ValueForKey(L10n.EventDetailInfo.TapEventSystem_ErrorProcessBea),
                    EventSystem.Types.Status.SyncUpdate => ApiEnvironment.Loc.ValueForKey(L10n.EventDetailInfo.TapEventSystem_SyncUpdate),
                    EventSystem.Types.Status.SoftResetWsspSlaveConnectionMissing => ApiEnvironment.Loc.ValueForKey(L10n.EventDetailInfo.TapEventSystem_SoftResetWsspSlaveConnectionMissing),
                    _ => string.Empty,
                }
                : string.Empty;

            // The detail is always returned as the Base detail type, whichever status was found.
            return new EventDetailDTO(
                text,
                EventDetailDTO.EventDetailType.Base);
        }

        /// <summary>
        /// Holds one serialized record per status, built on first use of this nested class. Each
        /// array serves as the comparison value for one filter in GetDetailFilter.
        /// </summary>
        private static class DetailInfoPayloadFilterValues
        {
            /// <summary>
            /// Each value is produced exactly the way StoreEventDetailsAsync produces a stored
            /// payload, with the same record type and the default serializer options, so the bytes
            /// line up.
            /// </summary>
            internal static byte[] Undef = JsonSerializer.SerializeToUtf8Bytes(new EventSystemStatusRecord()
            {
                Status = EventSystem.Types.Status.Undef,
            });

            internal static byte[] SystemStarted = JsonSerializer.SerializeToUtf8Bytes(new EventSystemStatusRecord()
            {
                Status = EventSystem.Types.Status.SystemStarted,
            });

            internal static byte[] ModulDisplayKommStoerungBehoben = JsonSerializer.SerializeToUtf8Bytes(new EventSystemStatusRecord()
            {
                Status = EventSystem.Types.Status.ModulDisplayKommStoerungBehoben,
            });

            internal static byte[] ModulDisplayKommStoerungAufgetreten = JsonSerializer.SerializeToUtf8Bytes(new EventSystemStatusRecord()
            {
                Status = EventSystem.Types.Status.ModulDisplayKommStoerungAufgetreten,
            });

            internal static byte[] SyncExpired = JsonSerializer.SerializeToUtf8Bytes(new EventSystemStatusRecord()
            {
                Status = EventSystem.Types.Status.SyncExpired,
            });

            internal static byte[] SecurityOfflineKeyChangeEcdheMainKsEventPayload = JsonSerializer.SerializeToUtf8Bytes(new EventSystemStatusRecord()
            {
                Status = EventSystem.Types.Status.SecurityOfflineKeyChangeEcdheMainKsEventPayload,
            });

            internal static byte[] SecurityOfflineKeyChangeEcdheMcuKsEventPayload = JsonSerializer.SerializeToUtf8Bytes(new EventSystemStatusRecord()
            {
                Status = EventSystem.Types.Status.SecurityOfflineKeyChangeEcdheMcuKsEventPayload,
            });

            internal static byte[] SecurityOfflineKeyChangeEcdheDivTkAmcuSamKeyEventPayload = JsonSerializer.SerializeToUtf8Bytes(new EventSystemStatusRecord()
            {
                Status = EventSystem.Types.Status.SecurityOfflineKeyChangeEcdheDivTkAmcuSamKeyEventPayload,
            });

            internal static byte[] SecurityOfflineKeyChangeEcdheTrAtapXakeyEventPayload = JsonSerializer.SerializeToUtf8Bytes(new EventSystemStatusRecord()
            {
                Status = EventSystem.Types.Status.SecurityOfflineKeyChangeEcdheTrAtapXakeyEventPayload,
            });

            internal static byte[] ErrorProcessBea = JsonSerializer.SerializeToUtf8Bytes(new EventSystemStatusRecord()
            {
                Status = EventSystem.Types.Status.ErrorProcessBea,
            });

            internal static byte[] SyncUpdate = JsonSerializer.SerializeToUtf8Bytes(new EventSystemStatusRecord()
            {
                Status = EventSystem.Types.Status.SyncUpdate,
            });

            internal static byte[] SoftResetWsspSlaveConnectionMissing = JsonSerializer.SerializeToUtf8Bytes(new EventSystemStatusRecord()
            {
                Status = EventSystem.Types.Status.SoftResetWsspSlaveConnectionMissing,
            });
        }

        /// <summary>
        /// Defines the JSON shape shared by storing, filtering and reading. Changing it changes the
        /// serialized bytes, and payloads stored earlier would then no longer match the filter
        /// values.
        /// </summary>
        public class EventSystemStatusRecord
        {
            public EventSystem.Types.Status Status { get; set; }
        }


        /// <summary>
        /// There is no relay name to fill for system events, so this returns an already-completed
        /// task and leaves the event untouched.
        /// </summary>
        public Task FillRelaisbezeichnungAsync(Event @event)
        {
            return Task.CompletedTask;
        }
    }
}

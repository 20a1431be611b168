/*
 * Builds one page of presence (Anwesenheit) records for people, and adds query filters for group
 * lockings and logging methods for event handling. The paged method composes a Person query
 * through GetQueryBuilder, stacking conditions for zone bookings, recent activity, access rights
 * and person type. It then narrows the query by the requested status flags and optionally orders
 * it. ToPagedResult loads the listed navigations and maps each Person to an AnwesenheitDTO. The
 * three filter overloads drop Gruppenschliessung rows whose cylinder groups are targets of
 * directory group mappings. The logging methods are partial, and their bodies come from the
 * LoggerMessage source generator.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System.Linq;

#nullable disable
namespace blueControlAPI.Datamodell.DataManager
{
    /// <summary>
    /// Manager for events from WHComm and all Data retrieval
    /// </summary>
    public partial class EventManager : BaseDataManager<DbModell.Event, EventDTO>, IEventManager
    {
        #region Garantiert Sicherheit

        /// <summary>
        /// Returns a paginated anwesenheit object regarding the query parameters
        /// </summary>
        /// <param name="parameter">The query parameters</param>
        [Authorize("getevents")]
        public async Task<PagedResult<AnwesenheitDTO>> GetPaginatedAnwesenheitenAsync(Datamodell.DTO.AnwesenheitDTO.QueryParameters parameter)
        {
            // Default activity cutoff, used wherever Anwesend.BuchungenSeit is null. If now is the
            // 31st, the cutoff is the 1st of the same month at the same time of day.
            DateTime buchungenSeit = DateTime.Now.AddDays(-30);
            // Kept as an IQueryable rather than a list, so its Id selection is embedded in the
            // booking condition below as a subquery.
            IQueryable<Tuerkomponente> onlineTuerkomponentenQuery = GetQueryBuilder<Tuerkomponente>(m => m.Equals(t => t.IsOnline, true));
            // Captured once, so every validity comparison in the query uses the same instant.
            DateTime jetzt = DateTime.Now;

            // Each call on m adds a condition to the Person query. The callback returns the
            // builder after the final IsInFilter call.
            IQueryable<Person> query = GetQueryBuilder<Person>(m =>
                                                            {
                                                                // Keeps only persons who, through a group membership
                                                                // whose group is a Zutrittsberechtigungsgruppe, hold
                                                                // an access right for the door component with Id
                                                                // BerechtigtAn.
                                                                if (parameter.Anwesend?.BerechtigtAn != null)
                                                                    m.Any(p => p.Gruppenzugehoerigkeiten.Select(gz => gz.Berechtigungsgruppe).OfType<Zutrittsberechtigungsgruppe>().SelectMany(zb => zb.Zutrittsberechtigung), zb => (zb as BisZutrittsberechtigung).Tuerkomponente.Id.Equals(parameter.Anwesend.BerechtigtAn.Value));

                                                                // Applies only when BerechtigtNun is explicitly
                                                                // true; null or false adds no condition. It requires
                                                                // a non-expired FesterZutrittsberechtigung whose
                                                                // BerechtigtAby is at or before jetzt and whose
                                                                // BerechtigtAbo is at or after it.
                                                                if (parameter.Anwesend?.BerechtigtNun.HasValue == true && parameter.Anwesend.BerechtigtNun.Value)
                                                                    m.Any(p => p.Gruppenzugehoerigkeiten.Select(gz => gz.Berechtigungsgruppe).OfType<Zutrittsberechtigungsgruppe>().SelectMany(zb => zb.Zutrittsberechtigung), zb =>
                                                                        (zb as FesterZutrittsberechtigung).Abgelaufen == false &&
                                                                        (zb as FesterZutrittsberechtigung).BerechtigtAby <= jetzt &&
                                                                        (zb as FesterZutrittsberechtigung).BerechtigtAbo >= jetzt);

                                                                // Both conditions are always added. The first needs
                                                                // a Lastbuchung6EventLogs entry in the zone
                                                                // (Anwesend.Zone takes precedence over the top-level
                                                                // Zone) with a timestamp at or after the cutoff. The
                                                                // second needs either a last log entry seen since
                                                                // the cutoff or a booking since the cutoff at a door
                                                                // component that is online now.
                                                                m
                                                                .Expression(p => p.Lastbuchung6EventLogs
                                                                    .Any(l => l.Zone.Id == (parameter.Anwesend != null && parameter.Anwesend.Zone != null ? parameter.Anwesend.Zone : parameter.Zone) && l.Timestamp >= (parameter.Anwesend != null && parameter.Anwesend.BuchungenSeit != null ? parameter.Anwesend.BuchungenSeit.Value : buchungenSeit)))
                                                                .Expression(p => ((p.Lastbuchung6EventLogEntry != null && p.Lastbuchung6EventLogEntry.LastSeen >= (parameter.Anwesend != null && parameter.Anwesend.BuchungenSeit != null ? parameter.Anwesend.BuchungenSeit.Value : buchungenSeit)) || p.Buchungen.Any(b => b.SchrankZeitpunkt >= (parameter.Anwesend != null && parameter.Anwesend.BuchungenSeit != null ? parameter.Anwesend.BuchungenSeit.Value : buchungenSeit) && onlineTuerkomponentenQuery.Select(t => t.Id).Contains(b.Tuerkomponente.Id))));

                                                                // This comparison is strictly greater, unlike the
                                                                // inclusive >= comparisons above. A LetzteBuchung
                                                                // exactly equal to BuchungenSeit passes those but
                                                                // fails here.
                                                                if (parameter.Anwesend?.BuchungenSeit != null)
                                                                    m.GreaterThan(p => p.LetzteBuchung, parameter.Anwesend.BuchungenSeit.Value);

                                                                // An IncludeMaster of false leaves out the person
                                                                // named "master".
                                                                if (parameter.Anwesend?.IncludeMaster == false)
                                                                    m.Expression(p => p.Name != "master");

                                                                // Adds the person-type filter from Anwesend.Typ as
                                                                // the last condition and hands the finished builder
                                                                // back.
                                                                return m.IsInFilter(p => p.Type, parameter.Anwesend?.Typ);
                                                            });

            // A null status list skips this block, so no status restriction applies. An empty list
            // reaches the final else and returns no rows.
            if (parameter.Anwesend != null && parameter.Anwesend.Anwesend != null)
            {
                // Anomal corresponds to persons with no LetzteBuchung; Anwesend and Abwesend
                // compare the person's Anwesend status.
                bool anwesend = parameter.Anwesend.Anwesend.Contains(AnwesenheitDTO.AnwesenheitsStatus.Anwesend);
                bool abwesend = parameter.Anwesend.Anwesend.Contains(AnwesenheitDTO.AnwesenheitsStatus.Abwesend);
                bool anomal = parameter.Anwesend.Anwesend.Contains(AnwesenheitDTO.AnwesenheitsStatus.Anomal);

                // Branches go from the widest combination to the narrowest. All three flags leave
                // the query unchanged. For example, [Anomal, Abwesend] keeps persons without a
                // last booking or marked Abwesend, and [Anwesend, Abwesend] keeps every person who
                // has a last booking.
                if (anwesend && abwesend && anomal)
                    query = query.Where(t => true);
                else if (anomal && abwesend)
                    query = query.Where(t => t.LetzteBuchung == null || t.Anwesend == AnwesenheitDTO.AnwesenheitsStatus.Abwesend);
                else if (anomal && anwesend)
                    query = query.Where(t => t.LetzteBuchung == null || t.Anwesend == AnwesenheitDTO.AnwesenheitsStatus.Anwesend);
                else if (anomal)
                    query = query.Where(t => t.LetzteBuchung == null);
                else if (anwesend && abwesend)
                    query = query.Where(t => t.LetzteBuchung != null);
                else if (abwesend)
                    query = query.Where(t => t.Anwesend == AnwesenheitDTO.AnwesenheitsStatus.Abwesend);
                else if (anwesend)
                    query = query.Where(t => t.Anwesend == AnwesenheitDTO.AnwesenheitsStatus.Anwesend);
                else
                    query = query.Where(t => false);
            }

            // sort
            if (parameter.Sortierung != null && parameter.Sortierung.Sortierung != null && parameter.Sortierung.Richtung != null)
            {
                // Sorting needs a container, a key and a direction. Without all three, no ordering
                // is added, and the page is taken from the query as it stands. Any direction other
                // than Aufsteigend sorts descending.
                if (parameter.Sortierung.Richtung == Datamodell.DTO.AnwesenheitDTO.SortierRichtung.Aufsteigend)
                    query = query.OrderBy(item => item.Sortierung(parameter.Sortierung.Sortierung.Value));
                else
                    query = query.OrderByDescending(item => item.Sortierung(parameter.Sortierung.Sortierung.Value));
            }

            // paginated
            return await query.ToPagedResult(
                parameter.CreatePageParameter(),
                m => m
                .GetNavigations(nameof(Person.Lastbuchung6EventLogs), nameof(Person.FirmenZugehoerigkeiten), nameof(Person.Gruppenzugehoerigkeiten), nameof(Person.LastbuchungArvhAnalysisReport), nameof(Person.Lastbuchung6EventLogEntry))
                .EntityCache(),
                p => AnwesenheitDTO.FromModel(p));
        }

        /// <summary>
        /// Keeps a group locking only if none of its cylinder's Berechtigungsgruppen is the
        /// TargetGroupId of an LDAP group mapping. An empty mapping table keeps every row.
        /// </summary>
        private IQueryable<Gruppenschliessung> FilterAccessibleGsWithMappings(IQueryable<Gruppenschliessung> q, DbSet<LdapGroupMapping> ldapGroupMappings)
        {
            return q.Where(b => !b.UserGdsZylinder.Berechtigungsgruppen
                .Any(berechtigungsgruppe =>
                    ldapGroupMappings.Any(lgm => lgm.TargetGroupId == berechtigungsgruppe.BerechtigungsgruppeId)));
        }

        /// <summary>
        /// Uses the same rule as the LDAP overload, applied to the Entra ID group mappings.
        /// </summary>
        private IQueryable<Gruppenschliessung> FilterAccessibleGsWithMappings(IQueryable<Gruppenschliessung> q, DbSet<EntraIdGroupMapping> entraIdGroupMappings)
        {
            return q.Where(b => !b.UserGdsZylinder.Berechtigungsgruppen
                .Any(berechtigungsgruppe =>
                    entraIdGroupMappings.Any(lgm => lgm.TargetGroupId == berechtigungsgruppe.BerechtigungsgruppeId)));
        }

        /// <summary>
        /// Keeps a group locking only when neither directory source has a mapping to any of its
        /// cylinder's groups. It is dropped when either the LDAP or the Entra ID mappings hit
        /// it.
        /// </summary>
        private IQueryable<Gruppenschliessung> FilterAccessibleGsWithMappings(IQueryable<Gruppenschliessung> q, (DbSet<LdapGroupMapping> ldapGroupMappings, DbSet<EntraIdGroupMapping> entraIdGroupMappings) t)
        {
            // The tuple is split so each DbSet can be named inside the expression. The combined
            // condition gives the same result as applying the two single-source overloads one
            // after the other.
            var (ldapGroupMappings, entraIdGroupMappings) = t;
            return q.Where(b => !b.UserGdsZylinder.Berechtigungsgruppen
                .Any(berechtigungsgruppe =>
                    ldapGroupMappings.Any(lgm => lgm.TargetGroupId == berechtigungsgruppe.BerechtigungsgruppeId)) &&
    !b.UserGdsZylinder.Berechtigungsgruppen
                .Any(berechtigungsgruppe =>
                    entraIdGroupMappings.Any(lgm => lgm.TargetGroupId == berechtigungsgruppe.BerechtigungsgruppeId)));
        }
        #endregion

        #region Logging

        /// <summary>
        /// The Message placeholders bind to method parameters by name. The generated bodies write
        /// through the class's logger under these fixed event ids.
        /// </summary>
        [LoggerMessage(
            EventId = 90101,
            Level = LogLevel.Error,
            Message = "Can't create events requested door component actions. Unknown LANBENEX {LANBENEX}"
        )]
        private partial void UnknownLANBENEX(object LANBENEX);

        /// <summary>
        /// Despite the Warn in its name, this logs at Information level.
        /// </summary>
        [LoggerMessage(
            EventId = 90102,
            Level = LogLevel.Information,
            Message = "Can't store access events. Unknown LANBENEX {LANBENEX}"
        )]
        private partial void UnknownLANBENEXWarn(object LANBENEX);

        /// <summary>
        /// Logs at Information level, like the previous method, and is reserved for the free-choice
        /// locker case.
        /// </summary>
        [LoggerMessage(
            EventId = 90103,
            Level = LogLevel.Information,
            Message = "Can't store free choice of locker access events. Unknown LANBENEX {LANBENEX}"
        )]
        private partial void UnknownLANBENEXWarnFreeChoice(object LANBENEX);

        /// <summary>
        /// The placeholder {ComponentId} binds to the parameter componentId, because the generator
        /// matches names without regard to case.
        /// </summary>
        [LoggerMessage(
            EventId = 90104,
            Level = LogLevel.Information,
            Message = "Received VnEvent of type {EventType} from transponder for unknown component. Tuerkomponente ComponentId: {ComponentId}"
        )]
        private partial void UnknownVnEventWithTuerkomponenteComponentId(object EventType, object componentId);

        /// <summary>
        /// Covers the case where both the identification medium and the door component may be
        /// unknown, and logs both identifiers.
        /// </summary>
        [LoggerMessage(
            EventId = 90105,
            Level = LogLevel.Information,
            Message = "Received VnEvent of type {EventType} from transponder for unknown component(s). Identmedium WhId: {WhId} Tuerkomponente ComponentId: {ComponentId}"
        )]
        private partial void UnknownVnEventWithIdentmediumWhIdTuerkomponenteComponentId(object EventType, object whId, object componentId);

        /// <summary>
        /// Logs at Warning level, higher than the two neighbouring VnEvent messages, which log at
        /// Information.
        /// </summary>
        [LoggerMessage(
            EventId = 90106,
            Level = LogLevel.Warning,
            Message = "Received VnEvent of type {EventType} from transponder for unknown component. Identmedium WhId: {WhId}"
        )]
        private partial void UnknownVnEventWithIdentmediumWhId(object EventType, object whId);

        #endregion
    }
}

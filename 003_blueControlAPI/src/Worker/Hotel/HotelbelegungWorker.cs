/*
 * Builds a paged hotel occupancy view for the current UTC time. It loads active doors that have a
 * hotel door component, finds which of them are occupied through valid, unblocked single
 * permissions, and resolves the media and extra areas behind those occupancies into lookup
 * dictionaries. GetBelegungAsync drives the sequence. The occupancy map it gets back supplies the
 * medium and area ids that the two lookup loaders need, so those loads run only after occupancy is
 * known. Every query in one call is checked against the same timestamp, so validity agrees across
 * all steps.
 */
namespace blueControlAPI.Worker.Hotel
{
    using System.Collections.Generic;
    using blueControlAPI.Datamodell.DbModell;
    using blueControlAPI.Datamodell.DTO;
    using blueControlAPI.Helper;
    using blueControlAPI.Interface.DataManager;
    using blueControlAPI.Interface.General;
    using Microsoft.EntityFrameworkCore;
    using System.Linq.Expressions;
    using static blueControlAPI.Worker.Hotel.IHotelbelegungWorker;

    public class HotelbelegungWorker : IHotelbelegungWorker
    {
        /// <summary>
        /// Kept after construction for database access through its DbContext, which the history,
        /// user and hotel area queries use directly.
        /// </summary>
        private IApiEnvironment _apiEnvironment;

        /// <summary>
        /// Permissions in any of these three states count as blocked and are filtered out of both
        /// the room permission and the group permission queries, so a pending or in-flight block
        /// already frees the room.
        /// </summary>
        private static readonly BerechtigungsSperrStatus[] BerechtigungGesperrtStatus =
        [
            BerechtigungsSperrStatus.SollGesperrtWerden,
            BerechtigungsSperrStatus.SperrungUnterwegs,
            BerechtigungsSperrStatus.Gesperrt,
        ];

        private readonly IBerechtigungenManager _berechtigungenManager;
        private readonly ISchliessmedienManager _identmedienManager;
        private readonly ITuerenManager _tuerenManager;

        /// <summary>
        /// The clock is read once per GetBelegungAsync call and passed down, rather than each query
        /// reading its own time.
        /// </summary>
        private readonly TimeProvider _timeProvider;

        /// <summary>
        /// All collaborators are resolved eagerly here, so a missing registration fails when the
        /// worker is created rather than on first use.
        /// </summary>
        public HotelbelegungWorker(IApiEnvironment apiEnvironment)
        {
            this._apiEnvironment = apiEnvironment;
            this._berechtigungenManager = this._apiEnvironment.ResolveService<IBerechtigungenManager>();
            this._identmedienManager = this._apiEnvironment.ResolveService<ISchliessmedienManager>();
            this._tuerenManager = this._apiEnvironment.ResolveService<ITuerenManager>();
            this._timeProvider = this._apiEnvironment.ResolveService<TimeProvider>();
        }

        /// <summary>
        /// Gibt die paginierte Liste der Hotelzimmer mit ihrer Belegung zurück
        /// und ein Lookup aller referenzierten Medien und Bereiche.
        /// </summary>
        public async Task<HotelbelegungDTO> GetBelegungAsync(TuerDTO.ListQueryParameters queryParameters)
        {
            // One timestamp serves the door query and both permission queries, so a permission
            // expiring mid-request cannot be valid in one step and invalid in the next.
            var utcNow = this._timeProvider.GetUtcNow().UtcDateTime;

            // Nur aktive Türen mit Hotel-Türkomponente, bezogen auf die aktuelle Zeit.
            queryParameters.InUse = true;
            // These flags overwrite whatever the caller set, and they change the passed query
            // object itself, not a copy.
            queryParameters.MitHotelTuerkomponente = true;

            // Paging happens on doors, so the page size counts rooms and not media or permissions.
            var hoteltuerenPagedResult = await this._tuerenManager.GetItemsAsync(queryParameters, utcNow);

            // An empty door page skips all permission and lookup queries.
            if (hoteltuerenPagedResult.Data.Count == 0)
            {
                // The empty result echoes the requested page and page size with a total of 0.
                return new HotelbelegungDTO(
                    new PagedResult<HotelbelegungZimmerDTO>([], queryParameters.Page, queryParameters.PageSize, 0),
                    [],
                    []);
            }

            // Schritt 1: Belegungen der Türen suchen.
            var zimmerbelegung = queryParameters.MitHotelgast is not false
                ? await GetZimmerbelegungByTuerIdAsync(hoteltuerenPagedResult.Data.Select(t => t.Id).ToHashSet(), utcDateTime: utcNow)
                : [];

            // Alle in dieser Antwort referenzierten Medien-IDs sammeln.
            var identmedienIds = new HashSet<long>();
            // Sets deduplicate across rooms, so a medium or area shared by two rooms is loaded
            // only once.
            var zusatzbereichIds = new HashSet<long>();
            foreach (var kvp in zimmerbelegung.Values)
            {
                // Collects ids only from rooms on this page, which keeps the lookups the same size
                // as the page.
                identmedienIds.UnionWith(kvp.Identmedien);
                zusatzbereichIds.UnionWith(kvp.Zusatzbereiche);
            }

            // Doors missing from the map are reported free, with no end date and empty id lists;
            // occupied rooms reference media and areas by id only, and the details come from the
            // lookups.
            IEnumerable<HotelbelegungZimmerDTO> hotelzimmer = hoteltuerenPagedResult.Data.Select(tuer =>
                zimmerbelegung.TryGetValue(tuer.Id, out var value) ?
                    new HotelbelegungZimmerDTO() { Tuer = tuer, BelegtBis = value.Identmedien.Count > 0 ? value.BelegtBis : null, IdentmedienIds = value.Identmedien, ZusatzbereichIds = value.Zusatzbereiche } :
                    new HotelbelegungZimmerDTO() { Tuer = tuer, BelegtBis = null, IdentmedienIds = [], ZusatzbereichIds = [] });

            // Paging-Metadaten 1:1 übernehmen.
            var hotelzimmerPagedResult = new PagedResult<HotelbelegungZimmerDTO>(hotelzimmer, hoteltuerenPagedResult.Paging);

            // Schritt 2: Identmedien-Lookup + Ausgabe-Info.
            var identmedien = await GetIdentmedienDetailsAsync(identmedienIds);

            // Schritt 3: Zusatzbereiche-Lookup.
            var bereiche = await GetBereicheAsync(zusatzbereichIds);

            // The room list and both lookups are returned side by side, and clients join them
            // through the id lists on each room.
            return new HotelbelegungDTO(hotelzimmerPagedResult, identmedien, bereiche);
        }


        /// <summary>
        /// Liefert ein Mapping von Zimmer-Tür-Id → (Identmedien-IDs, spätester BelegtBis, Zusatzbereich-IDs der Identmedien).
        /// Türen ohne aktuell gültige Berechtigung tauchen nicht auf.
        /// </summary>
        private async Task<Dictionary<long, (HashSet<long> Identmedien, DateTime? BelegtBis, HashSet<long> Zusatzbereiche)>> GetZimmerbelegungByTuerIdAsync(IReadOnlySet<long> tuerIds, DateTime utcDateTime)
        {
            // Hotel room authorizations are the valid versioned single permissions of the room's door
            // components; the room is occupied until the end of their validity.
            var permissions = await this._berechtigungenManager.EinzelschliessungQueryBase
                .Where(Einzelschliessung.IsValidHotelZuordnungQuery(utcDateTime))
                .Where(p => p.Aktor.Tuerkomponente.TuerId != null && tuerIds.Contains(p.Aktor.Tuerkomponente.TuerId.Value))
                .Where(p => !BerechtigungGesperrtStatus.Contains(p.Sperrstatus))
                // anschließend Projektion
                .Select(p => new
                {
                    TuerId = p.Aktor.Tuerkomponente.TuerId!.Value,
                    IdentmediumId = p.SchliessmediumId,
                    BelegtBis = p.GueltigBis,
                })
                .ToListAsync();

            // The media holding a room permission, used to narrow the group permission query to
            // the guests on these rooms.
            var identmediumIds = permissions.Select(it => it.IdentmediumId).ToHashSet();

            // Zusatzbereiche der belegenden Identmedien laden: the hotel areas whose permission group
            // the medium holds.
            var zusatzbereiche = await this._berechtigungenManager.GruppenschliessungQueryBase
                .Where(p => identmediumIds.Contains(p.SchliessmediumId))
                .Where(p => p.Berechtigungsart != BerechtigungsArtGruppenschliessung.KeineBerechtigung)
                .Where(p => p.GueltigVon == null || p.GueltigVon <= utcDateTime)
                .Where(p => p.GueltigBis == null || p.GueltigBis > utcDateTime)
                .Where(p => !BerechtigungGesperrtStatus.Contains(p.Sperrstatus))
                .Join(this._apiEnvironment.DbContext.HotelBereiche,
                    p => p.BerechtigungsgruppeId, hb => hb.BerechtigungsgruppeId,
                    (p, hb) => new
                    {
                        p.SchliessmediumId,
                        ZusatzbereichId = hb.Id,
                    })
                .ToListAsync();

            // Groups are built in memory from the already loaded rows, so no door without a
            // qualifying permission ever gets an entry.
            var dict = new Dictionary<long, (HashSet<long> Identmedien, DateTime? BelegtBis, HashSet<long> Zusatzbereiche)>();
            foreach (var zimmer in permissions.GroupBy(einzelschliessung => einzelschliessung.TuerId))
            {
                var zimmerIdentmediumIds = zimmer.Select(it => it.IdentmediumId).ToHashSet();
                // Max over nullable dates ignores nulls, so permissions ending on the 12th and the
                // 14th give the 14th; the result is null only if every permission is open-ended.
                var belegtBis = zimmer.Max(permission => permission.BelegtBis);
                // Keeps the area rows of this room's media only; a medium that also holds a
                // permission in another room contributes its areas to both rooms.
                var zimmerZusatzbereichIds = zusatzbereiche
                    .Where(it => zimmerIdentmediumIds.Contains(it.SchliessmediumId))
                    .Select(it => it.ZusatzbereichId)
                    .ToHashSet();

                // The door id is the group key, and each door appears once because the grouping is
                // by door.
                dict[zimmer.Key] = (zimmerIdentmediumIds, belegtBis, zimmerZusatzbereichIds);
            }

            return dict;
        }

        /// <summary>
        /// Lädt die Identmedien per ID und ergänzt sie um den Gast (Anrede/Vorname/Nachname), den Aufenthaltszeitraum
        /// und die Ausgabe aus der letzten Historien-Zeile pro Identmedium. Ohne passende Historien-Zeile bleibt die Ausgabe leer.
        /// </summary>
        private async Task<Dictionary<long, HotelbelegungIdentmediumDTO>> GetIdentmedienDetailsAsync(HashSet<long> identmedienIds)
        {
            // Returns before any database access when no room on the page is occupied.
            if (identmedienIds.Count == 0)
            {
                return [];
            }

            // 1. Bulk-Query für alle relevanten Medien
            var medienBulk = await this._identmedienManager.EntityDtoQueryBase
                .Where(im => identmedienIds.Contains(im.Id))
                .ToListAsync();

            // Subquery: latest history id per schliessmedium + gast person for zimmer identmedien
            var latestHistoryIdSubquery = this._apiEnvironment.DbContext.SchliessmedienwechselHistorie
                .Where(h => identmedienIds.Contains(h.SchliessmediumId))
                .Join(
                    this._apiEnvironment.DbContext.Schliessmedien,
                    h => new { h.SchliessmediumId, h.PersonId },
                    s => new { SchliessmediumId = s.Id, s.PersonId },
                    (h, _) => h)
                .GroupBy(h => new { h.SchliessmediumId, h.PersonId })
                .Select(g => g.Max(h => h.Id));

            // The subquery is not run on its own but composed into this query. Joining on both
            // medium and person keeps only history rows for the person currently assigned to the
            // medium, and the highest id per pair counts as the latest. A left join keeps rows
            // whose creating user is missing, with a null name.
            var ausgabeByIdentmediumId = await this._apiEnvironment.DbContext.SchliessmedienwechselHistorie
                .Where(h => latestHistoryIdSubquery.Contains(h.Id))
                .LeftJoin(
                    this._apiEnvironment.DbContext.Benutzer,
                    h => h.ErstelltBenutzerId,
                    b => b!.Id,
                    (h, b) => new
                    {
                        h.SchliessmediumId,
                        h.Erstellt,
                        h.ErstelltBenutzerId,
                        BenutzerName = b != null ? b.BenutzerName : null,
                    })
                .ToDictionaryAsync(
                    it => it.SchliessmediumId,
                    it => new HotelIdentmediumAusgabeDTO(it.Erstellt, it.ErstelltBenutzerId, it.BenutzerName));

            // Capacity is sized for the requested ids; ids not found in the bulk query simply get
            // no entry.
            var dict = new Dictionary<long, HotelbelegungIdentmediumDTO>(identmedienIds.Count);
            // Media are handed out from the bulk result, so the dictionary holds only media that
            // exist, whatever ids were requested.
            foreach (var im in medienBulk)
            {
                // When no history row matches, the handout is an all-null record rather than null,
                // so clients always get the object.
                dict[im.Id] = new HotelbelegungIdentmediumDTO(
                    im,
                    new HotelIdentmediumDetailsDTO()
                    {
                        Id = im.Id,
                        Gast = new HotelgastDTO(im.PersonId!.Value, im.Anrede, im.Vorname, im.Nachname),
                        Ausgabe = ausgabeByIdentmediumId.TryGetValue(im.Id, out var ausgabe) ? ausgabe : new HotelIdentmediumAusgabeDTO(null, null, null),
                        AufenthaltVon = im.GueltigVon,
                        AufenthaltBis = im.GueltigBis,
                    });
            }

            return dict;
        }

        /// <summary>
        /// Lädt Zusatzbereiche per ID. Nicht vorhandene Datensätze tauchen nicht im Result auf.
        /// </summary>
        private async Task<Dictionary<long, HotelIdentmediumBereichDTO>> GetBereicheAsync(ISet<long> bereichIds)
        {
            // Returns without querying when none of the occupying media holds an area permission.
            if (bereichIds.Count == 0)
            {
                return [];
            }

            // The group name is read through the navigation inside the projection, so it is
            // fetched in the same SQL query and not loaded per area.
            var bereiche = await this._apiEnvironment.DbContext
                .HotelBereiche
                .Where(bc => bereichIds.Contains(bc.Id))
                .Select(bc => new HotelIdentmediumBereichDTO(
                    bc.Id,
                    bc.Bereichsart,
                    bc.Berechtigungsgruppe!.Gruppenbezeichnung))
                .ToListAsync();

            // Keyed by BereichId, which comes from the area's own Id, so the keys match the ids
            // listed on the rooms.
            return bereiche.ToDictionary(b => b.BereichId);
        }
    }
}

/*
 * Writes a CSV matrix with one row per actuator of the selected door components and one column per
 * identification medium of the selected persons, each cell holding the number of the time profile
 * that authorizes that medium at that actuator. WriteCsvAsync loads the door components, their
 * authorizations and the media chosen by the export options, and can drop media and actuators that
 * have no usable authorization. It then builds Column objects whose delegates resolve a time
 * profile id from one actuator's authorizations. Every id those delegates yield is gathered so the
 * profile headers are loaded in one batch. It writes the optional legend, then the header row,
 * then one row per actuator. GetAllColumnsAsync fixes the column order, and GetSpaltenHeader
 * builds each column title from the display options.
 */
using System.Text;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Converter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Resources.Localization;
using blueControlAPI.Worker;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.VisualStudio.Threading;

namespace blueControlAPI.Helper.MatrixCsvExport;

internal sealed partial class PersonenMatrixCsvExport(IApiEnvironment apiEnvironment, MatrixExportOptions matrixExportOptions)
    : MatrixCsvExport(apiEnvironment, matrixExportOptions)
{
    /// <summary>
    /// The managers are resolved once for each export instance, from the environment passed to the
    /// primary constructor.
    /// </summary>
    private readonly IZeitprofilHeaderManager _timeProfileHeaderManager =
        apiEnvironment.ResolveService<IZeitprofilHeaderManager>();

    private readonly IZeitprofilTageslistenManager _timeProfileDayListManager =
        apiEnvironment.ResolveService<IZeitprofilTageslistenManager>();

    private readonly IBerechtigungenManager _berechtigungenManager =
        apiEnvironment.ResolveService<IBerechtigungenManager>();

    private readonly IBenutzergruppeBerechtigungenManager _benutzergruppeBerechtigungenManager =
        apiEnvironment.ResolveService<IBenutzergruppeBerechtigungenManager>();

    private readonly ISchliessmedienManager _schliessmedienManager =
        apiEnvironment.ResolveService<ISchliessmedienManager>();

    /// <summary>
    /// Joins two localized words with an underscore and adds the .csv extension.
    /// </summary>
    public override string FileName =>
        ApiEnvironment.Loc.ValueForKey(L10n.Berechtigungsmatrix) + "_" + ApiEnvironment.Loc.ValueForKey(L10n.Personen) +
        ".csv";

    public override GlobalEnums.SystemEreignis SystemEreignis =>
        GlobalEnums.SystemEreignis.ExportMatrixPersonen;

    /// <summary>
    /// The output order is fixed: the legend when enabled, then the header row, then the actuator
    /// rows. Cancellation is checked between loading stages and before each row.
    /// </summary>
    protected override async Task WriteCsvAsync(StreamWriter streamWriter, string qualifier, string separator,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        List<TuerkomponenteDTO> tuerkomponentenList = await GetTuerkomponentenListAsync();

        BerechtigungDTO.ListQueryParameters berechtigungenQueryParameters =
            GetBerechtigungenQueryParameters(tuerkomponentenList);
        List<EinzelschliessungDTO> berechtigungenList;
        // Without door components, no authorization query runs and the list stays empty. Every
        // cell is then blank, and the NurBerechtigte filters remove all media and actuators.
        if (tuerkomponentenList is not { Count: > 0 })
        {
            berechtigungenList = [];
        }
        else
        {
            var berechtigungListDataResult =
                await _berechtigungenManager.GetEinzelschliessungItemsAsync(berechtigungenQueryParameters);
            berechtigungenList = berechtigungListDataResult.Data;
        }

        // SortBy follows the text that GetSpaltenHeader puts first in a column title, so columns
        // come out ordered by the start of their headers. When names are off and no identifier is
        // chosen, it sorts by LanbeNex, matching that header's fallback.
        var identmedienQueryParameter = new SchliessmediumDTO.ListQueryParameters
        {
            Page = 0,
            PageSize = 0,
            Personen = MatrixExportOptions.Personen,
            PersonenUnternehmen = MatrixExportOptions.Unternehmen,
            PersonenAbteilung = MatrixExportOptions.Abteilungen,
            PersonenStandort = MatrixExportOptions.Standorte,
            Depot = !MatrixExportOptions.ShowSmDepot ? [0] : [],
            Sort = SortType.ASC,
            SortBy = MatrixExportOptions.ShowIdentmedienKennung switch
            {
                MatrixExportOptions.IdentmedienKennung.Lanbenex => "LanbeNex",
                MatrixExportOptions.IdentmedienKennung.Zusatzkennung => "Zusatzkennung",
                _ => MatrixExportOptions.ShowNames
                    ? MatrixExportOptions.ShowVornameVorNachname ? "VornameNachname" : "NachnameVorname"
                    : "LanbeNex"
            },
            Mandant = MatrixExportOptions.MandantId
        };

        // These two permission checks for the current user are handed to the media query, which
        // uses them when deciding which media it returns.
        bool schliessmedienBerechtigung = await _benutzergruppeBerechtigungenManager
            .IsBenutzerBerechtigtAsync(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SchliessmedienAnzeigen);
        bool generalSchliessmedienBerechtigung = await _benutzergruppeBerechtigungenManager
            .IsBenutzerBerechtigtAsync(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId
                .GeneralschliessmedienAnzeigen);
        cancellationToken.ThrowIfCancellationRequested();

        List<SchliessmediumGetDTO> identmedienList = (await _schliessmedienManager.GetItemsAsync(
                queryParameters: identmedienQueryParameter,
                schliessmedienberechtigung: schliessmedienBerechtigung,
                generalberechtigung: generalSchliessmedienBerechtigung
            )).Data;

        if (MatrixExportOptions.NurBerechtigteIdentmedien)
        {
            // Keeps only media with at least one authorization that is not simultaneously of type
            // KeineBerechtigung or BerechtigungGhs, completed and unlocked; the pattern excludes only that
            // exact combination.
            identmedienList.RemoveAll(
                im => !berechtigungenList.Any(es => es.SchliessmediumId == im.Id && es is not
                {
                    Berechtigungsart: GlobalEnums.BerechtigungsArtEinzelschliessung.KeineBerechtigung
                                      or GlobalEnums.BerechtigungsArtEinzelschliessung.BerechtigungGhs,
                    Status: GlobalEnums.BerechtigungsStatus.Abgeschlossen,
                    Sperrstatus: GlobalEnums.BerechtigungsSperrStatus.NichtGesperrt
                }));
        }

        // Flattens actuators into pairs with their owning door component, and a component whose
        // AktorenList is null adds nothing. The predicate, passed with NurBerechtigteAktoren as
        // its condition, keeps actuators that have at least one authorization outside the same
        // excluded combination used for media above.
        List<(AktorDTO aktor, TuerkomponenteDTO tuerkomponente)> aktoren = tuerkomponentenList
            .SelectMany(tk => tk.AktorenList?.Select(a => (aktor: a, tuerkomponente: tk)) ??
                              Array.Empty<(AktorDTO, TuerkomponenteDTO)>())
            .IfWhere(MatrixExportOptions.NurBerechtigteAktoren, t => berechtigungenList.Any(es =>
                es.AktorId == t.aktor.Id && es is not
                {
                    Berechtigungsart: GlobalEnums.BerechtigungsArtEinzelschliessung.KeineBerechtigung
                                      or GlobalEnums.BerechtigungsArtEinzelschliessung.BerechtigungGhs,
                    Status: GlobalEnums.BerechtigungsStatus.Abgeschlossen,
                    Sperrstatus: GlobalEnums.BerechtigungsSperrStatus.NichtGesperrt
                }))
            .ToList();

        // Columns are built after media filtering, so a removed medium gets no column.
        List<Column> columns = await GetAllColumnsAsync(identmedienList);

        // Collects every profile id that any cell will show, so headers are fetched in one call.
        // The HashSet drops duplicates, and WhereHasValue drops the nulls of empty cells. Each
        // actuator filters the full authorization list, so the cost grows with actuators ×
        // authorizations × columns.
        HashSet<long> timeProfileIds = [];
        foreach ((var aktor, _) in aktoren)
        {
            timeProfileIds.UnionWith(columns.Select(c =>
                    c.GetAuthorizedTimeProfileId(berechtigungenList.Where(a => a.AktorId == aktor.Id)))
                .WhereHasValue());
        }

        cancellationToken.ThrowIfCancellationRequested();
        SortedList<long, ZeitprofilHeader> timeProfiles =
            await _timeProfileHeaderManager.GetByIdsAsync(timeProfileIds);
        // The legend comes before the matrix and only covers profiles whose headers were found.
        if (MatrixExportOptions.ShowLegende)
        {
            await WriteTimeProfileLegendAsync(streamWriter, timeProfileIds, timeProfiles.Values.AsReadOnlyCollection(),
                qualifier, separator);
        }

        // The leading empty field is the corner cell above the column of actuator labels.
        CsvExportWorker.WriteCsvRecord(streamWriter,
            columns.Select(c => c.Header).Prepend(string.Empty), qualifier, separator);

        // A cell shows the Zeitprofilnummer only when the column yields an id and that id is among
        // the loaded headers. Otherwise it is empty, for example when the fallback id 1 has no
        // header.
        foreach ((AktorDTO aktor, TuerkomponenteDTO tuerkomponente) in aktoren)
        {
            cancellationToken.ThrowIfCancellationRequested();
            CsvExportWorker.WriteCsvRecord(streamWriter, columns.Select(c =>
                {
                    if (c.GetAuthorizedTimeProfileId(berechtigungenList.Where(a => a.AktorId == aktor.Id)) is { } zpId &&
                        timeProfiles.TryGetValue(zpId, out ZeitprofilHeader? timeProfile))
                        return timeProfile.Zeitprofilnummer.ToString();
                    return string.Empty;
                })
                .Prepend(GetAktorHeader(aktorId: aktor.Id, tuerkomponente: tuerkomponente)), qualifier, separator);
        }
    }

    /// <summary>
    /// Returns without writing when no headers were loaded. Day lists are fetched for all collected
    /// ids and grouped by header id, and a header with no day lists gets an empty group from the
    /// lookup for Summarize. Rows are sorted by profile number, and a trailing blank line separates
    /// the legend from the matrix.
    /// </summary>
    private async Task WriteTimeProfileLegendAsync(StreamWriter writer, IReadOnlyCollection<long> timeProfileIds,
        IReadOnlyCollection<ZeitprofilHeader> timeProfiles, string qualifier, string separator)
    {
        if (timeProfiles.Count < 1) return;
        List<ZeitprofilTageslisteDTO> dayLists =
            await _timeProfileDayListManager.GetByZpHeaderIdsAsync(timeProfileIds);
        ILookup<long, ZeitprofilTageslisteDTO> tageslisten = dayLists.ToLookup(ztl => ztl.ZeitprofilHeaderId);

        // The title line is written directly rather than as a CSV record, so it gets no qualifier
        // or separator.
        await writer.WriteAsync(ApiEnvironment.Loc.ValueForKey("Zeitprofile"));
        await writer.WriteLineAsync(':');
        CsvExportWorker.WriteCsvRecord(writer,
            [
                ApiEnvironment.Loc.ValueForKey(L10n.Nr), ApiEnvironment.Loc.ValueForKey(L10n.Bezeichnung),
                ApiEnvironment.Loc.ValueForKey(L10n.Kurzbeschreibung),
                ApiEnvironment.Loc.ValueForKey(L10n.Gueltigkeitszeitraum)
            ], qualifier, separator);

        foreach (ZeitprofilHeader profile in timeProfiles.OrderBy(tp => tp.Zeitprofilnummer))
        {
            CsvExportWorker.WriteCsvRecord(writer,
                [
                    profile.Zeitprofilnummer.ToString(), ApiEnvironment.Loc.ReplaceUebersetzungen(profile.Bezeichnung),
                    ApiEnvironment.Loc.ReplaceUebersetzungen(profile.Beschreibung),
                    TimeProfilConverter.Summarize(ApiEnvironment.Loc, tageslisten[profile.Id])
                ], qualifier, separator);
        }

        await writer.WriteLineAsync();
    }

    /// <summary>
    /// Makes one column per medium. Its delegate takes one actuator's authorizations and uses only
    /// the first one for this medium.
    /// </summary>
    private IEnumerable<Column> GetColumns(IEnumerable<SchliessmediumGetDTO> columns) =>
        columns.Select(identMedium => new Column(GetSpaltenHeader(identMedium), authorizations =>
        {
            EinzelschliessungDTO? authorization =
                authorizations.FirstOrDefault(auth => auth.SchliessmediumId == identMedium.Id);
            GlobalEnums.BerechtigungsArtEinzelschliessung? berechtigungsArt = authorization?.Berechtigungsart;
            // A missing cell is an empty CSV field: no authorization for this medium, a negative
            // one (as IsNegativeAuthorization decides), or a lock state other than NichtGesperrt, awaiting
            // unlock, startup offset active or unlock error.
            if (authorization is null || IsNegativeAuthorization(berechtigungsArt.Value) ||
                authorization.Sperrstatus is
                    not GlobalEnums.BerechtigungsSperrStatus.NichtGesperrt
                    and not GlobalEnums.BerechtigungsSperrStatus.EntsperrungerwartetVn
                    and not GlobalEnums.BerechtigungsSperrStatus.StartupoffsetAktiv
                    and not GlobalEnums.BerechtigungsSperrStatus.EntsperrungFehler) return null;
            // A time profile set on the authorization itself takes precedence over any reference
            // derived from the kind.
            if (authorization.ZeitprofilBerechtId is { } zpId)
                return zpId;
            // Otherwise the kind picks the source. Zp1, Zp2 and Zp3 kinds read the medium's
            // matching reference, and every other kind uses the fixed id 1. Example: an
            // EinzelschliessungVnZp2 authorization with no own profile on a medium whose
            // Zeitprofilreferenz2Id is 17 yields 17.
            long? possiblyZpId = GetTimeProfileRef(berechtigungsArt.Value) switch
            {
                TimeProfileRef.FallbackToAroundTheClock => 1,
                TimeProfileRef.ZP1 => identMedium.Zeitprofilreferenz1Id,
                TimeProfileRef.ZP2 => identMedium.Zeitprofilreferenz2Id,
                TimeProfileRef.ZP3 => identMedium.Zeitprofilreferenz3Id,
                _ => throw new NotSupportedException()
            };
            // A Zp kind whose medium reference is null throws, which ends the whole export rather
            // than leaving the cell blank.
            return possiblyZpId ?? throw new InvalidOperationException(
                $"No associated time profile id found for authorization {authorization.Id}");
        }));

    /// <summary>
    /// Grouping by company or department is handled by GetGroupedColumnsAsync and takes precedence
    /// over the depot layout. Without grouping, columns keep the order returned by the media query.
    /// </summary>
    private async Task<List<Column>> GetAllColumnsAsync(IReadOnlyCollection<SchliessmediumGetDTO> identmedien)
    {
        if (MatrixExportOptions is { UnternehmenGruppieren: true } or { AbteilungenGruppieren: true })
        {
            return await GetGroupedColumnsAsync(identmedien);
        }

        if (MatrixExportOptions.ShowSmDepot)
        {
            // With depot media shown and present, non-depot media come first, then a marker column
            // headed <Depot> whose cells are always empty, then the depot media. Capacity is
            // increased by one to hold the marker.
            if (identmedien.Any(col => col.Depot))
            {
                var columns = new List<Column>(identmedien.Count + 1);
                columns.AddRange(GetColumns(identmedien.Where(col => !col.Depot)));
                columns.Add(new Column($"<{ApiEnvironment.Loc.ValueForKey(L10n.Depot)}>"));
                columns.AddRange(GetColumns(identmedien.Where(col => col.Depot)));
                return columns;
            }
        }

        var list = new List<Column>(identmedien.Count);
        list.AddRange(GetColumns(identmedien));
        return list;
    }

    /// <summary>
    /// Maps an authorization kind to the medium reference it draws its profile from. The group,
    /// single, offline, Vn and online/offline variants of Zp1, Zp2 and Zp3 map to ZP1, ZP2 and ZP3,
    /// and all other kinds map to the fallback.
    /// </summary>
    private static TimeProfileRef GetTimeProfileRef(GlobalEnums.BerechtigungsArtEinzelschliessung berechtigungsArt) =>
        berechtigungsArt switch
        {
            GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp1
                or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp1
                or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungVnZp1
                or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp1
                or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp1 => TimeProfileRef
                .ZP1,
            GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp2
                or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp2
                or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungVnZp2
                or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp2
                or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp2 => TimeProfileRef
                .ZP2,
            GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp3
                or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp3
                or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungVnZp3
                or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp3
                or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp3 => TimeProfileRef
                .ZP3,
            _ => TimeProfileRef.FallbackToAroundTheClock
        };

    /// <summary>
    /// Builds the header text as identifier, names and type separated by commas. Example: LanbeNex
    /// 123, given name A, family name B, with names shown and given name first, gives "123,A B".
    /// With family name first it gives "123,B,A", since those name parts are also joined by a
    /// comma.
    /// </summary>
    private string GetSpaltenHeader(SchliessmediumGetDTO schliessmedium)
    {
        var stringBuilder = new StringBuilder();

        switch (MatrixExportOptions.ShowIdentmedienKennung)
        {
            case MatrixExportOptions.IdentmedienKennung.Lanbenex:
                stringBuilder.Append(schliessmedium.LanbeNex);
                break;
            case MatrixExportOptions.IdentmedienKennung.Zusatzkennung:
                stringBuilder.Append(schliessmedium.Zusatzkennung);
                break;
            // With no identifier chosen, the LanbeNex is used only when names are off or both name
            // parts are blank, so a column header is never empty for lack of a name.
            case null:
                if (MatrixExportOptions.ShowNames && (!string.IsNullOrWhiteSpace(schliessmedium.Vorname) ||
                                                      !string.IsNullOrWhiteSpace(schliessmedium.Nachname)))
                    break;
                stringBuilder.Append(schliessmedium.LanbeNex);
                break;
        }

        if (MatrixExportOptions.ShowNames)
        {
            if (!string.IsNullOrWhiteSpace(schliessmedium.Vorname) ||
                !string.IsNullOrWhiteSpace(schliessmedium.Nachname))
            {
                // The comma is added only when an identifier precedes the names, so a names-only
                // header does not start with one.
                if (stringBuilder.Length > 0) stringBuilder.Append(',');

                if (MatrixExportOptions.ShowVornameVorNachname)
                {
                    // Blank name parts are skipped before joining, so a missing given name leaves
                    // no stray separator.
                    stringBuilder.AppendJoin(' ',
                    new[]
                    {
                        schliessmedium.Vorname, schliessmedium.Nachname
                    }
                        .Where(s => !string.IsNullOrWhiteSpace(s)));
                }
                else
                {
                    stringBuilder.AppendJoin(',',
                    new[]
                    {
                        schliessmedium.Nachname, schliessmedium.Vorname
                    }
                        .Where(s => !string.IsNullOrWhiteSpace(s)));
                }
            }
        }

        // The type is appended only when its translation is non-empty.
        if (MatrixExportOptions.ShowSmTyp && SchliessmediumDTO.BauformUebersetzen(schliessmedium.Bauform, ApiEnvironment.Loc) is
            { Length: > 0 } typ) stringBuilder.Append($",{typ}");

        return stringBuilder.ToString();
    }

    /// <summary>
    /// A column pairs its header text with a function from one actuator's authorizations to a time
    /// profile id, where null means an empty cell.
    /// </summary>
    private record Column(string Header,
        Func<IEnumerable<EinzelschliessungDTO>, long?> GetAuthorizedTimeProfileId)
    {
        /// <summary>
        /// A header-only column whose cells are always empty, used for the depot marker column.
        /// </summary>
        public Column(string Header) : this(Header, _ => null)
        {
        }
    }

    /// <summary>
    /// Chooses which of the medium's three time profile references applies.
    /// FallbackToAroundTheClock resolves to the fixed id 1 in GetColumns.
    /// </summary>
    private enum TimeProfileRef
    {
        FallbackToAroundTheClock,
        ZP1,
        ZP2,
        ZP3
    }
}

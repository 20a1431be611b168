/*
 * Builds a matrix CSV export in memory and returns its bytes. BuildCsvAsync converts separator and
 * qualifier, optionally writes a legend header with title, timestamp and active display filters,
 * then passes the same writer to the subclass's WriteCsvAsync for the body. Subclasses supply the
 * file name, system event and body. They use the protected helpers to load the door components
 * selected by MatrixExportOptions, build the authorization query for those components, label relay
 * columns and classify negative authorization kinds. The environment and options are shared by
 * every step and only read here.
 */
using System.Globalization;
using System.Text;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Resources.Localization;
using blueControlAPI.Worker;
using static blueControlAPI.Helper.MatrixCsvExport.MatrixExportOptions;

namespace blueControlAPI.Helper.MatrixCsvExport;

internal abstract class MatrixCsvExport(IApiEnvironment apiEnvironment, MatrixExportOptions matrixExportOptions)
{
    /// <summary>
    /// Both managers are resolved once at construction; only GetTuerkomponentenListAsync uses them.
    /// </summary>
    private readonly ITuerenManager _tuerenManager = apiEnvironment.ResolveService<ITuerenManager>();
    private readonly ITuerkomponentenManager _tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();
    
    public abstract string FileName { get; }
    public abstract GlobalEnums.SystemEreignis SystemEreignis { get; }
    
    protected IApiEnvironment ApiEnvironment { get; } = apiEnvironment;
    protected MatrixExportOptions MatrixExportOptions { get; } = matrixExportOptions;

    /// <summary>
    /// Builds CSV file and writes it's content to a byte array.
    /// </summary>
    public async Task<ArraySegment<byte>> BuildCsvAsync(string qualifier, string separator, CancellationToken cancellationToken = default)
    {
        using MemoryStream stream = new();
        // leaveOpen keeps the MemoryStream readable after the writer is disposed, and disposing
        // the writer at the end of this block flushes buffered text into it. Encoding.UTF8 makes
        // the writer emit a byte order mark at the start of the stream.
        await using (StreamWriter streamWriter = new(stream, Encoding.UTF8, leaveOpen: true))
        {
            // Conversion happens before any write, so header and body share the same separator and
            // qualifier.
            separator = ImportExportHelper.ToLiteralSeparator(separator);
            qualifier = ImportExportHelper.ToLiteralQualifier(qualifier);

            // write filter header
            if (MatrixExportOptions.ShowLegende)
                await WriteFilterHeaderAsync(streamWriter, qualifier, separator, cancellationToken);

            // finish csv file
            await WriteCsvAsync(streamWriter, qualifier, separator, cancellationToken);
        }
        
        // This runs only after the using block, so all text written by the header and subclass is
        // already flushed.
        return stream.GetContents();
    }
    
    /// <summary>
    /// Called once per build, after the optional header, on a writer positioned at the end of what
    /// has been written so far.
    /// </summary>
    protected abstract Task WriteCsvAsync(StreamWriter streamWriter, string qualifier, string separator, CancellationToken cancellationToken);
    
    /// <summary>
    /// Writes the title, a blank line, the timestamp, a blank line, then a filter label, one record
    /// per filter and a blank line. The filter section is left out when no filter is yielded.
    /// </summary>
    private async Task WriteFilterHeaderAsync(StreamWriter writer, string qualifier, string separator, CancellationToken cancellationToken)
    {
        var dateTimeHelper = ApiEnvironment.ResolveService<IDateTimeHelper>();
        await writer.WriteLineAsync(ApiEnvironment.Loc.ValueForKey(L10n.Schliessplan));
        await writer.WriteLineAsync();
        // The current UTC time is converted with time zone and printed in the current UI culture
        // with the general "G" pattern.
        await writer.WriteLineAsync($"{ApiEnvironment.Loc.ValueForKey(L10n.DatumUndUhrzeit)}: {dateTimeHelper.ToStringWithTimezoneAndFormat(dateTimeHelper.UtcNow, null, CultureInfo.CurrentUICulture, "G")}");
        await writer.WriteLineAsync();

        // The enumerator is advanced by hand so the filter label line is written only when at
        // least one filter exists. await using disposes it even if writing throws.
        await using var displayFilters = MatrixDisplayFilter.GetFilterAsync(ApiEnvironment, MatrixExportOptions).GetAsyncEnumerator(cancellationToken);
        if (await displayFilters.MoveNextAsync())
        {
            await writer.WriteLineAsync($"{ApiEnvironment.Loc.ValueForKey(L10n.Filter)}:");
            do
            {
                var displayFilter = displayFilters.Current;
                // Unlike the plain title and timestamp lines, each filter becomes a two-field
                // record written with the converted qualifier and separator.
                CsvExportWorker.WriteCsvRecord(writer, [displayFilter.Name, displayFilter.DisplayValue], qualifier, separator);
            } while (await displayFilters.MoveNextAsync());
            await writer.WriteLineAsync();
        }
    }

    /// <summary>
    /// Returns a list of <see cref="TuerkomponenteDTO"/> that match the options in <see cref="MatrixExportOptions"/>
    /// </summary>
    protected async Task<List<TuerkomponenteDTO>?> GetTuerkomponentenListAsync()
    {
        // If no group, location or number range is set, querryTueren stays null and the component
        // query below uses MatrixExportOptions.Tueren directly. Otherwise the in-use doors
        // matching those filters are loaded and, if explicit Tueren are given, intersected with
        // them. Example: Standorte [5] yields doors 10 and 12, and Tueren [10, 11] narrows this to
        // [10].
        List<long>? querryTueren = MatrixExportOptions is {
            Tuergruppen: not { Count: > 0 },
            Standorte: not { Count: > 0 },
            TuernummerVon: null,
            TuernummerBis: null
        }
            ? null
            : (await 
                _tuerenManager.GetItemsAsync(new TuerDTO.ListQueryParameters
                {
                    Tuergruppen = MatrixExportOptions.Tuergruppen,
                    Standorte = MatrixExportOptions.Standorte,
                    TuernummerVon = MatrixExportOptions.TuernummerVon,
                    TuernummerBis = MatrixExportOptions.TuernummerBis,
                    InUse = true
                })).Data.Select(t => t.Id)
                    .IfWhere(MatrixExportOptions.Tueren is not null and { Count: > 0 },
                        t => MatrixExportOptions.Tueren.Contains(t)).ToList();

        // An empty door list means the filters matched nothing, so an empty result is returned
        // without a second query. Null still queries. Sorting follows the chosen identifier and
        // falls back to Tuername when none is set.
        return querryTueren is { Count: 0 }
            ? []
            : (await _tuerkomponentenManager.GetItemsAsync(new TuerkomponenteDTO.ListQueryParameters
            {
                Page = 0,
                PageSize = 0,
                Depot = [0],
                Sort = SortType.ASC,
                SortBy = MatrixExportOptions.ShowTuerkomponentenKennung switch
                {
                    TuerkomponentenKennung.Tuernummer => nameof(TuerkomponenteDTO.Tuernummer),
                    TuerkomponentenKennung.Lanbenex => nameof(TuerkomponenteDTO.LanbeNex),
                    TuerkomponentenKennung.Zusatzkennung => nameof(TuerkomponenteDTO.Zusatzkennung),
                    _ => nameof(TuerkomponenteDTO.Tuername),
                },
                Tueren = querryTueren ?? MatrixExportOptions.Tueren,
                Mandant = MatrixExportOptions.MandantId
            })).Data;
    }
    
    /// <summary>
    /// Returns a <see cref="BerechtigungDTO.ListQueryParameters"/> object with all navigation properties
    /// </summary>
    protected BerechtigungDTO.ListQueryParameters GetBerechtigungenQueryParameters(List<TuerkomponenteDTO> tuerkomponentenList)
    {
        // Restricts authorizations to the given components, in list order, and to the person,
        // department, location and company filters. With no MandantId, an empty client list is
        // passed.
        return new BerechtigungDTO.ListQueryParameters
        {
            PageSize = 0,
            Tuerkomponenten = tuerkomponentenList.Select(tk => tk.Id).ToList(),
            Personen = MatrixExportOptions.Personen,
            Abteilungen = MatrixExportOptions.Abteilungen,
            Standorte = MatrixExportOptions.Standorte,
            Unternehmen = MatrixExportOptions.Unternehmen,
            Mandanten = MatrixExportOptions.MandantId is {} mandantId ? [mandantId] : []
        };
    }
    
    /// <summary>
    /// Returns the identifier of the door component.
    /// <br/><br/>
    /// Some examples:
    /// <br/>
    /// Relay:  Relay description
    /// <br/>
    /// If the relay name is not defined, the door component number is used instead:
    /// <br/>
    /// Relay 1, <br/>
    /// Relay 2 = Relay description
    /// </summary>
    protected string GetAktorHeader(long aktorId, TuerkomponenteDTO tuerkomponente)
    {
        // The relay list must be loaded for a header to be built; otherwise the column header is
        // empty.
        if (tuerkomponente.AktorenList is not { } aktoren)
            // aktor list is not loaded
            return "";

        // aktorId must belong to this component: FindIndex returns -1 otherwise, and the lookup
        // two lines below throws.
        var aktorIndex = aktoren.FindIndex(aktor => aktor.Id == aktorId);
        // The relay number is 1-based, so index 1 gives the localized relay label followed by 2.
        string AktorenText = $"{ApiEnvironment.Loc.ValueForKey(L10n.Relais)} {aktorIndex + 1}";
        string AktorenBezeichnungText = aktoren[aktorIndex].Bezeichnung;

        StringBuilder csvTuerkomponenteText = new();
        // The first relay, and any relay at or past the used count, gets the component label.
        // Example: with AnzahlVerwendeteAktoren 2, index 0 gets the full label, index 1 the
        // relay-only text, and index 2 identifier and name without details.
        if (aktorIndex == 0 || !(aktorIndex < tuerkomponente.AnzahlVerwendeteAktoren))
        {
            // The optional identifier prefix ends in a literal comma, not the CSV separator. Null
            // adds no prefix.
            switch (MatrixExportOptions.ShowTuerkomponentenKennung)
            {
                case null:
                    break;
                case TuerkomponentenKennung.Tuernummer:
                    csvTuerkomponenteText.Append($"{tuerkomponente.Tuernummer},");
                    break;
                case TuerkomponentenKennung.Lanbenex:
                    csvTuerkomponenteText.Append($"{tuerkomponente.LanbeNex},");
                    break;
                case TuerkomponentenKennung.Zusatzkennung:
                    csvTuerkomponenteText.Append($"{tuerkomponente.Zusatzkennung},");
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            csvTuerkomponenteText.Append(tuerkomponente.Tuername);
            // Type, battery state and relay description appear only in the first relay's header.
            if (aktorIndex == 0)
            {
                if (MatrixExportOptions.ShowTkTyp)
                {
                    var tkTyp = TuerkomponenteDTO.BauformUebersetzen(tuerkomponente.Bauform, ApiEnvironment.Loc);
                    if (tkTyp is { Length: >0 })
                        csvTuerkomponenteText.Append($",{tkTyp}");
                }

                if (MatrixExportOptions.ShowBatteriestatus)
                {
                    // A passive cylinder is shown as batteryless. Otherwise a percentage appears
                    // only with battery management and a known remaining capacity.
                    if (tuerkomponente.PassivZylinder)
                        csvTuerkomponenteText.Append($",{ApiEnvironment.Loc.ValueForKey(L10n.Batterielos)}");
                    else if (tuerkomponente is { MitBatteriemanagement: true, BatterieRestkapazitaet: { } batteriestatus })
                        csvTuerkomponenteText.Append($",{batteriestatus}%");
                }

                // The relay description is added only when it is non-empty and differs from the
                // door name, which avoids repeating the name.
                if (!string.IsNullOrEmpty(AktorenBezeichnungText) && tuerkomponente.Tuername != AktorenBezeichnungText)
                    csvTuerkomponenteText.Append($",{AktorenText}: {AktorenBezeichnungText}");
            }
        }
        else
        {
            // This branch handles further used relays: their description alone if it is distinct,
            // otherwise identifier plus relay number.
            if (!string.IsNullOrEmpty(AktorenBezeichnungText) && tuerkomponente.Tuername != AktorenBezeichnungText)
                csvTuerkomponenteText.Append($"{AktorenText}: {AktorenBezeichnungText}");
            else
            {
                switch (MatrixExportOptions.ShowTuerkomponentenKennung)
                {
                    // Here a null identifier choice falls back to Tuername, whereas the first
                    // branch adds nothing before the name.
                    case null:
                        csvTuerkomponenteText.Append($"{tuerkomponente.Tuername},");
                        break;
                    case TuerkomponentenKennung.Tuernummer:
                        csvTuerkomponenteText.Append($"{tuerkomponente.Tuernummer},");
                        break;
                    case TuerkomponentenKennung.Lanbenex:
                        csvTuerkomponenteText.Append($"{tuerkomponente.LanbeNex},");
                        break;
                    case TuerkomponentenKennung.Zusatzkennung:
                        csvTuerkomponenteText.Append($"{tuerkomponente.Zusatzkennung},");
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
                csvTuerkomponenteText.Append(AktorenText);
            }
        }
        
        return csvTuerkomponenteText.ToString();
    }

    /// <summary>
    /// True for exactly seven kinds: no authorization, the two blocked variants and four
    /// negative-locking variants. Every other kind counts as non-negative.
    /// </summary>
    protected bool IsNegativeAuthorization(GlobalEnums.BerechtigungsArtEinzelschliessung authorizationKind) => authorizationKind
        is GlobalEnums.BerechtigungsArtEinzelschliessung.KeineBerechtigung
        or GlobalEnums.BerechtigungsArtEinzelschliessung.NegativschliessungOnLine
        or GlobalEnums.BerechtigungsArtEinzelschliessung.NegativschliessungGhs
        or GlobalEnums.BerechtigungsArtEinzelschliessung.Gesperrt
        or GlobalEnums.BerechtigungsArtEinzelschliessung.GesperrtGhs
        or GlobalEnums.BerechtigungsArtEinzelschliessung.NegativschliessungOffLine
        or GlobalEnums.BerechtigungsArtEinzelschliessung.NegativschliessungVn;
}

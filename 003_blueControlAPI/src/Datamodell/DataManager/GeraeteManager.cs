/*
 * Finds and lists devices by asking each injected IGeraeteProvider and the connection worker that
 * queries a device over the network. Listing merges every provider's items in memory, sorts them
 * by their translated manufacturer and type names with Id last, and pages the sorted sequence.
 * Searching validates the address text, then runs address and LanbeNex duplicate checks around a
 * live device query, throwing on the first conflict.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Resources.Localization;
using blueControlAPI.WhComm.Connection;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.Datamodell.DataManager;

public class GeraeteManager : IGeraeteManager
{
    private readonly IApiEnvironment _apiEnvironment; // Zugriff auf Mapper, DbContext, Nachrichten, ...
    private readonly IEnumerable<IGeraeteProvider> _geraeteProviders;
    private readonly ICommConnectionWorker _commConnectionWorker;
    public GeraeteManager(IApiEnvironment apiEnv)
    {
        _apiEnvironment = apiEnv;
        // All registered providers are kept, and every listing and duplicate check goes through
        // each of them in turn.
        _geraeteProviders = _apiEnvironment.ResolveServices<IGeraeteProvider>();
        _commConnectionWorker = _apiEnvironment.ResolveService<ICommConnectionWorker>();
    }

    public async Task<GeraeteDTO> SearchForGeraeteAsync(string ipOrHostnameAndPort)
    {
        // The input must parse into host or IP and port; otherwise NoValidIpOrHostAndPortFormat is
        // thrown and nothing is contacted.
        if (!NetworkAddressHelper.TryGetValidIpOrHostnameAndPort(ipOrHostnameAndPort, out string ipOrHostname, out int port))
        {
            throw new NoValidIpOrHostAndPortFormat();
        }

        GeraeteDTO found = await SearchInAllProvidersAsync(ipOrHostname, port);
        return found;
    }



    public async Task<PagedResult<GeraeteDTO>> ListAllGeraeteAsync(GeraeteDTO.ListQueryParameters queryParameters)
    {
        // Ergebnisse von allen Providern holen
        List<GeraeteDTO> allGeraete = [];

        foreach (IGeraeteProvider geraeteProvider in _geraeteProviders)
        {
            // Each provider is read to the end before sorting, so sorting and paging run on the
            // full in-memory list.
            await foreach (GeraeteDTO geraet in geraeteProvider.ListAllItemsAsync(queryParameters.TypeCbNr))
            {
                allGeraete.Add(geraet);
            }
        }

        // 👉 Fall-Through-Sortierung in C#
        IEnumerable<GeraeteDTO> sorted =
        allGeraete
            .SortItemsByLocalizedProperty(
                item => COMServerHerstellerUebersetzen(item.COMServerHerstellerCbNr, _apiEnvironment.Loc), queryParameters, nameof(GeraeteDTO.COMServerHerstellerCbNr))
            .SortItemsByLocalizedProperty(
                item => GeraeteTypeUebersetzen(item.TypeCbNr, _apiEnvironment.Loc), queryParameters, nameof(GeraeteDTO.TypeCbNr))
            .TryOrderThenBy(
                item => item.Id, SortHelper.ToSortType(queryParameters.SortBy));

        // The sorted in-memory sequence is wrapped as an async queryable so the shared paging
        // helper can cut out the requested page.
        return await sorted.AsAsyncQueryable().GetPagedResultAsync(
            queryParameters.Page,
            queryParameters.PageSize,
            queryParameters.SortBy,
            queryParameters.Sort,
            queryParameters.SkipTotal);
    }

    /// <summary>
    /// Null gives an empty string; any value not listed is looked up by its enum name in the
    /// manufacturer name resources.
    /// </summary>
    public static string COMServerHerstellerUebersetzen(COMServerHersteller? comServerHersteller, IStringLocalizer<L10n> loc) => comServerHersteller switch
    {
        COMServerHersteller.Unbekannt => loc.ValueForKey(L10n.COMServerHerstellerName.Unbekannt),
        COMServerHersteller.WundT => loc.ValueForKey(L10n.COMServerHerstellerName.WundT),
        COMServerHersteller.Moxa => loc.ValueForKey(L10n.COMServerHerstellerName.Moxa),
        COMServerHersteller.Papouch => loc.ValueForKey(L10n.COMServerHerstellerName.Papouch),
        null => "",
        _ => loc.ValueForPropertyName(typeof(L10n.COMServerHerstellerName), comServerHersteller.Value.ToString())
    };

    /// <summary>
    /// Values not listed fall back to a lookup by enum name, like the manufacturer translation.
    /// </summary>
    private static string GeraeteTypeUebersetzen(GeraeteType geraeteType, IStringLocalizer<L10n> loc) => geraeteType switch
    {
        GeraeteType.Unbekannt => loc.ValueForKey(L10n.Geraeteart.Unbekannt),
        GeraeteType.Bxp => loc.ValueForKey(L10n.Geraeteart.Bxp),
        GeraeteType.ComServer => loc.ValueForKey(L10n.Geraeteart.ComServer),
        GeraeteType.Zkz => loc.ValueForKey(L10n.Geraeteart.Zkz),
        _ => loc.ValueForPropertyName(typeof(L10n.Geraeteart), geraeteType.ToString())
    };

    /// <summary>
    /// Checks run in this order: non-BXP configuration at the address, device query, duplicate
    /// LanbeNex in any provider, then BXP configuration. Any hit throws.
    /// </summary>
    private async Task<GeraeteDTO> SearchInAllProvidersAsync(string ipOrHostname, int port)
    {
        // The network configuration manager is resolved on each search rather than in the
        // constructor.
        INetzwerkKonfigurationManager netzwerkKonfigurationManager = _apiEnvironment.ResolveService<INetzwerkKonfigurationManager>();

        bool hasNonBxpKonfigForIpOrHostAndPort = await netzwerkKonfigurationManager.HasNonBxpKonfigForHostAndPort(ipOrHostname, port);
        if (hasNonBxpKonfigForIpOrHostAndPort)
        {
            throw new GeraetWithIpAlreadyExist();
        }

        GetConnectedDeviceTypeResponseOrError? connectedDeviceTypeResponse = null;
        GeraeteDTO geraet =
            await _commConnectionWorker.GetConnectedDeviceTypeAsync(ipOrHostname, port, connectedDeviceTypeResponse);


        // The duplicate check is skipped when the device reports no LanbeNex.
        if (geraet.LanbeNex is not null)
        {
            foreach (var geraeteProvider in _geraeteProviders)
            {
                bool hasAlreadyGeraetWithLanbeNex = await geraeteProvider.HasAlreadyGeraetWithLanbeNex(geraet.LanbeNex.Value);

                if (hasAlreadyGeraetWithLanbeNex)
                {
                    throw new GeraetWithLanbeNexAlreadyExist();
                }
            }
        }

        // A BXP configuration at the address only counts as a conflict for a non-BXP device; for
        // example, a device reporting type Bxp at an address with a BXP configuration is returned,
        // while a ComServer there throws GeraetWithIpAlreadyExist.
        bool hasBxpKonfigForIpOrHostAndPort = await netzwerkKonfigurationManager.HasBxpKonfigForHostAndPort(ipOrHostname, port);

        if (geraet.TypeCbNr != GeraeteType.Bxp && hasBxpKonfigForIpOrHostAndPort)
        {
            throw new GeraetWithIpAlreadyExist();
        }

        return geraet;
    }
}

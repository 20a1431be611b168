/*
 * Edits a programming device on the current installation by loading the stored device and
 * comparing its PIN settings, event mode and network configurations with the incoming DTO. It then
 * persists the DTO and sends only the changed parts to the device through the comm client. The
 * comparisons must run before ModifyProgrammiergeraetOnAnlageAsync, because that call overwrites
 * the stored device and replaces the network configurations the comparisons read. Network changes
 * go out through UpdateBxpNetworkConfigAsync, while PIN and event mode changes share one
 * UpdateSystemConfigAsync call.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using blueControlAPI.WhComm.Bxp;
using blueControlAPI.Worker.CommClient;
using static blueControlAPI.WhComm.Bxp.SystemConfig.Types;

namespace blueControlAPI.Worker.ProgrammiergeraeteController;

public class ProgrammierGeraeteControllerBearbeitenWorker : ProgrammiergeraeteControllerWorker
{
    private readonly ICommProgrammiergeraeteWorker _commProgrammiergeraeteClient;
    private readonly INetzwerkKonfigurationManager _netzwerkKonfigurationManager;
    private readonly IAnlagenInfo _anlagenInfo;

    public ProgrammierGeraeteControllerBearbeitenWorker(IApiEnvironment apiEnvironment,
        IProgrammiergeraeteManager manager, IAnlagenManager anlagenManager)
        : base(apiEnvironment, manager, anlagenManager)
    {
        _netzwerkKonfigurationManager = ApiEnvironment.ResolveService<INetzwerkKonfigurationManager>();
        _commProgrammiergeraeteClient = ApiEnvironment.ResolveService<ICommProgrammiergeraeteWorker>();
        _anlagenInfo = apiEnvironment.ResolveService<IAnlagenInfo>();
    }

    public override async Task<ProgrammiergeraetDTO> ModifyProgrammiergeraetOnAnlageAsync(
        IProgrammiergeraeteManager programmiergeraeteManager,
        INetzwerkKonfigurationManager netzwerkKonfigurationManager, IBlueControlPrincipal principal,
        ProgrammiergeraetDTO bxpDto,
        Programmiergeraet? anlagenBxp = null)
    {
        // An existing device is updated under its Id. Without one, a new device is added, and the
        // returned entity supplies the Id used for the network configurations below.
        if (anlagenBxp != null)
            await programmiergeraeteManager.UpdateAsync(anlagenBxp.Id, bxpDto, false, ApiEnvironment.GetUserPrincipal(),
                false);
        else
            anlagenBxp = await programmiergeraeteManager.AddAsync(bxpDto, ApiEnvironment.GetUserPrincipal(), false);

        // Network configurations are replaced in both branches, keyed by the stored device's Id.
        await netzwerkKonfigurationManager.ReplaceBxpKonfigsOfBxpIdAsync(anlagenBxp.Id, bxpDto.EthernetKonfigurationen,
            bxpDto.WifiKonfigurationen, ApiEnvironment.GetUserPrincipal(), false);

        // Returns the incoming DTO, not the persisted entity.
        return bxpDto;
    }

    protected override async Task<ProgrammiergeraetDTO> ModifyProgrammiergeraetOnCurrentAnlageAsync(
        IBlueControlPrincipal principal, ProgrammiergeraetDTO bxpDto, ProgrammiergeraetKonfigZugriff zuErstVersuchen)
    {
        // Throws ObjectIsNull when no stored device has the DTO's Id.
        var oldBxpDto = await ProgrammiergeraeteManager.GetByIdAsync(bxpDto.Id) ??
                        throw new ObjectIsNull();

        var hasPinChanged = HasPinConfigChanged(oldBxpDto, bxpDto);
        var hasEventFlagChanged = await HasEventNotActiveFlagChangedAsync(oldBxpDto, bxpDto);

        // Prüfe, ob sich die Netzwerkkonfiguration geändert hat
        var oldEthConfigs = await _netzwerkKonfigurationManager.GetEthernetKonfigDtosForBxpIdAsync(bxpDto.Id);
        var hasEthernetConfigChanged = HasEthernetConfigChanged(oldEthConfigs, bxpDto.EthernetKonfigurationen);

        // Despite its name, the flag also records Wi‑Fi changes. Wi‑Fi is loaded and compared only
        // when Ethernet is unchanged, and either difference triggers one network update that
        // carries both configurations.
        if (!hasEthernetConfigChanged)
        {
            var oldWifiConfigs = await _netzwerkKonfigurationManager.GetWifiKonfigDtosForBxpIdAsync(bxpDto.Id);
            hasEthernetConfigChanged = HasWifiConfigChanged(oldWifiConfigs, bxpDto.WifiKonfigurationen);
        }

        // Persisting happens only after every comparison has read the old state.
        bxpDto = await ModifyProgrammiergeraetOnAnlageAsync(ProgrammiergeraeteManager,
            _netzwerkKonfigurationManager, ApiEnvironment.GetUserPrincipal(), bxpDto, oldBxpDto);

        if (hasEthernetConfigChanged)
        {
            var wifiBxp = bxpDto.WifiKonfigurationen.ToWifiBxp();
            var ethBxp = bxpDto.EthernetKonfigurationen.ToEthernetBxp();

            await _commProgrammiergeraeteClient.UpdateBxpNetworkConfigAsync(bxpDto, principal.UserSessionId, ethBxp,
                wifiBxp, zuErstVersuchen);
        }

        if (hasPinChanged || hasEventFlagChanged)
        {
            // A null flag or PIN tuple marks that part as unchanged. When the flag changed, an
            // active data privacy module forces Deaktiviert; otherwise the DTO's event mode is
            // sent. The PIN tuple carries the protection switch, and a null Pin is sent as an
            // empty string.
            EventNotActiveFlag? eventFlag = hasEventFlagChanged
                ? (EventNotActiveFlag)(await _anlagenInfo.DatenschutzModulIsActiveAsync()
                    ? ProgrammiergeraetEreignismode.Deaktiviert
                    : bxpDto.EreignismodeCbNr)
                : null;

            (bool mitPin, string pin)? pinConfig = hasPinChanged
                ? (bxpDto.MitPinSichern, bxpDto.Pin ?? string.Empty)
                : null;

            // A single call carries whichever of the two parts changed.
            await _commProgrammiergeraeteClient.UpdateSystemConfigAsync(bxpDto, principal.UserSessionId, eventFlag,
                pinConfig, zuErstVersuchen);
        }

        return bxpDto;
    }

    /// <summary>
    ///     Prüft, ob das Flag "EventNotActive" geändert wurde.
    /// </summary>
    public async Task<bool> HasEventNotActiveFlagChangedAsync(Programmiergeraet oldBxpDto,
        ProgrammiergeraetDTO newBxpDto)
    {
        // True if the module's current state differs from the stored DataPrivacyActive or the
        // event mode differs. For example, with the module now active, a stored DataPrivacyActive
        // of false and an equal event mode, the result is true.
        return (await _anlagenInfo.DatenschutzModulIsActiveAsync() != oldBxpDto.DataPrivacyActive ||
                newBxpDto.EreignismodeCbNr != oldBxpDto.EreignismodeCbNr);
    }

    public bool HasPinConfigChanged(Programmiergeraet oldBxpDto, ProgrammiergeraetDTO newBxpDto)
    {
        // True if MitPinSichern flips, or if protection stays on and a non-blank Pin differs from
        // the stored one. With protection on before and after and a blank Pin, the result is
        // false.
        return newBxpDto.MitPinSichern != oldBxpDto.MitPinSichern || (newBxpDto.MitPinSichern &&
                                                                      !string.IsNullOrWhiteSpace(newBxpDto.Pin) &&
                                                                      newBxpDto.Pin != oldBxpDto.Pin);
    }

    public bool HasEthernetConfigChanged(IEnumerable<EthernetKonfigurationDTO> oldEthernetConfigs,
        IEnumerable<EthernetKonfigurationDTO> newEthernetConfigs)
    {
        var oldEthernetList = oldEthernetConfigs.ToList();
        EthernetBxp oldEthConfig = oldEthernetList.ToEthernetBxp();
        EthernetBxp newEthConfig = newEthernetConfigs.ToEthernetBxp();

        // Compares the converted EthernetBxp forms, so only differences that survive ToEthernetBxp
        // and that type's Equals count.
        return !oldEthConfig.Equals(newEthConfig);
    }

    public bool HasWifiConfigChanged(IEnumerable<WifiNetzwerkKonfigurationDTO> oldWifiConfigs,
        IEnumerable<WifiNetzwerkKonfigurationDTO> newWifiConfigs)
    {
        var oldWifiList = oldWifiConfigs.ToList();
        WifiBxp oldWifiConfig = oldWifiList.ToWifiBxp();
        WifiBxp newWifiConfig = newWifiConfigs.ToWifiBxp();

        // As with Ethernet, only differences visible in the converted WifiBxp forms count.
        return !oldWifiConfig.Equals(newWifiConfig);
    }
}

using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.WhComm.Bxp;
using static blueControlAPI.WhComm.Connection.BxpConnection.Types;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace blueControlAPI.Datamodell.DataManager
{
    public sealed class ProgrammiergeraeteManager : BaseWertemengenManager<Programmiergeraet, ProgrammiergeraetDTO>,
        IProgrammiergeraeteManager{
        /// <summary>
        ///     Name of the temporary data key for the lanbenex of the paired ProgrammierAdapter.
        /// </summary>
        private const string LanbeNexProgAdaptInTempDataKey = "pawhuid";

        /// <summary>
        ///     Count of basic configurations for each <see cref="NetzwerkKonfigurationDTO.Type" />.
        /// </summary>
        public const int BxpKonfigsByTypeCount = 5;

        public ProgrammiergeraeteManager(IApiEnvironment apiEnvironment) : base(apiEnvironment){
            _benutzerManager = apiEnvironment.ResolveService<IBenutzerManager>();
        }

        public override bool WriteAenderungsprotokoll => true;

        public override bool UsePreCacheCounter => true;

        /// <summary>
        ///     Get List of assigned Benutzer for entity.
        /// </summary>
        /// <param name="id">id of entity</param>
        private static List<long> GeraetAssignedBenutzerIdList(long id, IBenutzerManager benutzerManager){
            return benutzerManager.GetBenutzerByProgrammierGeraetId(id).Select(b => b.Id).ToList();
        }

        /// <inheritdoc cref="GeraetAssignedBenutzerIdList" />
        private static Task<List<long>> GeraetAssignedBenutzerIdListAsync(long id, IBenutzerManager benutzerManager){
            return benutzerManager.GetBenutzerByProgrammierGeraetId(id).Select(b => b.Id).ToListAsync();
        }

        #region BaseWertemengenManager

        private readonly IBenutzerManager _benutzerManager;

        /// <summary>
        /// The network configuration manager is resolved on each call rather than injected in the
        /// constructor.
        /// </summary>
        protected override ProgrammiergeraetDTO HydrateDto(ProgrammiergeraetDTO dto){
            var netzwerkKonfigurationManager = ApiEnvironment.ResolveService<INetzwerkKonfigurationManager>();
            dto.EthernetKonfigurationen = netzwerkKonfigurationManager.GetEthernetKonfigDtosForBxpId(dto.Id);
            dto.WifiKonfigurationen = netzwerkKonfigurationManager.GetWifiKonfigDtosForBxpId(dto.Id);
            // This blocking variant runs a separate query for each DTO.
            dto.AssignedBenutzerIdList = GeraetAssignedBenutzerIdList(dto.Id, _benutzerManager);

            return dto;
        }

        protected override async Task<ProgrammiergeraetDTO> HydrateDtoAsync(ProgrammiergeraetDTO dto){
            var mngr = ApiEnvironment.ResolveService<INetzwerkKonfigurationManager>();
            dto.EthernetKonfigurationen = await mngr.GetEthernetKonfigDtosForBxpIdAsync(dto.Id);
            dto.WifiKonfigurationen = await mngr.GetWifiKonfigDtosForBxpIdAsync(dto.Id);
            dto.AssignedBenutzerIdList = await GeraetAssignedBenutzerIdListAsync(dto.Id, _benutzerManager);

            return dto;
        }

        protected override string SetProtokollIndexBezeichnung(Programmiergeraet entity, AktionsTyp aktionsTyp){
            return entity.Bezeichnung;
        }

        #endregion

        #region IProgrammiergeraeteManager

        public async Task<Programmiergeraet> GetByLanbeNexAsync(long lanbeNex){
            var geraet =
                await EntityQueryBase.FirstOrDefaultAsync(pg => pg.LanbeNex == lanbeNex);

            return geraet;
        }

        public async Task StoreIdentifyResponseAsync(Benutzer benutzer, IdentifyResponse identifyResponse){
            // An unknown lanbenex skips the version update and the access type, but adapter handling
            // and temp data below still run for the response.
            var programmiergeraet = await GetByLanbeNexAsync(identifyResponse.Lanbenex);

            if (programmiergeraet != null){
                // Only a real version change is written. Unchanged or unparsable versions cause no
                // database round trip.
                if (await ParseVersionsFromIdentifyResponseAsync(programmiergeraet, identifyResponse)){
                    EntityDbSet.Update(programmiergeraet);
                    // The change is saved under the Benutzer with id 1, not under the Benutzer
                    // passed in, so the change log does not attribute it to the calling user.
                    await DbContext.SaveChangesAsync(await GetBenutzerAsync(1L));
                }

                // The access type is stored only when the identified device is the one assigned to
                // this Benutzer. The Benutzer is changed here but not saved.
                if (benutzer.ProgrammiergeraetId == programmiergeraet.Id){
                    benutzer.ProgrammiergeraetKonfig = await GetProgrammiergeraetKonfigFromConnectionAsync(programmiergeraet.Id,
                        identifyResponse.ActiveConnection);
                }
            }

            if (identifyResponse.HasLanbenexProgadapt){
                var progAdapterManager = ApiEnvironment.ResolveService<IProgrammierAdapterManager>();
                await progAdapterManager.StoreIdentifyResponseAsync(identifyResponse);
            }

            var httpContext = ApiEnvironment.ResolveService<IHttpContextAccessor>().HttpContext;
            // With no HTTP request in progress, no temp data is available and the adapter lanbenex is
            // not recorded.
            var tempData = httpContext?.RequestServices.GetRequiredService<ITempDataDictionaryFactory>().GetTempData(httpContext);

            if (tempData != null){
                if (identifyResponse.HasLanbenexProgadapt){
                    // The adapter lanbenex is stored as a little-endian byte buffer.
                    // IsFirmwareUpdateAvailableAsync reads it back with LittleEndianBufToUInt32,
                    // so the two encodings must stay in step.
                    tempData[LanbeNexProgAdaptInTempDataKey] = identifyResponse.LanbenexProgadapt.UInt32ToLittleEndianBuf();
                }
                else{
                    // Removing the key when no adapter is reported keeps an adapter from an
                    // earlier identify from being used for update checks.
                    tempData.Remove(LanbeNexProgAdaptInTempDataKey);
                }

                // Save persists the temp data change so that later requests can read it.
                tempData.Save();
            }
        }

        public async Task StoreCommInfoResponseAsync(CommInfoDTO bxpLinuxCommInfo, CommInfoDTO bxpRfFrontendInfo){
            // The Linux communication info supplies the lanbenex first, and the RF frontend info is
            // used only when the first is null or carries no lanbenex.
            var commInfo = bxpLinuxCommInfo?.Lanbenex ?? bxpRfFrontendInfo?.Lanbenex;
            if (commInfo != null){
                var programmiergeraet = await GetByLanbeNexAsync(commInfo.Value);
                if (programmiergeraet != null){
                    if (await ParseVersionsFromCommInfoAsync(programmiergeraet, bxpLinuxCommInfo, bxpRfFrontendInfo)){
                        EntityDbSet.Update(programmiergeraet);
                        await DbContext.SaveChangesAsync(await GetBenutzerAsync(1L));
                    }
                }
            }
        }

        #endregion

        /// <summary>
        ///     Determines the access type of a connection.
        /// </summary>
        /// <param name="programmiergeraetId"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentOutOfRangeException"><see cref="Connection" /> was not handled.</exception>
        private async Task<ProgrammiergeraetKonfigZugriff> GetProgrammiergeraetKonfigFromConnectionAsync(long programmiergeraetId, Connection connection){
            // The connection case decides the access type: no activity counts the same as USB, and
            // an IP connection is looked up among the device's stored network configurations.
            switch (connection.ConnectionCase){
                case Connection.ConnectionOneofCase.None:
                case Connection.ConnectionOneofCase.ViaUsb:
                    return ProgrammiergeraetKonfigZugriff.Usb;
                case Connection.ConnectionOneofCase.ViaIp:
                    var konfigs =
                        await ApiEnvironment.ResolveService<INetzwerkKonfigurationManager>().GetAllKonfigDtosForBxpIdAsync(programmiergeraetId);

                    // Position i in the list maps to enum value i + 1, so the first configuration
                    // is access type 1. This holds only while GetAllKonfigDtosForBxpIdAsync keeps
                    // its order and the enum values follow the same sequence.
                    for (var i = 0; i < konfigs.Count; i++){
                        var konfig = konfigs[i];

                        // Host and port must both match. The first match wins, so duplicate
                        // host/port pairs always resolve to the lower position.
                        if (konfig.Host == connection.ViaIp.Host && konfig.Port == connection.ViaIp.Port){
                            return (ProgrammiergeraetKonfigZugriff)(i + 1);
                        }
                    }

                    // If no config was found, the connection was made with the 'simple config'
                    return ProgrammiergeraetKonfigZugriff.NoConfig;
                default:
                    // Any future Connection case added to the protobuf message ends up here until
                    // it is handled explicitly.
                    throw new ArgumentOutOfRangeException(nameof(connection.ConnectionCase), connection.ConnectionCase.ToString());
            }
        }

        /// <summary>
        ///     Parses hardware and firmware versions from <see cref="IdentifyResponse" /> and updates
        ///     <see cref="Programmiergeraet" />.
        /// </summary>
        /// <param name="programmiergeraet"></param>
        /// <param name="identifyResponse"></param>
        /// <returns><c>true</c> if a value was updated; <c>false</c> if no version was available or the version was unchanged.</returns>
        public async Task<bool> ParseVersionsFromIdentifyResponseAsync(Programmiergeraet programmiergeraet, IdentifyResponse identifyResponse) {
            var update = false;
            // A missing version block, or a string that VersionTriplet cannot parse, leaves the
            // stored fields untouched instead of clearing them.
            if (identifyResponse.VersionBxp is { } versionBxp) {
                if (VersionTriplet.TryParse(versionBxp.HwVersion, out var linuxHw)) {
                    // The three parts are compared one by one, and all three are overwritten as
                    // soon as any of them differs.
                    if (programmiergeraet.LinuxHwVersionSystemId != linuxHw.Major ||
                        programmiergeraet.LinuxHwVersionTypId != linuxHw.Minor ||
                        programmiergeraet.LinuxHwVersionIteration != linuxHw.Patch) {
                        update = true;
                        programmiergeraet.LinuxHwVersionSystemId = linuxHw.Major;
                        programmiergeraet.LinuxHwVersionTypId = linuxHw.Minor;
                        programmiergeraet.LinuxHwVersionIteration = linuxHw.Patch;
                    }
                }

                if (VersionTriplet.TryParse(versionBxp.FwVersion, out var linuxFw)) {
                    if (programmiergeraet.LinuxFwVersionMajor != linuxFw.Major ||
                        programmiergeraet.LinuxFwVersionMinor != linuxFw.Minor ||
                        programmiergeraet.LinuxFwVersionPatch != linuxFw.Patch) {
                        update = true;
                        programmiergeraet.LinuxFwVersionMajor = linuxFw.Major;
                        programmiergeraet.LinuxFwVersionMinor = linuxFw.Minor;
                        programmiergeraet.LinuxFwVersionPatch = linuxFw.Patch;
                    }
                }
            }

            if (identifyResponse.VersionBxprffe is { } versionBxprffe) {
                if (VersionTriplet.TryParse(versionBxprffe.HwVersion, out var frontendHw)) {
                    if (programmiergeraet.FrontendHwVersionSystemId != frontendHw.Major ||
                        programmiergeraet.FrontendHwVersionTypId != frontendHw.Minor ||
                        programmiergeraet.FrontendHwVersionIteration != frontendHw.Patch) {
                        update = true;
                        programmiergeraet.FrontendHwVersionSystemId = frontendHw.Major;
                        programmiergeraet.FrontendHwVersionTypId = frontendHw.Minor;
                        programmiergeraet.FrontendHwVersionIteration = frontendHw.Patch;
                    }
                }

                if (VersionTriplet.TryParse(versionBxprffe.FwVersion, out var frontendFw)) {
                    if (programmiergeraet.FrontendFwVersionMajor != frontendFw.Major ||
                        programmiergeraet.FrontendFwVersionMinor != frontendFw.Minor ||
                        programmiergeraet.FrontendFwVersionPatch != frontendFw.Patch) {
                        update = true;
                        programmiergeraet.FrontendFwVersionMajor = frontendFw.Major;
                        programmiergeraet.FrontendFwVersionMinor = frontendFw.Minor;
                        programmiergeraet.FrontendFwVersionPatch = frontendFw.Patch;
                    }
                }
            }

            // Firmware update availability is recalculated only after a change, and before the
            // caller saves, so the new flag is written together with the versions.
            if (update) {
                await ApiEnvironment.ResolveService<IFirmwareupdatesManager>().UpdateProgrammiergeraetFirmwareupdateAvailableAsync(programmiergeraet);
            }

            return update;
        }

        /// <summary>
        ///     Parses hardware and firmware versions from <see cref="CommInfoDTO" /> and updates
        ///     <see cref="Programmiergeraet" />.
        /// </summary>
        /// <param name="programmiergeraet"></param>
        /// <param name="bxpLinuxCommInfo"></param>
        /// <param name="bxpRfFrontendInfo"></param>
        /// <returns><c>true</c> if a value was updated; <c>false</c> if no version was available or the version was unchanged.</returns>
        private async Task<bool> ParseVersionsFromCommInfoAsync(Programmiergeraet programmiergeraet, CommInfoDTO? bxpLinuxCommInfo,
            CommInfoDTO? bxpRfFrontendInfo){
            var update = false;

            // The hardware type guard stops info from another component from overwriting the Linux
            // version fields.
            if (bxpLinuxCommInfo is
                {
                    HardwareType: Helper.GlobalEnums.HardwareTyp.BxpLinuxTx28
                                  or Helper.GlobalEnums.HardwareTyp.BxpLinuxTxmp
                                  or Helper.GlobalEnums.HardwareTyp.BxpLinuxTxmpYocto5
                }){
                if (VersionTriplet.TryParse(bxpLinuxCommInfo.HardwareVersion, out var linuxHw)){
                    if (programmiergeraet.LinuxHwVersionSystemId != linuxHw.Major ||
                        programmiergeraet.LinuxHwVersionTypId != linuxHw.Minor ||
                        programmiergeraet.LinuxHwVersionIteration != linuxHw.Patch){
                        update = true;
                        programmiergeraet.LinuxHwVersionSystemId = linuxHw.Major;
                        programmiergeraet.LinuxHwVersionTypId = linuxHw.Minor;
                        programmiergeraet.LinuxHwVersionIteration = linuxHw.Patch;
                    }
                }

                if (VersionTriplet.TryParse(bxpLinuxCommInfo.FirmwareVersion, out var linuxFw)){
                    if (programmiergeraet.LinuxFwVersionMajor != linuxFw.Major ||
                        programmiergeraet.LinuxFwVersionMinor != linuxFw.Minor ||
                        programmiergeraet.LinuxFwVersionPatch != linuxFw.Patch){
                        update = true;
                        programmiergeraet.LinuxFwVersionMajor = linuxFw.Major;
                        programmiergeraet.LinuxFwVersionMinor = linuxFw.Minor;
                        programmiergeraet.LinuxFwVersionPatch = linuxFw.Patch;
                    }
                }
            }

            // Only the BxpRfFrontend hardware type may update the frontend version fields.
            if (bxpRfFrontendInfo is
                {
                    HardwareType: Helper.GlobalEnums.HardwareTyp.BxpRfFrontend
                }){
                if (VersionTriplet.TryParse(bxpRfFrontendInfo.HardwareVersion, out var frontendHw)){
                    if (programmiergeraet.FrontendHwVersionSystemId != frontendHw.Major ||
                        programmiergeraet.FrontendHwVersionTypId != frontendHw.Minor ||
                        programmiergeraet.FrontendHwVersionIteration != frontendHw.Patch){
                        update = true;
                        programmiergeraet.FrontendHwVersionSystemId = frontendHw.Major;
                        programmiergeraet.FrontendHwVersionTypId = frontendHw.Minor;
                        programmiergeraet.FrontendHwVersionIteration = frontendHw.Patch;
                    }
                }

                if (VersionTriplet.TryParse(bxpRfFrontendInfo.FirmwareVersion, out var frontendFw)){
                    if (programmiergeraet.FrontendFwVersionMajor != frontendFw.Major ||
                        programmiergeraet.FrontendFwVersionMinor != frontendFw.Minor ||
                        programmiergeraet.FrontendFwVersionPatch != frontendFw.Patch){
                        update = true;
                        programmiergeraet.FrontendFwVersionMajor = frontendFw.Major;
                        programmiergeraet.FrontendFwVersionMinor = frontendFw.Minor;
                        programmiergeraet.FrontendFwVersionPatch = frontendFw.Patch;
                    }
                }
            }

            // As for identify responses, availability is refreshed only on change and is saved by
            // the caller.
            if (update) {
                await ApiEnvironment.ResolveService<IFirmwareupdatesManager>().UpdateProgrammiergeraetFirmwareupdateAvailableAsync(programmiergeraet);
            }

            return update;
        }

        /// <summary>
        ///     Determines the used connection with matching connection parameters.
        /// </summary>
        /// <param name="bxpId">Id of the target <see cref="Programmiergeraet" />.</param>
        /// <param name="connectionParams">Current connection params.</param>
        /// <returns>Matching <see cref="ProgrammiergeraetKonfigZugriff" />.</returns>
        /// <exception cref="ProgrammiergeraetKonfigNotValid">Associated <see cref="Programmiergeraet" /> is not fully configured.</exception>
        public async Task<ProgrammiergeraetKonfigZugriff> GetKonfigZugriffsArtForConnParamsAsync(long bxpId, ProgrammiergeraetDTO.TcpIpConnectionParams connectionParams){
            /*
             * The timeout is ignored, since it cannot provide any useful information.
             */

            var konfigs = await ApiEnvironment.ResolveService<INetzwerkKonfigurationManager>().GetAllKonfigDtosForBxpIdAsync(bxpId);

            // Exactly BxpKonfigsByTypeCount configurations per interface type are expected, two
            // types in all. With 5 per type, anything other than 10 entries is treated as an
            // incomplete setup.
            if (konfigs.Count != BxpKonfigsByTypeCount * 2){
                throw new ProgrammiergeraetKonfigNotValid();
            }

            // Each candidate access type is turned back into a list index with value - 1. That is
            // why NoConfig and Usb are filtered out first: they have no configuration slot.
            return Enum.GetValues<ProgrammiergeraetKonfigZugriff>()
                .Where(konfigZugriff => konfigZugriff != ProgrammiergeraetKonfigZugriff.NoConfig) // No valid NoConfig existent
                .Where(konfigZugriff => konfigZugriff != ProgrammiergeraetKonfigZugriff.Usb) // No valid Usb existent
                .Where(konfigZugriff => {
                    var konfig = konfigs[(int)konfigZugriff - 1];
                    return konfig.Host == connectionParams.Host && konfig.Port == connectionParams.Port;
                })
                .FirstOrDefault();
        }

        /// <summary>
        ///     Get default config.
        /// </summary>
        /// <param name="bxpId">Target <see cref="Programmiergeraet" />.</param>
        /// <param name="geraeteSystemdatenInterface">WIFI or ETHERNET</param>
        /// <returns>Default <see cref="NetzwerkKonfigurationDTO" /> for system interface.</returns>
        /// <exception cref="ProgrammiergeraetKonfigNotValid"><paramref name="geraeteSystemdatenInterface" /> was not valid.</exception>
        /// <exception cref="ProgrammiergeraetKonfigNotValid">Associated <see cref="Programmiergeraet" /> is not fully configured.</exception>
        public async Task<NetzwerkKonfigurationDTO> GetDefaultConfigForGeraeteSystemdatenInterfaceAsync(long bxpId,
            ProgrammiergeraetDTO.GeraeteSystemdatenInterface geraeteSystemdatenInterface){
            var mngr = ApiEnvironment.ResolveService<INetzwerkKonfigurationManager>();
            IReadOnlyList<NetzwerkKonfigurationDTO> konfig = geraeteSystemdatenInterface switch{
                ProgrammiergeraetDTO.GeraeteSystemdatenInterface.Wifi => await mngr.GetWifiKonfigDtosForBxpIdAsync(bxpId),
                ProgrammiergeraetDTO.GeraeteSystemdatenInterface.Ethernet => await mngr.GetEthernetKonfigDtosForBxpIdAsync(bxpId),
                _ => throw new ProgrammiergeraetKonfigNotValid()
            };

            // Each interface needs exactly BxpKonfigsByTypeCount entries, otherwise the device
            // counts as not fully configured.
            if (konfig.Count != BxpKonfigsByTypeCount){
                throw new ProgrammiergeraetKonfigNotValid();
            }

            // The first active entry is taken as the default. No active entry is treated like an
            // invalid configuration.
            return konfig.FirstOrDefault(konfig => konfig.IsActive) ??
                   throw new ProgrammiergeraetKonfigNotValid();
        }

        /// <summary>
        ///     Get assigned <see cref="Programmiergeraet" /> for <see cref="Benutzer" />.
        /// </summary>
        /// <param name="benutzer">Target <see cref="Benutzer" />.</param>
        /// <returns>Assigned <see cref="Programmiergeraet" />.</returns>
        /// <exception cref="UserNotExist"><paramref name="benutzer" /> is <c>null</c>.</exception>
        /// <exception cref="NoProgrammiergeraetAssigned">No <see cref="Programmiergeraet" /> assigned for <see cref="Benutzer" />.</exception>
        /// <exception cref="NoProgrammiergeraetAssigned">No <see cref="Programmiergeraet" /> found for the assigned id.</exception>
        public async Task<ProgrammiergeraetDTO> GetBxpForUserAsync(Benutzer benutzer){
            if (benutzer == null){
                throw new UserNotExist();
            }

            // A Benutzer whose access type is NoConfig counts as having no device, even when an id
            // is set.
            if (benutzer is not
                {
                    ProgrammiergeraetId: { } bxpId,
                    ProgrammiergeraetKonfig: not ProgrammiergeraetKonfigZugriff.NoConfig
                }){
                throw new NoProgrammiergeraetAssigned();
            }

            var bxpDto = await GetByIdDtoInternalAsync(bxpId);

            // An id pointing to a device that no longer exists is reported the same way as having
            // no assignment.
            return bxpDto ?? throw new NoProgrammiergeraetAssigned();
        }

        /// <summary>
        ///     Find a <see cref="NetzwerkKonfigurationDTO" /> from a collection that matches a
        ///     <see cref="ProgrammiergeraetKonfigZugriff" />, and return it.
        ///     <seealso cref="INetzwerkKonfigurationManager.GetAllKonfigDtosForBxpIdAsync" />
        /// </summary>
        /// <param name="konfigs"><see cref="NetzwerkKonfigurationDTO" /> collection to search for konfig.</param>
        /// <param name="zugriffsArt">
        ///     Desired zugriffsart.
        ///     <remarks>
        ///         Must refer to any, but not <see cref="ProgrammiergeraetKonfigZugriff.NoConfig" /> or
        ///         <see cref="ProgrammiergeraetKonfigZugriff.Usb" />
        ///     </remarks>
        /// </param>
        /// <returns><see cref="NetzwerkKonfigurationDTO" /> matching passed arguments or <c>null</c> if not found.</returns>
        public NetzwerkKonfigurationDTO FindKonfigForZugriffsArt(IEnumerable<NetzwerkKonfigurationDTO> konfigs, ProgrammiergeraetKonfigZugriff zugriffsArt){
            if (zugriffsArt is ProgrammiergeraetKonfigZugriff.NoConfig or ProgrammiergeraetKonfigZugriff.Usb){
                return null;
            }

            // This uses the same value - 1 mapping as GetKonfigZugriffsArtForConnParamsAsync.
            // Access type 3 reads the element at index 2.
            var index = (int)zugriffsArt - 1;

            // An index beyond the collection gives null instead of an exception, so a short list
            // simply yields no configuration.
            return konfigs.ElementAtOrDefault(index);
        }

        /// <summary>
        ///     Check if a firmware update is available for the given ProgrammierGeraet.
        /// </summary>
        /// <param name="pgDto"><see cref="ProgrammiergeraetDTO" /> to check update avalilability for</param>
        /// <returns><c>true</c> if update is available; otherwise <c>false</c>.</returns>
        public async Task<bool> IsFirmwareUpdateAvailableAsync(ProgrammiergeraetDTO pgDto){
            var geraet = await GetByIdAsync(pgDto.Id);

            if (geraet is null){
                return false;
            }

            // The device's own flag takes priority. The adapter is consulted only when the device
            // itself has no update.
            var updateAvailable = geraet.FirmwareupdateAvailable;

            /*
             * If a ProgrammierAdapter is connected, the client get the updateavailable of that adapter
             */
            if (updateAvailable == false){
                var httpContext = ApiEnvironment.ResolveService<IHttpContextAccessor>().HttpContext;
                var tempData = httpContext?.RequestServices.GetRequiredService<ITempDataDictionaryFactory>().GetTempData(httpContext);

                // Peek reads the value without marking it for removal, so repeated checks in later
                // requests still see the adapter.
                if (tempData != null
                    && tempData.Peek(LanbeNexProgAdaptInTempDataKey) is byte[] lanbenexProgadapt) {
                    var pa = await ApiEnvironment.ResolveService<IProgrammierAdapterManager>()
                        .GetByLanbeNexAsync(lanbenexProgadapt.LittleEndianBufToUInt32());

                    // An adapter lanbenex that matches no stored adapter leaves the result false.
                    if (pa != null){
                        updateAvailable = pa.FirmwareupdateAvailable;
                    }
                }
            }

            return updateAvailable;
        }

        /// <summary>
        /// Returns <see cref="ProgrammiergeraetKonfigZugriff"/> from any <see cref="Benutzer"/> with given <paramref name="id"/>, prioritizing the most recently logged in.
        /// </summary>
        /// <param name="id">Id to search.</param>
        /// <returns>Access type of the most recently logged in <see cref="Benutzer"/>; <see cref="ProgrammiergeraetKonfigZugriff.Usb"/> if none is found.</returns>
        /// <remarks>
        /// Should only be used for Programmiergeraet dependent settings, which must be the same for all configs, like language, locale and timezone.
        /// </remarks>
        public async Task<ProgrammiergeraetKonfigZugriff> GetLikelyWorkingConnectionAsync(long id){
            // Ties are not broken, so among Benutzer with the same last login the one returned is
            // not specified.
            return await _benutzerManager.EntityQueryBase
                    .Where(b => b.ProgrammiergeraetId == id)
                    .OrderByDescending(b => b.LetzteAnmeldung)
                    .Select(b => (ProgrammiergeraetKonfigZugriff?)b.ProgrammiergeraetKonfig)
                    .FirstOrDefaultAsync()
                ?? ProgrammiergeraetKonfigZugriff.Usb;
        }

        /// <summary>
        /// The result is tagged with the object kind so callers can tell which entity type holds
        /// the lanbenex.
        /// </summary>
        public async Task<(LanbenexUniqueCheckResultDTO.Objekt, OptionalResult<long?>)> CheckLanbenexIsInUseAsync(uint lanbenex, CancellationToken cancellationToken){
            var result =
                await EntityDbSet.GetIdWithFilterAsync(e => e.LanbeNex == lanbenex, cancellationToken: cancellationToken);

            return (LanbenexUniqueCheckResultDTO.Objekt.Programmiergeraet, result);
        }

        /// <summary>
        ///     Checks if programmiergeraete exist with outdated firmware.
        /// </summary>
        /// <param name="linuxFirmware">Linux firmware version. Use <c>null</c> to ignore.</param>
        /// <param name="frontendFirmware">RF frontend firmware version. Use <c>null</c> to ignore.</param>
        /// <returns>True if programmiergeraete exist with outdated firmware.</returns>
        public async Task<bool> ExistsWithFirmwareOlderThanAsync(VersionTriplet linuxFirmware, VersionTriplet frontendFirmware){
            // The builder starts empty. Each given version adds an Or branch, so a device that is
            // older on either component matches.
            var pred = LinqKit.PredicateBuilder.New<Programmiergeraet>();
            if (linuxFirmware is not null){
                pred.Or(VersionTriplet.BuildPredicate<Programmiergeraet>(
                    pg => pg.LinuxFwVersionMajor, pg => pg.LinuxFwVersionMinor, pg => pg.LinuxFwVersionPatch,
                    ExpressionType.LessThan, linuxFirmware));
            }

            if (frontendFirmware is not null){
                pred.Or(VersionTriplet.BuildPredicate<Programmiergeraet>(
                    pg => pg.FrontendFwVersionMajor, pg => pg.FrontendFwVersionMinor, pg => pg.FrontendFwVersionPatch,
                    ExpressionType.LessThan, frontendFirmware));
            }

            // When both versions are null, no branch was added and the stored
            // FirmwareupdateAvailable flag is used as the condition instead.
            var exists = await EntityQueryBase.AnyAsync(pred.IsStarted ? (Expression<Func<Programmiergeraet, bool>>)pred : pg => pg.FirmwareupdateAvailable);

            return exists;
        }
    }
}

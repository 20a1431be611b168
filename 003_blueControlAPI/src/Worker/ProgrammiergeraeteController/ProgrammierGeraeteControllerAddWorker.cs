/*
 * Registers a programming device that has just answered an identify request, built from the posted
 * data, and links it to the current user. The constructor keeps that identify response and
 * resolves the clock, user, network configuration and programming adapter managers.
 * ModifyProgrammiergeraetOnCurrentAnlageAsync calls ModifyProgrammiergeraetOnAnlageAsync to save
 * the device and its network configurations. For a Wi-Fi or Ethernet link it then writes the
 * reached host into the default configuration and works out the access type. It assigns the device
 * to the user only if the user has no assignment yet.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.WhComm.Bxp;

namespace blueControlAPI.Worker.ProgrammiergeraeteController
{
	public class ProgrammierGeraeteControllerAddWorker : ProgrammiergeraeteControllerWorker
	{
		private readonly IdentifyResponse _identifyResponse;
		private readonly TimeProvider _timeProvider;
		private readonly IBenutzerManager _benutzerManager;
		private readonly INetzwerkKonfigurationManager _netzwerkKonfigurationManager;
		private readonly IProgrammierAdapterManager _programmierAdapterManager;

		public ProgrammierGeraeteControllerAddWorker(IApiEnvironment apiEnvironment, IProgrammiergeraeteManager manager, IAnlagenManager anlagenManager, IdentifyResponse identifyResponse) : base(apiEnvironment, manager, anlagenManager)
		{
			this._identifyResponse = identifyResponse;
			this._timeProvider = apiEnvironment.ResolveService<TimeProvider>();
			this._benutzerManager = apiEnvironment.ResolveService<IBenutzerManager>();
			this._netzwerkKonfigurationManager = apiEnvironment.ResolveService<INetzwerkKonfigurationManager>();
			this._programmierAdapterManager = apiEnvironment.ResolveService<IProgrammierAdapterManager>();
		}

		/// <summary>
		/// Builds a new entity from the DTO and stamps LastDstIntervalUpdate with the current UTC
		/// time. It updates the row with anlagenBxp's Id when anlagenBxp is given, and adds a new
		/// row otherwise. It then replaces the network configurations for bxp.Id. The returned DTO
		/// carries the posted Ethernet and Wi-Fi lists, not lists read back from storage.
		/// </summary>
		public override async Task<ProgrammiergeraetDTO> ModifyProgrammiergeraetOnAnlageAsync(IProgrammiergeraeteManager programmiergeraeteManager, INetzwerkKonfigurationManager netzwerkKonfigurationManager, IBlueControlPrincipal? principal, ProgrammiergeraetDTO bxpDto, Programmiergeraet? anlagenBxp = null)
		{
			var bxp = new Programmiergeraet
			{
				LanbeNex = bxpDto.LanbeNex,
				Bezeichnung = bxpDto.Bezeichnung,
				Anlagenuebergreifend = bxpDto.Anlagenuebergreifend,
				LastDstIntervalUpdate = _timeProvider.GetUtcNow().UtcDateTime
			};

			var parsed = await programmiergeraeteManager.ParseVersionsFromIdentifyResponseAsync(bxp, _identifyResponse);
			// The firmware update availability is refreshed only when parsing the versions from
			// the identify response returns false.
			if (!parsed)
			{
				var firmwareupdatesManager = ApiEnvironment.ResolveService<IFirmwareupdatesManager>();
				await firmwareupdatesManager.UpdateProgrammiergeraetFirmwareupdateAvailableAsync(bxp);
			}

			if (_identifyResponse.HasLanbenexProgadapt)
			{
				await _programmierAdapterManager.StoreIdentifyResponseAsync(_identifyResponse);
			}

			if (anlagenBxp != null)
			{
				await programmiergeraeteManager.UpdateAsync(anlagenBxp!.Id, bxp, false, principal);
			}
			else
			{
				await programmiergeraeteManager.AddAsync(bxp, principal);
			}

			// The network configurations are saved under ApiEnvironment.GetUserPrincipal(), not
			// under the principal parameter.
			await netzwerkKonfigurationManager.ReplaceBxpKonfigsOfBxpIdAsync(bxp.Id, bxpDto.EthernetKonfigurationen, bxpDto.WifiKonfigurationen, ApiEnvironment.GetUserPrincipal());

			var result = ApiEnvironment.Mapper.Map<ProgrammiergeraetDTO>(bxp);

			result.EthernetKonfigurationen = bxpDto.EthernetKonfigurationen;
			result.WifiKonfigurationen = bxpDto.WifiKonfigurationen;

			return result;
		}

		protected override async Task<ProgrammiergeraetDTO> ModifyProgrammiergeraetOnCurrentAnlageAsync(IBlueControlPrincipal principal, ProgrammiergeraetDTO bxpDto, ProgrammiergeraetKonfigZugriff zuErstVersuchen)
		{
			// Read before bxpDto is reassigned on the next line, because the DTO returned by that
			// call is used from then on.
			var aktivesInterface = bxpDto.GeraeteSystemdaten.Interface;
			bxpDto = await ModifyProgrammiergeraetOnAnlageAsync(ProgrammiergeraeteManager, _netzwerkKonfigurationManager, principal, bxpDto);
			// Defaults to USB access for a USB interface; otherwise it stays NoConfig unless the IP
			// branch below finds a match.
			ProgrammiergeraetKonfigZugriff konfigZugriff = aktivesInterface == ProgrammiergeraetDTO.GeraeteSystemdatenInterface.Usb ?
															ProgrammiergeraetKonfigZugriff.Usb :
															ProgrammiergeraetKonfigZugriff.NoConfig;

			if (aktivesInterface is ProgrammiergeraetDTO.GeraeteSystemdatenInterface.Wifi or ProgrammiergeraetDTO.GeraeteSystemdatenInterface.Ethernet)
			{
				var bxpConnectionViaIp = _identifyResponse.ActiveConnection.ViaIp;
				// The host the device was actually reached at is written into the interface's
				// default configuration only when that configuration uses a static IPv4 or IPv6
				// address or DNS.
				var netzwerkKonfig = await ProgrammiergeraeteManager.GetDefaultConfigForGeraeteSystemdatenInterfaceAsync(bxpDto.Id, aktivesInterface);
				var ipKonfig = netzwerkKonfig.IpKonfigCbNr;

				if (ipKonfig is IpKonfiguration.IpV4Static or IpKonfiguration.IpV6Static or IpKonfiguration.Dns)
				{
					netzwerkKonfig.Fqdn = bxpConnectionViaIp.Host;
					await _netzwerkKonfigurationManager.UpdateAsync(netzwerkKonfig.Id, netzwerkKonfig, false, principal);

					// Both lists are reloaded after the update, so the returned DTO shows the new
					// Fqdn.
					bxpDto.WifiKonfigurationen = await _netzwerkKonfigurationManager.GetWifiKonfigDtosForBxpIdAsync(bxpDto.Id);
					bxpDto.EthernetKonfigurationen = await _netzwerkKonfigurationManager.GetEthernetKonfigDtosForBxpIdAsync(bxpDto.Id);
				}

				// For an IP interface, the access type comes from the reached host and port and
				// replaces the NoConfig default.
				konfigZugriff = await ProgrammiergeraeteManager.GetKonfigZugriffsArtForConnParamsAsync(bxpDto.Id, new ProgrammiergeraetDTO.TcpIpConnectionParams
				{
					Host = bxpConnectionViaIp.Host,
					Port = (int)bxpConnectionViaIp.Port
				});
			}

			var user = ApiEnvironment.GetUser();
			// A user who already has a device and an access type other than NoConfig keeps that
			// assignment, and the new device stays unassigned.
			if (user.ProgrammiergeraetKonfig != ProgrammiergeraetKonfigZugriff.NoConfig && user.ProgrammiergeraetId != null)
			{
				return bxpDto;
			}

			// Assigns the new device, with the access type worked out above, to the calling user,
			// and reports that user as the only assignee.
			await _benutzerManager.AssignProgrammiergeraetAndZugriffKonfigAsync(user, bxpDto.Id, konfigZugriff);
			bxpDto.AssignedBenutzerIdList = [.. new List<long>(1) { user.Id }];
			return bxpDto;
		}
	}
}

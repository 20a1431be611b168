/*
 * Builds system status reports: the names of the programming devices and whether local and remote
 * Seq logging are active. The basic report reads only stored data and configuration flags. The
 * extended report identifies every device in parallel and lists its possible connections. It also
 * checks each Seq server's health endpoint while the devices are being identified. A failure in
 * one device or one logging check only marks that item as unreachable or inactive and does not
 * fail the report.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Logging;
using blueControlAPI.Interface.Helper.Logging;
using blueControlAPI.Interface.Worker;
using Seq.Api;

namespace blueControlAPI.Worker.Systemstatus
{
	public class SystemstatusWorker : ISystemstatusWorker
	{
		private readonly Interface.DataManager.IProgrammiergeraeteManager _programmiergeraeteManager;
		private readonly ICommProgrammiergeraeteWorker _commProgrammiergeraeteWorker;
		private readonly IMapper _mapper;
		private readonly Microsoft.Extensions.Options.IOptionsMonitor<SeqSettings> _loggingOptionsMonitor;
		private readonly IRemoteLoggingService _remoteLoggingService;

		public SystemstatusWorker(
			Interface.DataManager.IProgrammiergeraeteManager programmiergeraeteManager,
			ICommProgrammiergeraeteWorker commProgrammiergeraeteWorker,
			IMapper mapper,
			Microsoft.Extensions.Options.IOptionsMonitor<SeqSettings> loggingOptionsMonitor,
			IRemoteLoggingService remoteLoggingService)
		{
			_programmiergeraeteManager = programmiergeraeteManager;
			_commProgrammiergeraeteWorker = commProgrammiergeraeteWorker;
			_mapper = mapper;
			_loggingOptionsMonitor = loggingOptionsMonitor;
			_remoteLoggingService = remoteLoggingService;
		}

		/// <summary>
		/// Makes no network calls. Local logging counts as active when a local Seq server URL is
		/// configured, and remote logging when the remote service reports itself active.
		/// </summary>
		public async Task<SystemstatusBasicDTO> GetBasicSystemstatusAsync()
		{
			var programmiergeraete = await _programmiergeraeteManager.GetItemListAsync();
			var seqConfig = GetLocalLoggingConfig();

			return new SystemstatusBasicDTO
			{
				Programmiergeraete = programmiergeraete.Select(bxp => new SystemstatusBasicDTO.ProgrammiergeraetStatus
				{
					Bezeichnung = bxp.Bezeichnung,
				})
				.ToList(),
				LokaleProtokollierung = !string.IsNullOrWhiteSpace(seqConfig.ServerUrl),
				RemoteProtokollierung = _remoteLoggingService.GetStatus().Active,
			};
		}

		public async Task<SystemstatusBasicWithConnectionDTO> GetBasicSystemstatusWithConnectionsAsync(CancellationToken cancellationToken)
		{
			var localLoggingConfig = GetLocalLoggingConfig();
			// Both health checks are started before the devices are awaited, so they run at the
			// same time as device identification.
			var lokaleProtokollierungTask = IsLoggingAktivAsync(localLoggingConfig.ServerUrl, localLoggingConfig.ApiKey, cancellationToken);
			var remoteProtokollierungTask = IsRemoteLoggingAktivAsync(cancellationToken);

			var programmiergeraete = await GetProgrammiergeraeteMitVerbindungAsync(cancellationToken);

			var result = new SystemstatusBasicWithConnectionDTO
			{
				Programmiergeraete = programmiergeraete.Select(t => new SystemstatusBasicWithConnectionDTO.ProgrammiergeraetStatus
				{
					Bezeichnung = t.Programmiergeraet.Bezeichnung,
					Erreichbar = t.Verbindung,
					Verbindungen = t.Programmiergeraet.WifiKonfigurationen
						.Where(konfig => !konfig.IsEmptyIpNetworkConfig())
						.Select(dto => _mapper.Map<WifiNetzwerkKonfigurationDTO, ProgrammiergeraetConnectionDTO>(dto, new ProgrammiergeraetConnectionDTO
						{
							LanbeNex = t.Programmiergeraet.LanbeNex,
						}))
						.Concat(t.Programmiergeraet.EthernetKonfigurationen
						.Where(konfig => !konfig.IsEmptyIpNetworkConfig())
						.Select(dto => _mapper.Map<EthernetKonfigurationDTO, ProgrammiergeraetConnectionDTO>(dto, new ProgrammiergeraetConnectionDTO
						{
							LanbeNex = t.Programmiergeraet.LanbeNex,
						})))
						.Append(new ProgrammiergeraetConnectionDTO(ProgrammiergeraetConnectionDTO.ProgrammiergeraetConnectionType.Usb, t.Programmiergeraet.LanbeNex))
						.ToList(),
				})
				.ToList(),
			};

			result.LokaleProtokollierung = await lokaleProtokollierungTask;
			result.RemoteProtokollierung = await remoteProtokollierungTask;
			return result;
		}

		private SeqSettings GetLocalLoggingConfig()
		{
			// Reads the named options instance for local Seq logging, so its values can differ
			// from the remote settings.
			return _loggingOptionsMonitor.Get(LoggingServiceExtensions.LocalSeqLoggingOptionsName);
		}

		/// <summary>
		/// Identifies every device at the same time, trying its most likely working connection
		/// first. The result holds one entry per device, in list order.
		/// </summary>
		private async Task<(ProgrammiergeraetDTO Programmiergeraet, ProgrammiergeraetConnectionDTO? Verbindung)[]> GetProgrammiergeraeteMitVerbindungAsync(CancellationToken cancellationToken = default)
		{
			var programmiergeraete = await _programmiergeraeteManager.GetItemListAsync();
			var verbindungen = programmiergeraete
				.Select(async bxp =>
				{
					ProgrammiergeraetConnectionDTO? verbindung;
					try
					{
						var likelyConnection = await _programmiergeraeteManager.GetLikelyWorkingConnectionAsync(bxp.Id);
						var identifyResponse = await _commProgrammiergeraeteWorker.IdentifyBxpAsync(bxp, null, likelyConnection, cancellationToken);
						verbindung = _commProgrammiergeraeteWorker.BxpConnectionToDto(identifyResponse.ActiveConnection, identifyResponse.Lanbenex);
					}
					catch
					{
						verbindung = null;
					}
					return (bxp, verbindung);
				}).ToArray();
			return await Task.WhenAll(verbindungen);
		}

		private async Task<bool> IsRemoteLoggingAktivAsync(CancellationToken cancellationToken)
		{
			// Skips the network check when the remote service already reports itself inactive.
			if (!_remoteLoggingService.GetStatus().Active)
				return false;

			var remoteSettings = _remoteLoggingService.GetRemoteLoggingConfiguration();
			return await IsLoggingAktivAsync(remoteSettings.ServerUrl, remoteSettings.ApiKey, cancellationToken);
		}

		private static async Task<bool> IsLoggingAktivAsync(string? serverUrl, string? apiKey, CancellationToken cancellationToken)
		{
			if (string.IsNullOrWhiteSpace(serverUrl))
				return false;

			try
			{
				using var connection = new SeqConnection(serverUrl, apiKey);
				// The linked source stops the health request after at most 5 seconds, or sooner
				// when the caller cancels.
				using var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
				cts.CancelAfter(TimeSpan.FromSeconds(5));
				// "health" is resolved against the Seq client's base address. Only a 200 response
				// counts as active, while any other status, a timeout or any other exception gives
				// false.
				using var response = await connection.Client.HttpClient.GetAsync("health", cts.Token);
				return response.StatusCode == System.Net.HttpStatusCode.OK;
			}
			catch
			{
				return false;
			}
		}
	}
}

using blueControl.Interceptors;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Worker;
using blueControlAPI.WebSerial.Connection;
using blueControlAPI.WhComm.Bxp;
using blueControlAPI.WhComm.Common;
using blueControlAPI.WhComm.Connection;

namespace blueControlAPI.Worker.Comm
{
	/// <inheritdoc cref="ICommBaseWorker" />
	public abstract class CommBaseWorker : ICommBaseWorker
	{
		/// <inheritdoc />
		protected readonly IApiEnvironment ApiEnvironment;

		/// <inheritdoc />
		protected readonly TimeProvider TimeProvider;

		/// <inheritdoc />
		protected readonly ITimeZoneHelper TimeZoneHelper;

		/// <inheritdoc />
		protected readonly INetzwerkKonfigurationManager NetzwerkKonfigurationManager;

		/// <inheritdoc />
		protected readonly IProgrammiergeraeteManager ProgrammiergeraeteManager;

		/// <inheritdoc />
		protected readonly IWebSerialConnectionManager WebSerialConnectionManager;

		/// <summary>
		///     Creates a new instance of the <see cref="CommBaseWorker" />.
		/// </summary>
		/// <param name="apiEnvironment"> Für den Zugriff auf die Services der Api. </param>
		protected CommBaseWorker(IApiEnvironment apiEnvironment)
		{
			ApiEnvironment = apiEnvironment;
			// All services are resolved once at construction, so derived workers share these
			// instances for their whole lifetime.
			TimeProvider = apiEnvironment.ResolveService<TimeProvider>();
			TimeZoneHelper = apiEnvironment.ResolveService<ITimeZoneHelper>();
			NetzwerkKonfigurationManager = apiEnvironment.ResolveService<INetzwerkKonfigurationManager>();
			ProgrammiergeraeteManager = apiEnvironment.ResolveService<IProgrammiergeraeteManager>();
			WebSerialConnectionManager = apiEnvironment.ResolveService<IWebSerialConnectionManager>();
		}




		/// <inheritdoc />
		public async Task<BxpConnection> MakeBxpConnectionAsync(Benutzer benutzer, string userSessionId = null)
		{
			// A user with no assigned device cannot get an IP or USB list, so this fails with
			// NoProgrammiergeraetAssigned and does not fall back to USB.
			var programmiergeraetDto = await ProgrammiergeraeteManager.GetBxpForUserAsync(benutzer)
				?? throw new NoProgrammiergeraetAssigned();

			return await MakeBxpConnectionAsync(programmiergeraetDto, userSessionId, benutzer.ProgrammiergeraetKonfig);
		}

		/// <inheritdoc />
		public async Task<BxpConnection> MakeBxpConnectionAsync(ProgrammiergeraetDTO programmiergeraetDto, string userSessionId,
			ProgrammiergeraetKonfigZugriff zuErstVersuchen)
		{
			var konfigDtos = await NetzwerkKonfigurationManager.GetAllKonfigDtosForBxpIdAsync(programmiergeraetDto.Id);

			var bxpConnection = new BxpConnection();
			var zugriff = ProgrammiergeraetKonfigZugriff.NoConfig;
			foreach (var konfigDto in konfigDtos)
			{
				// Positions in konfigDtos map onto enum values: the first config is NoConfig + 1,
				// the second NoConfig + 2. Reordering the list or the enum changes which config is
				// preferred, and the counter must advance before the empty check so skipped
				// configs still use a slot.
				zugriff++; // None = 0 wird dabei übersprungen.
				if (konfigDto.IsEmptyIpNetworkConfig())
					continue;
				var ipConnection = new BxpConnection.Types.Connection { ViaIp = new() { Host = konfigDto.Host, Port = (uint)konfigDto.Port } };
				if (zuErstVersuchen == zugriff)
				{
					bxpConnection.ConnectionToTryFirst = ipConnection;
				}
				else
				{
					bxpConnection.ConnectionsToTry.Add(ipConnection);
				}
			}

			var usbConnection = new BxpConnection.Types.Connection { ViaUsb = new() };
			// USB becomes the first route when the user chose it or when no network config matched
			// the preference. When the preference named an empty config, USB is first and every IP
			// route is only a fallback.
			if (zuErstVersuchen == ProgrammiergeraetKonfigZugriff.Usb || bxpConnection.ConnectionToTryFirst == null)
			{
				bxpConnection.ConnectionToTryFirst = usbConnection;
			}
			else
			{
				bxpConnection.ConnectionsToTry.Add(usbConnection);
			}

			// An active browser serial link for this session always takes first place. The route
			// chosen until now moves to the front of the fallbacks, so the order of the others is
			// kept.
			if (WebSerialConnectionManager.TryGetConnectionForUserSessionId(userSessionId, out var connection))
			{
				// ReSharper disable once InconsistentNaming
				var zurBxpConnection = new BxpConnection.Types.Connection { ViaGrpcStream = new() { ConnectionId = connection.ConnectionId } };

				// wenn der User eine aktive Verbindung hat, dann wird er das als erstes
				// versuchen - dann kann das Gerät dafür vorher nicht schon von
				// anderswo genutzt werden.
				bxpConnection.ConnectionsToTry.Insert(0, bxpConnection.ConnectionToTryFirst);
				bxpConnection.ConnectionToTryFirst = zurBxpConnection;
			}

			// A LanbeNex of zero or less means no device id is expected, so ExpectedLanbenex stays
			// unset. Only positive values fit the cast to uint.
			if (programmiergeraetDto.LanbeNex > 0)
				bxpConnection.ExpectedLanbenex = (uint)programmiergeraetDto.LanbeNex;

			return bxpConnection;
		}

		/// <inheritdoc />
		public BxpConnection MakeBxpConnection(ProgrammiergeraetConnectionDTO connection, string userSessionId = null)
		{
			// For Usb, the browser serial link of the session is preferred over a local USB port.
			// Any other connection type throws an exception.
			var bxpConnection = new BxpConnection
			{
				ConnectionToTryFirst = connection.ConnectionType switch
				{
					ProgrammiergeraetConnectionDTO.ProgrammiergeraetConnectionType.TcpIp => new BxpConnection.Types.Connection
					{ ViaIp = new() { Host = connection.Host, Port = (uint)connection.Port } },
					ProgrammiergeraetConnectionDTO.ProgrammiergeraetConnectionType.Usb =>
						WebSerialConnectionManager.TryGetConnectionForUserSessionId(userSessionId, out var webSerialConnection)
							? new BxpConnection.Types.Connection
							{ ViaGrpcStream = new() { ConnectionId = webSerialConnection.ConnectionId } }
							: new BxpConnection.Types.Connection { ViaUsb = new() },
					_ => throw new ArgumentOutOfRangeException(nameof(connection.ConnectionType),
						connection.ConnectionType.ToStringProgrammiergeraetConnectionType())
				}
			};

			// LanbeNex is nullable here. Null, zero and negative values all leave ExpectedLanbenex
			// unset.
			if (connection.LanbeNex is > 0)
				bxpConnection.ExpectedLanbenex = (uint)connection.LanbeNex;

			return bxpConnection;
		}

		/// <inheritdoc />
		public BxpConnection MakeBxpConnection(BxpConnection.Types.Connection connection, uint? lanbenex = null)
		{
			var bxpConnection = new BxpConnection { ConnectionToTryFirst = connection };
			if (lanbenex is > 0)
				bxpConnection.ExpectedLanbenex = lanbenex.Value;
			return bxpConnection;
		}

		/// <inheritdoc />
		public BxpConnection MakeBxpConnection(string streamConnectionId, long? expectedLanbenex = null)
		{
			var viaGrpcStream = new BxpConnection.Types.Connection { ViaGrpcStream = new() { ConnectionId = streamConnectionId } };
			var bxpConnection = new BxpConnection
			{
				ConnectionToTryFirst = viaGrpcStream
			};
			// Negative or null values give no expected id. A value larger than uint.MaxValue would
			// be truncated by the unchecked cast.
			if (expectedLanbenex is > 0)
				bxpConnection.ExpectedLanbenex = (uint)expectedLanbenex.Value;
			return bxpConnection;
		}

		/// <inheritdoc />
		public async Task<ProgadaptConnection> MakeProgadaptConnectionAsync(Benutzer benutzer, string userSessionId = null)
		{
			// An open serial link for the session is used directly and needs no device lookup.
			if (WebSerialConnectionManager.TryGetConnectionForUserSessionId(userSessionId, out var webSerialConnection))
			{
				return MakeProgadaptConnection(webSerialConnection);
			}

			var programmiergeraetDto = await ProgrammiergeraeteManager.GetBxpForUserAsync(benutzer);
			if (programmiergeraetDto == null)
			{
				// Ohne zugeordnetes Gerät kann nur versucht werden, per USB zu verbinden.
				return new ProgadaptConnection { ViaUsb = new() };
			}

			// A null session id is passed because the serial link for this session was already
			// checked above and was not found.
			var bxpConnection = await MakeBxpConnectionAsync(programmiergeraetDto, null, benutzer.ProgrammiergeraetKonfig);
			return MakeProgadaptConnection(bxpConnection);
		}

		/// <inheritdoc />
		public ProgadaptConnection MakeProgadaptConnection(WebSerialConnection streamConnection)
		{
			// The id of the connected device is only set as expected when the relayed device
			// reported a positive Lanbenex. Otherwise the bare stream connection is used and the
			// device is not checked.
			if (streamConnection?.ConnectedBxpLinuxInfo is { Lanbenex: > 0 } linuxInfo)
			{
				var bxpConnection = MakeBxpConnection(streamConnection.ConnectionId, linuxInfo.Lanbenex);
				return MakeProgadaptConnection(bxpConnection);
			}

			return MakeProgadaptConnection(streamConnection.ConnectionId);
		}

		/// <inheritdoc />
		public ProgadaptConnection MakeProgadaptConnection(BxpConnection bxpConnection)
			=> new() { ViaBxp = new() { Connection = bxpConnection } };

		/// <inheritdoc />
		public ProgadaptConnection MakeProgadaptConnection(string streamConnectionId)
			=> new() { ViaGrpcStream = new() { ConnectionId = streamConnectionId } };

		/// <inheritdoc />
		public async Task<DoorConnection> MakeDoorConnectionAsync(Benutzer benutzer, string userSessionId = null)
			=> new() { ViaProgadapt = new() { Connection = await MakeProgadaptConnectionAsync(benutzer, userSessionId) } };

		/// <inheritdoc />
		public async Task<SteuereinheitConnection> MakeControlUnitViaDoorConnectionAsync(Benutzer benutzer, string userSessionId, uint controlUnitLanbeNex) => new()
		{
			ViaDoor = new()
			{
				Connection = await MakeDoorConnectionAsync(benutzer, userSessionId),
				Lanbenex = controlUnitLanbeNex
			}
		};

		/// <inheritdoc />
		public async Task<EtbMotoreinheitConnection> MakeEtbMotorUnitViaDoorConnectionAsync(Benutzer benutzer, string userSessionId,
			uint etbMotorUnitLanbeNex) => new()
			{
				ViaDoor = new()
				{
					Connection = await MakeDoorConnectionAsync(benutzer, userSessionId),
					Lanbenex = etbMotorUnitLanbeNex
				}
			};

		/// <inheritdoc />
		public async Task<TranspConnection> MakeTranspConnectionAsync(Benutzer benutzer, string userSessionId = null)
		{
			if (WebSerialConnectionManager.TryGetConnectionForUserSessionId(userSessionId, out var webSerialConnection))
			{
				return MakeTranspConnection(webSerialConnection);
			}

			// This path throws NoProgrammiergeraetAssigned when the user has no device, unlike the
			// Progadapt path, which falls back to USB.
			return new()
			{
				ViaBxp = new()
				{
					Connection = await MakeBxpConnectionAsync(benutzer)
				}
			};
		}

		/// <inheritdoc />
		public TranspConnection MakeTranspConnection(WebSerialConnection streamConnection)
			=> MakeTranspConnection(streamConnection.ConnectionId, streamConnection.ConnectedBxpLinuxInfo?.Lanbenex);

		/// <inheritdoc />
		public TranspConnection MakeTranspConnection(string streamConnectionId, long? expectedLanbenex = null) => new()
		{
			ViaBxp = new()
			{
				Connection = MakeBxpConnection(streamConnectionId, expectedLanbenex)
			}
		};


		#region Zeitzonenkonfiguration am Programmiergerät aktualisieren

		/// <summary>
		///     Erzeugt eine neue <see cref="TimeZoneConfig" /> für das Programmiergerät mit der am Server verfügbaren Konfig für
		///     die <see cref="TimeZone" />, die dem angegeben Standort zugeordnet ist. Wird kein Standort als Kontext
		///     angegeben, dann wird die Default-Zeitzone des Servers verwendet.
		/// </summary>
		/// <param name="standortId">
		///     Die Id des Standortes, zu dem die aktuelle Zeitzone angefragt wird. Wenn <see langword="null"/>, dann wird die Zeitzone
		///     aus der Default-Systemkonfiguration verwendet.
		/// </param>
		protected async Task<TimeZoneConfig> TimeZoneConfigAsync(long? standortId = null)
		{
			// A null standortId selects the server's default time zone.
			var zoneInfo = await TimeZoneHelper.GetRelatedTimeZoneAsync(standortId);

			// Example: a UTC+01:00 zone gives 60 and UTC-05:30 gives -330. CreateChecked throws if
			// the minute count does not fit in a short.
			var offset = short.CreateChecked(zoneInfo.BaseUtcOffset.Ticks / TimeSpan.TicksPerMinute); // Offset in Minuten

			var timeZoneConfig = new TimeZoneConfig { TimeZoneOffset = offset };
			// The DST intervals start two years before the current UTC year. The argument 7 is
			// passed on to GetDstIntervalList unchanged. Only the base offset is stored, so
			// daylight saving comes solely from these intervals.
			timeZoneConfig.DstIntervals.AddRange(blueControlAPI.Helper.TimeZoneHelper.GetDstIntervalList(
				TimeProvider.GetUtcNow().Year - 2, zoneInfo, 7));

			return timeZoneConfig;
		}

		#endregion
	}
}

/*
 * Reads and updates the single system-data record, which is always addressed by id 1, on top of a
 * generic base manager that maps entities to DTOs. Readers throw ObjectIsNull when that row is
 * missing, and the add and delete overrides do nothing, so the row can be neither created nor
 * removed here. The summary builders combine the stored record with counts queried from the
 * database context and from other managers resolved through the API environment; the extended
 * summary starts from the basic one. Writers load the entity, change fields and save through
 * UpdateAsync; the update hooks copy the stored foreign-media counter back whenever the special
 * flag is set.
 */
using blueControl.Interceptors;
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using Google.Protobuf.WellKnownTypes;
using Microsoft.AspNetCore.DataProtection;
using Microsoft.EntityFrameworkCore;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Net.Http.Headers;

namespace blueControlAPI.Datamodell.DataManager
{
	public class SystemdatenManager : BaseDataManager<Systemdaten, SystemdatenDTO>, ISystemdatenManager
	{
		public SystemdatenManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
		{ }

		public override bool WriteAenderungsprotokoll => true;

		public Systemdaten GetSystemdatenEntity()
		{
			// The record lives at the fixed key 1; a missing row is an error rather than a null
			// result.
			Systemdaten? systemdaten = GetById(1);
			return systemdaten ?? throw new ObjectIsNull();
		}

		public SystemdatenDTO GetSystemdaten()
		{
			return GetByIdDtoInternal(1) ?? throw new ObjectIsNull();
		}

		public async Task<SystemdatenDTO> GetSystemdatenAsync()
		{
			SystemdatenDTO? systemdaten = await GetByIdDtoInternalAsync(1);
			return systemdaten ?? throw new ObjectIsNull();
		}

		public async Task<SystemAnlagenInfoDTO> GetSystemAnlagenInfoAsync()
		{
			IMapper mapper = Mapper;
			// The stored data is mapped first, and the fields below are then overwritten or filled
			// with live values.
			SystemAnlagenInfoDTO anlagenInfo = mapper.Map<SystemAnlagenInfoDTO>(await GetSystemdatenAsync());
			anlagenInfo.Anlagennummer = ApiEnvironment.GetAnlage().Anlagennummer;
			ILizenzenManager lizenzenManager = ApiEnvironment.ResolveService<ILizenzenManager>();
			// The null-conditional leaves Lizenzkey null when the lookup returns no base license.
			anlagenInfo.Lizenzkey = (await lizenzenManager.GetLizenzByModulnummerAsync(LizenzDTO.Modulnummern.Basislizenz))?.Lizenzkey;
			// Defekt != true also keeps rows whose Defekt is null, so media with an unset flag
			// count as working.
			anlagenInfo.QuantityGeneral = await DbContext.Schliessmedien.Where(e => e.Defekt != true && e.General == true).CountAsync();
			// Produces one entry per Bauform with the number of non-defective media of that shape.
			anlagenInfo.SchliessmedienSummary = await DbContext.Schliessmedien
				.Where(e => e.Defekt != true)
				.GroupBy(p => p.Bauform)
				.Select(g => new IdentificationMediaSummary()
				{
					Bauform = g.Key,
					Quantity = g.Count()
				})
				.ToListAsync();
			anlagenInfo.TuerkomponentenSummary = await DbContext.Tuerkomponenten
				.Where(e => e.Defekt != true)
				.GroupBy(p => p.Bauform)
				.Select(g => new DoorComponentSummary()
				{
					Bauform = g.Key,
					Quantity = g.Count()
				})
				.ToListAsync();

			// Zkz units and touch terminals sit in their own tables, so their totals are appended
			// as extra entries with a fixed Bauform, and these two counts apply no Defekt filter.
			anlagenInfo.TuerkomponentenSummary.Add(new DoorComponentSummary { Bauform = TuerkomponenteDTO.Bauformen.Zkz , Quantity = await DbContext.Zkz.CountAsync()});
			anlagenInfo.TuerkomponentenSummary.Add(new DoorComponentSummary { Bauform = TuerkomponenteDTO.Bauformen.TouchTerminal , Quantity = await DbContext.TouchTerminal.CountAsync()});
			return anlagenInfo;
		}

		public async Task<SystemExtendedAnlagenInfoDTO> GetSystemExtendedAnlagenInfoAsync()
		{
			IMapper mapper = Mapper;
			SystemExtendedAnlagenInfoDTO anlagenInfo = mapper.Map<SystemExtendedAnlagenInfoDTO>(await GetSystemAnlagenInfoAsync());
			IFirmenManager firmenManager = ApiEnvironment.ResolveService<IFirmenManager>();
			IBenutzerManager benutzerManager = ApiEnvironment.ResolveService<IBenutzerManager>();
			IProgrammiergeraeteManager programmiergeraeteManager = ApiEnvironment.ResolveService<IProgrammiergeraeteManager>();
			anlagenInfo.Firmen = await firmenManager.GetItemListAsync();
			anlagenInfo.UserSummary = new List<UserSummary>();
			// System users are left out, and Include loads each user's programming device so the
			// loop reads it without a query per user.
			List<Benutzer> benutzerList = await benutzerManager.EntityQueryBase.Where(b => b.Systembenutzer == false).Include(b => b.Programmiergeraet).ToListAsync();
			var netzwerkKonfigurations = ApiEnvironment.ResolveService<INetzwerkKonfigurationManager>();
			foreach (Benutzer benutzer in benutzerList)
			{
				var userSummary = new UserSummary()
				{
					BenutzerName = benutzer.BenutzerName
				};
				Programmiergeraet? pg = benutzer.Programmiergeraet;
				if (pg != null)
				{
					userSummary.PgBezeichnung = pg.Bezeichnung;
					// USB access has no network host, so the literal "USB" is shown in its place.
					if (benutzer.ProgrammiergeraetKonfig == GlobalEnums.ProgrammiergeraetKonfigZugriff.Usb)
					{
						userSummary.PgIpAdresse = "USB";
					}
					else
					{
						// All network configurations of the device are loaded and the one matching
						// the user's access type is picked; the host stays null when none matches.
						List<NetzwerkKonfigurationDTO> netzwerkKonfigurationDtos = await netzwerkKonfigurations.GetAllKonfigDtosForBxpIdAsync(pg.Id);
						NetzwerkKonfigurationDTO? bestKonfig = programmiergeraeteManager.FindKonfigForZugriffsArt(netzwerkKonfigurationDtos, benutzer.ProgrammiergeraetKonfig);
						userSummary.PgIpAdresse = bestKonfig?.Host;
					}
				}
				anlagenInfo.UserSummary.Add(userSummary);
			}

			var tuerenManager = ApiEnvironment.ResolveService<ITuerenManager>();
			anlagenInfo.StandortTuerenSummary = await tuerenManager.EntityQueryBase
				.GroupBy(tuer => new { StandortId = tuer.StandortId })
				.Select(items => new StandortComponentSummary {
					StandortId = items.Key.StandortId, Quantity = items.Count()
				}).OrderBy(e => e.StandortId)
				.ToListAsync();

			var tuerkomponentenManager = ApiEnvironment.ResolveService<ITuerkomponentenManager>();
			// Components without a door or marked defective are grouped under a null StandortId
			// but still counted per Bauform; for example, a defective component of shape X at site
			// 5 lands in the group (null, X).
			anlagenInfo.StandortTuerkomponentenSummary = await tuerkomponentenManager.EntityQueryBase
				.GroupBy(tk => new { StandortId = (tk.Tuer != null && tk.Defekt != true) ? (long?)tk.Tuer.StandortId : null, Bauform = tk.Bauform })
				.Select(items => new DoorComponentStandortSummary {
					StandortId = items.Key.StandortId, Bauform = items.Key.Bauform, Quantity = items.Count()
				}).ToListAsync();

			IZkzManager zkzManager = ApiEnvironment.ResolveService<IZkzManager>();
			// Zkz units are appended per site under the fixed Zkz Bauform.
			anlagenInfo.StandortTuerkomponentenSummary.AddRange(await zkzManager.EntityQueryBase
				.GroupBy(zkz => new { StandortId = zkz.StandortId })
				.Select(items => new DoorComponentStandortSummary {
					StandortId = items.Key.StandortId, Bauform = TuerkomponenteDTO.Bauformen.Zkz, Quantity = items.Count()
				}).ToListAsync());

			// Components that have a touch terminal are counted again as TouchTerminal entries
			// with the same null-site rule, so one component can appear under both its own Bauform
			// and TouchTerminal.
			var tkWithTerminal = await tuerkomponentenManager.EntityQueryBase
				.Where(tk => tk.TouchTerminal != null)
				.GroupBy(tk => new { StandortId = (tk.Tuer != null && tk.Defekt != true) ? (long?)tk.Tuer.StandortId : null })
				.Select(items => new DoorComponentStandortSummary {
					StandortId = items.Key.StandortId, Bauform = TuerkomponenteDTO.Bauformen.TouchTerminal, Quantity = items.Count()
				}).ToListAsync();
			anlagenInfo.StandortTuerkomponentenSummary.AddRange(tkWithTerminal);

			IPersonManager personManager = ApiEnvironment.ResolveService<IPersonManager>();
			anlagenInfo.StandortPersonenSummary = await personManager.EntityQueryBase
				.GroupBy(person => new { StandortId = person.StandortId })
				.Select(items => new StandortComponentSummary {
					StandortId = items.Key.StandortId, Quantity = items.Count()
				}).OrderBy(e => e.StandortId).ToListAsync();


			ISchliessmedienManager schliessmedienManager = ApiEnvironment.ResolveService<ISchliessmedienManager>();
			// Media without a person fall under a null site, and the General flag splits each
			// group further; unlike the basic summary, this count does not exclude defective
			// media.
			anlagenInfo.StandortSchliessmedienSummary = await schliessmedienManager.EntityQueryBase
				.GroupBy(s => new { StandortId = s.Person != null ? s.Person.StandortId : null, Bauform= s.Bauform, General = s.General })
				.Select(items => new IdentificationMediaStandortSummary {
					StandortId = items.Key.StandortId, Bauform = items.Key.Bauform, Quantity = items.Count(), General = items.Key.General
				}).ToListAsync();

			// StandortTuerkomponenten

			anlagenInfo.StandortTuerkomponentenList = await tuerenManager.EntityQueryBase
				.LeftJoin(DbContext.Tuerkomponenten.Where(tk => tk.Defekt != true),
					t => new { TuerId = (long?)t.Id },
					tk => new { TuerId = tk.TuerId },
					(tuer, tk) => new { tuer, tk })
				.OrderBy(t => t.tuer.StandortId)
				.ThenBy(t => t.tuer.Id)
				.ThenBy(t => t.tk != null ? (long?)t.tk.LanbeNex : null)
				.Select(t => new StandortTuerkomponente
				{
					StandortId = t.tuer.StandortId,
					Tuername = t.tuer.Tuername,
					TuerkomponentenBezeichnung = t.tk != null ? t.tk.LanbeNex + " - " + t.tk.Produktname : " - "
				}).ToListAsync();

			// Standorte list
			anlagenInfo.StandortSummary = await DbContext.Standorte.OrderBy(st => st.RegionId)
				.Select(st => new StandortDTO { Id = st.Id, Bezeichnung = st.Bezeichnung })
				.ToListAsync();

			return anlagenInfo;
		}

		/// <summary>
		/// SqlQueryRaw maps result columns by name, so the aliases in the query must match these
		/// property names.
		/// </summary>
		private record SqlServerDetails(string ProductVersion, string Edition);

		public async Task SetBackendDatenAsync(IBlueControlPrincipal principal)
		{
			// Loads the DTO, fills in SQL Server version, edition and container flag, and saves it
			// back.
			var systemdaten = await GetSystemdatenAsync();
			(systemdaten.VersionSqlServer, systemdaten.EditionSqlServer) = await DbContext.Database.SqlQueryRaw<SqlServerDetails>
				("SELECT\n    SERVERPROPERTY('ProductVersion') AS ProductVersion,\n    SERVERPROPERTY('Edition') AS Edition").SingleAsync();

			var containerInUse = Environment.GetEnvironmentVariable("DOTNET_RUNNING_IN_CONTAINER");
			// bool.Parse accepts only "true" or "false" (case-insensitive), so any other value in
			// the variable throws; an unset variable counts as false.
			systemdaten.ContainerInUse = bool.Parse(containerInUse ?? "false");

			await UpdateAsync(1, systemdaten, false, principal, true);
		}

		public async Task<DateTime> TrySetInstallationTimeAsync(DateTime installationTime, IBlueControlPrincipal principal, bool withTransaction)
		{
			Systemdaten systemdaten = GetSystemdatenEntity();
			// An already stored, valid installation time wins, and the argument is ignored.
			if (TryGetInstallationTime(systemdaten.InstallationTimeProtected, out DateTime? result))
			{
				return result.Value;
			}

			// While setup has not reached Service_Erreichbar, or while the database key store is
			// not initialized, the given time is returned but not stored, so a later call can
			// still store it.
			if (await ApiEnvironment.ResolveService<ISystemeinstellungenManager>().GetSetupStatusAsync() < SetupStatus.Service_Erreichbar)
			{
				return installationTime;
			}

			if (!ApiEnvironment.GetAnlage().DbKeyStoreInitialized)
			{
				return installationTime;
			}

			DateTime utcDateTime = installationTime.AssumeUtcKind();
			// The round-trip "O" format is what TryGetInstallationTime parses back with
			// ParseExact.
			systemdaten.InstallationTimeProtected = utcDateTime.ToString("O", CultureInfo.InvariantCulture);
			await UpdateAsync(1, systemdaten, false, principal, withTransaction);
			return utcDateTime;
		}

		/// <summary>
		/// Reads the DTO's InstallationTime string with the same parsing and seed-date rule as the
		/// private overload.
		/// </summary>
		public static bool TryGetInstallationTime(SystemdatenDTO systemdaten, [NotNullWhen(true)] out DateTime? installationTime)
		{
			if (TryGetInstallationTime(systemdaten.InstallationTime, out installationTime))
			{
				return true;
			}

			installationTime = null;
			return false;
		}

		static bool TryGetInstallationTime(string? installationTimeString, [NotNullWhen(true)] out DateTime? installationTime)
		{
			// A non-empty string that is not in "O" format makes ParseExact throw rather than
			// return false.
			if (installationTimeString is { Length: > 0 })
			{
				installationTime = DateTimeOffset.ParseExact(installationTimeString, "O", CultureInfo.InvariantCulture).UtcDateTime;
				// A parsed time at or before ApiConst.DbSeedDateTime counts as not set: the method
				// returns false even though the out value holds that time.
				return installationTime.Value > ApiConst.DbSeedDateTime;
			}

			installationTime = null;
			return false;
		}

		/// <summary>
		/// Returns fixed values without reading the database.
		/// </summary>
		public SystemdatenDatenschutzDTO GetSystemdatenDatenschutz()
		{
			return new SystemdatenDatenschutzDTO
			{
				DatenschutzWert = 2,
				DatenschutzEinheit = 6,
				DatenschutzGueltigAb = null,
				PersonLoeschenWert = 3,
				PersonLoeschenEinheit = 5
			};
		}

		public async Task<int> IncrementFremdidentmedienIdCounterAsync(IBlueControlPrincipal principal, bool withTransaction)
		{
			Systemdaten systemdaten = GetSystemdatenEntity();
			int idCounter = systemdaten.FremdidentmedienIdCounter;
			// The limit is checked before incrementing: a counter of 100018 becomes 100019 and is
			// returned, and the next call throws.
			if (idCounter >= 100019)
			{
				throw new MaxNumberOfFremdidentmedienReached();
			}

			systemdaten.FremdidentmedienIdCounter++;
			await UpdateAsync(systemdaten.Id, systemdaten, false, principal, withTransaction);
			// The returned value is the counter after the increment.
			return systemdaten.FremdidentmedienIdCounter;
		}

		/// <summary>
		/// No-op, so the system-data row cannot be added through this manager.
		/// </summary>
		public override Task AddAsync(Systemdaten entity, IBlueControlPrincipal principal, bool withTransaction = true)
		{
			//nothing to do
			return Task.CompletedTask;
		}

		/// <summary>
		/// Both update overloads route to the same static helper, so DTO-based and entity-based
		/// updates follow the same rule.
		/// </summary>
		protected override Task ChangeEntityBeforeUpdateAsync(Systemdaten entityToDB, SystemdatenDTO newEntityData, Systemdaten oldEntityDB, bool specialFlag, IBlueControlPrincipal principal)
		{
			ChangeEntityBeforeUpdate(entityToDB, oldEntityDB, specialFlag);
			return Task.CompletedTask;
		}

		protected override Task ChangeEntityBeforeUpdateAsync(Systemdaten entityToDB, Systemdaten newEntityData, Systemdaten oldEntityDB, bool specialFlag, IBlueControlPrincipal principal)
		{
			ChangeEntityBeforeUpdate(entityToDB, oldEntityDB, specialFlag);
			return Task.CompletedTask;
		}

		/// <summary>
		/// With specialFlag set, the counter is taken from the stored row, so a general update
		/// cannot overwrite a value changed by IncrementFremdidentmedienIdCounterAsync.
		/// </summary>
		static void ChangeEntityBeforeUpdate(Systemdaten entityToDb, Systemdaten oldEntityDb, bool specialFlag)
		{
			if (specialFlag)
			{
				entityToDb.FremdidentmedienIdCounter = oldEntityDb.FremdidentmedienIdCounter;
			}
		}

		public override Task DeleteAsync(Systemdaten entity, IBlueControlPrincipal principal, GlobalEnums.AktionsTyp aktionstyp = GlobalEnums.AktionsTyp.Geloescht, bool withTransaction = true)
		{
			// Returning a completed task leaves the row in place.
			return Task.CompletedTask; //Systemdaten dürfen nie gelöscht werden. 
		}

		/// <summary>
		/// Builds a documentation link with the installation number, upper-case base-license name,
		/// display version and an expiry 30 days from now in Unix milliseconds, and passes the
		/// BeDocumentationToken key to BuildAuthenticatedUri.
		/// </summary>
		public async Task<string> GetBeDocumentationUriAsync()
		{
			var appSettings = ApiEnvironment.Settings;
			var anlage = ApiEnvironment.GetAnlage();
			var lizenzenManager = ApiEnvironment.ResolveService<ILizenzenManager>();
			var timeProvider = ApiEnvironment.ResolveService<TimeProvider>();
			var validUntil = timeProvider.GetUtcNow().Add(TimeSpan.FromDays(30));
			LizenzDTO.Basislizenzen blmodul;
			try
			{
				var basislizenz = await lizenzenManager.GetBasislizenzAsync();
				blmodul = basislizenz;
			} catch (ObjectIsNull)
			{
				blmodul = LizenzDTO.Basislizenzen.Unknown;
			}


			return StringHelper.BuildAuthenticatedUri(appSettings.BeDocumentationUri.AbsoluteUri, [
				new KeyValuePair<string, string>("objectNumber", anlage.Anlagennummer),
				new KeyValuePair<string, string>("version", blmodul.ToStringBasislizenzen().ToUpperInvariant()),
				new KeyValuePair<string, string>("versionNumber", SoftwareVersions.DisplayVersion.ToString()!),
				new KeyValuePair<string, string>("validUntil", validUntil.ToUnixTimeMilliseconds().ToString())
			], [], KeyRing.Key.BeDocumentationToken);
		}

		/// <summary>
		/// The version fields come from SoftwareVersions at runtime instead of from the database;
		/// the commit is set only when the version carries a metadata identifier, otherwise the
		/// existing value is kept.
		/// </summary>
		protected override SystemdatenDTO HydrateDto(SystemdatenDTO dto)
		{
			dto.VersionSoftware = SoftwareVersions.DisplayVersion.ToString();
			if (SoftwareVersions.Version.MetadataIdentifiers.TryGetFirst(out var metadataIdentifier))
			{
				dto.VersionSoftwareCommit = metadataIdentifier;
			}

			dto.TimestampSoftware = SoftwareVersions.TimestampSoftware;
			return dto;
		}

		internal static ProductInfoHeaderValue GetProductInfoHeaderValue()
		{
			// Pairs the fixed product name with the running display version, in the form used for
			// HTTP User-Agent headers.
			return new ProductInfoHeaderValue("blueControl",SoftwareVersions.DisplayVersion.ToString());
		}
	}
}

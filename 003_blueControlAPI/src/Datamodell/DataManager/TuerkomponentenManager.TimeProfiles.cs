/*
 * Restores defective readers, reports the latest battery state, advances the last-contact time and
 * assembles the data sent to door components: time profile lists, holiday-calendar periods, DST
 * intervals, UTC offset, bookup-reader calendars and permission arrays. The list builders place
 * each entry at the index equal to its number, padding gaps with empty profiles or default
 * actuators. GetDstIntervals and GetDayChangingsAndSetLetzteFeiertagZeit also write LetzteSwZeit
 * and LetzteFeiertagZeit onto the passed entity without saving, so the caller must persist the
 * entity afterwards.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Sockets;
using System.Threading.Tasks;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DbModell.DfgKalender;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Converter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Worker;
using blueControlAPI.WhComm.Door;
using blueControlAPI.WhComm.Common;
using blueControlAPI.WhComm.Tap;
using Google.Protobuf.Collections;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

public partial class TuerkomponentenManager :
	BaseDataManager<Tuerkomponente, TuerkomponenteDTO>,
	ITuerkomponentenManager
{
	/// <summary>
	/// Only a defective Onlineleser or Aufbuchleser can be restored. Permissions for the given
	/// actor numbers are deleted first, so if the deletion throws, the component stays flagged as
	/// defective. An Aufbuchleser also has its initial synchronisation status reset to None.
	/// </summary>
	public async Task RestoreAsync(long id, List<uint> removePermissionsForAktorNummern, IBlueControlPrincipal principal)
	{
		var tuerkomponente = await GetByIdAsync(id) ?? throw new ObjectNotFound();

		// A null Defekt counts as not defective, so such a component is rejected here.
		if (!(tuerkomponente.Defekt ?? false))
		{
			throw new TuerkomponenteIsNotDefect();
		}

		if (tuerkomponente.Bauform is not (TuerkomponenteDTO.Bauformen.Onlineleser or TuerkomponenteDTO.Bauformen.Aufbuchleser))
		{
			throw new TuerkomponenteWrongBauform();
		}

		await DeletePermissionByAktorNummerAsync(removePermissionsForAktorNummern, id);

		tuerkomponente.Defekt = false;
		if (tuerkomponente.Bauform == TuerkomponenteDTO.Bauformen.Aufbuchleser)
		{
			tuerkomponente.InitialsynchronisierungStatus = TuerkomponenteDTO.InitialsynchronisierungsStatus.None;
		}

		await UpdateAsync(id, tuerkomponente, false, principal);
	}

	/// <summary>
	/// Ermittelt die aktuellsten Batteriedaten aus der TuerkomponentenBatterieHistorie.
	/// Liefert die Daten des neuesten Eintrags; fällt auf die Felder der Tuerkomponente zurück.
	/// </summary>
	/// <returns>Zeitpunkt, Restkapazität%, InnenwiderstandKritisch, LebensdauerUeberschritten, KapazitaetVerbraucht</returns>
	public (DateTime? Zeitpunkt, int? Restkapazitaet, bool InnenwiderstandKritisch, bool LebensdauerUeberschritten, bool KapazitaetVerbraucht) GetLatestBatteryData(long tuerkomponenteId)
	{
		// With no history rows, the time is null and all three flags are false. Only the capacity
		// falls back to the stored entity value.
		var latest = DbContext.TuerkomponentenBatterieHistorie
			.Where(e => e.TuerkomponenteId == tuerkomponenteId)
			.OrderByDescending(e => e.EventErzeugt)
			.FirstOrDefault();

		if (latest != null)
		{
			return (latest.EventErzeugt, latest.Restkapazitaet, latest.InnenwiderstandKritisch, latest.LebensdauerUeberschritten, latest.KapazitaetVerbraucht);
		}

		// If the component itself does not exist either, the capacity is null rather than an
		// exception.
		var tuerkomponente = GetById(tuerkomponenteId);
		return (null, tuerkomponente?.BatterieRestkapazitaet, false, false, false);
	}

	/// <summary>
	/// Ermittelt die aktuellsten Batteriedaten aus der TuerkomponentenBatterieHistorie.
	/// Liefert die Daten des neuesten Eintrags; fällt auf die Felder der Tuerkomponente zurück.
	/// </summary>
	/// <returns>Zeitpunkt, Restkapazität%, InnenwiderstandKritisch, LebensdauerUeberschritten, KapazitaetVerbraucht</returns>
	public async Task<(DateTime? Zeitpunkt, int? Restkapazitaet, bool InnenwiderstandKritisch, bool LebensdauerUeberschritten, bool KapazitaetVerbraucht)> GetLatestBatteryDataAsync(long tuerkomponenteId, int? batterieRestkapazitaetFallback)
	{
		// Unlike the synchronous variant, this one does no second lookup of the component: the
		// caller passes the fallback capacity.
		var latest = await DbContext.TuerkomponentenBatterieHistorie
			.Where(e => e.TuerkomponenteId == tuerkomponenteId)
			.OrderByDescending(e => e.EventErzeugt)
			.FirstOrDefaultAsync();

		if (latest != null)
		{
			return (latest.EventErzeugt, latest.Restkapazitaet, latest.InnenwiderstandKritisch, latest.LebensdauerUeberschritten, latest.KapazitaetVerbraucht);
		}

		return (null, batterieRestkapazitaetFallback, false, false, false);
	}

	public async Task TryUpdateLetzterKontaktByIdAsync(long tuerkomponenteId, DateTime letzterKontakt)
	{
		// The timestamp only ever moves forward. An equal or older value, or an unknown id,
		// changes nothing, so reports that arrive out of order cannot rewind it.
		if (await GetByIdAsync(tuerkomponenteId) is { } tuerkomponente &&
			(!tuerkomponente.LetzterKontakt.HasValue || tuerkomponente.LetzterKontakt < letzterKontakt))
		{
			tuerkomponente.LetzterKontakt = letzterKontakt;
			await DbContext.SaveChangesAsync();
		}
	}

	public async Task<bool> ExistsAnyFreieSchrankwahlTuerkomponenteAsync()
	{
		return await DbContext.Tuerkomponenten.AnyAsync(tk => tk.MitFreierSchrankwahl);
	}

	public async Task<bool> ExistZkzTuerkomponenteForTuerAsync(long tuerId)
	{
		// Here a null Defekt does not match, because the comparison requires false. Restore, by
		// contrast, treats null as not defective.
		return await DbContext.Tuerkomponenten.AnyAsync(tk => tk.Defekt == false && tk.TuerId == tuerId && tk.ZkzId != null);
	}

	public List<TimeProfile> GetTimeProfiles(Tuerkomponente? entity)
	{
		var globalTimeProfiles = _commTuerkomponentenWorker.GetGlobalTimeProfiles();

		// Applies only when the component is not attached to a ZKZ module (ZkzId and
		// ZkzModulAdresse both set) and has a Zeitprofildauerfreigabe. Padding to 63 puts the
		// release profile at index 63. For example, 10 global profiles get 53 empty ones, then the
		// release profile lands at index 63.
		if (entity is not { ZkzId: not null, ZkzModulAdresse: not null } &&
			entity?.ZeitprofildauerfreigabeId is { } zeitprofildauerfreigabeId)
		{
			globalTimeProfiles.EnsureCapacity(64);
			while (globalTimeProfiles.Count < 63)
			{
				globalTimeProfiles.Add(TimeProfilConverter.CreateEmptyZeitprofil());
			}

			var liste = ApiEnvironment.ResolveService<IZeitprofilTageslistenManager>().GetByZpHeaderId(zeitprofildauerfreigabeId);
			var timeProfil = TimeProfilConverter.ConvertZeitprofilTageslisteToStruct(liste);
			globalTimeProfiles.Add(timeProfil);
		}

		// A null entity, or one that is not an online component with active access, gets only the
		// global profiles.
		if (entity is not { OnlineKomponente: true, ZutrittAktiv: true })
		{
			return globalTimeProfiles;
		}

		var manager = ApiEnvironment.ResolveService<ITuerkomponentenZeitprofileManager>();
		var dict = manager.GetByTuerkomponenteIdWithTageslisten(entity.Id);

		if (dict.Count < 1)
		{
			return globalTimeProfiles;
		}

		// ensure that the list has correct size, max possible number, add empty ones if needed
		globalTimeProfiles.EnsureCapacity(dict.Keys.Last() + 1);

		foreach (var (nr, profilHeader) in dict)
		{
			// Fills gaps so that profile nr ends up at index nr. For example, with 5 entries and
			// nr 8, empties go to 5, 6 and 7, and the profile goes to 8.
			while (globalTimeProfiles.Count < nr)
			{
				globalTimeProfiles.Add(TimeProfilConverter.CreateEmptyZeitprofil());
			}

			if (profilHeader.ZPTageslisten != null)
			{
				var timeProfil = TimeProfilConverter.ConvertZeitprofilTageslisteToStruct(profilHeader.ZPTageslisten);
				globalTimeProfiles.Add(timeProfil);
				continue;
			}

			// A header without day lists still occupies its slot, as an empty profile.
			globalTimeProfiles.Add(TimeProfilConverter.CreateEmptyZeitprofil());
		}

		return globalTimeProfiles;
	}

	public async Task<List<DfgKalenderEintrag>> GetRelevantDfgCalendarEntriesAsync(long tuerkomponentenId)
	{
		var tuerkomponente = await GetByIdAsync(tuerkomponentenId)
			?? throw new InvalidOperationException($"Tuerkomponente with id {tuerkomponentenId} not found");

		if (!tuerkomponente.DfgKalenderId.HasValue)
		{
			return [];
		}

		await DbContext.EnsureReferenceLoadedAsync(tuerkomponente, tk => tk.DfgKalender);

		var now = _timeProvider.GetUtcNow();
		// Each period's end date is extended to the last moment of that day. A period ending today
		// is therefore kept, while one that ended yesterday is dropped. The result is ordered by
		// start.
		return tuerkomponente.DfgKalender!.SperrZeitraeume
			.Where(s => s.Ende.ToDateTime(TimeOnly.MaxValue) >= now)
			.OrderBy(s => s.Beginn)
			.ToList();
	}

	public TimeProfile GetTimeProfileByNr(int zeitprofilNr) => _commTuerkomponentenWorker.GetTimeProfileByNr(zeitprofilNr);

	public TimeProfile GetTimeProfileById(long zeitprofilId) => _commTuerkomponentenWorker.GetTimeProfileById(zeitprofilId);

	public List<DstInterval> GetDstIntervals(Tuerkomponente entity)
	{
		var tzInfo = GetRelatedTimeZone(entity);

		var list = TimeZoneHelper.GetDstIntervalList(_timeProvider.GetUtcNow().Year, tzInfo);

		// LetzteSwZeit becomes the end of the last interval for the current UTC year, converted by
		// GetDateTimeFromSeconds2019. With no intervals it becomes DateTime.MaxValue.
		entity.LetzteSwZeit = list is { Count: >= 1 }
			? WhCommHelper.GetDateTimeFromSeconds2019((uint)list[^1].End)
			: DateTime.MaxValue;

		return list;
	}

	public short GetUtcMinOffset(Tuerkomponente? tuerkomponente)
	{
		if (tuerkomponente == null) return 0;
		var timeZoneInfo = GetRelatedTimeZone(tuerkomponente);
		var utcMinutes = timeZoneInfo.GetUtcOffsetInMinutes();
		return utcMinutes;
	}

	public async Task<List<TapCalendar>> GetTapUpdateCalendarAsync(long doorComponentId)
	{
		// Only bookup permissions numbered 1 to 20 are read. Number n feeds calendar n-1 (current
		// year) and calendar n+19 (next year).
		var q = ApiEnvironment.DbContext.Aufbuchberechtigung
			.Include(ab => ab.AufbuchberechtigungZeitList)
			.ThenInclude(abz => abz.Zeitprofil)
			.Where(ab => ab.Nummer >= 1 && ab.Nummer <= 20)
			.OrderBy(ab => ab.Nummer);

		var aufbuchberechtigungen = await q.ToDictionaryAsync(ab => ab.Nummer);

		// There are 20 calander for current year and 20 for next year
		var calendarList = new List<TapCalendar>(40);

		for (int i = 0; i < 40; i++)
		{
			var calendar = CreateEmptyTapCalendar();
			calendarList.Add(calendar);
		}

		var currentYear = _timeProvider.GetUtcNow().Year;
		var startOfCurrentYear = new DateOnly(currentYear, 1, 1);
		var endOfCurrentYear = new DateOnly(currentYear, 12, 31);
		var startOfNextYear = new DateOnly(currentYear + 1, 1, 1);
		var endOfNextYear = new DateOnly(currentYear + 1, 12, 31);

		for (var i = 0; i < 20; i++)
		{
			var calendarCurrentYear = calendarList[i];
			var calendarNextYear = calendarList[i + 20];

			calendarCurrentYear.Year = currentYear;
			calendarNextYear.Year = currentYear + 1;

			// Missing permission numbers leave their calendars valid but with every day at 0; only
			// the year is set.
			if (aufbuchberechtigungen.TryGetValue(i + 1, out var aufbuchberechtigung))
			{
				foreach (var aufbuchberechtigungZeit in aufbuchberechtigung.AufbuchberechtigungZeitList)
				{
					// Several time windows of one permission are applied in list order, so on
					// overlapping days the later window's profile number wins.
					await AufbuchkalenderToDaysAsync(doorComponentId, aufbuchberechtigungZeit, startOfCurrentYear,
						endOfCurrentYear, calendarCurrentYear.MonthList);

					await AufbuchkalenderToDaysAsync(doorComponentId, aufbuchberechtigungZeit, startOfNextYear, endOfNextYear,
						calendarNextYear.MonthList);
				}
			}
		}

		return calendarList;
	}

	/// <summary>
	/// Every month gets 31 day slots whatever its real length, all starting at 0, and the calendar
	/// is marked valid.
	/// </summary>
	private static TapCalendar CreateEmptyTapCalendar()
	{
		var emptyDays = new int[31];
		var calendar = new TapCalendar { Valid = true, MonthList = { Capacity = 12 } };

		for (var monthIndex = 0; monthIndex < 12; monthIndex++)
		{
			var month = new TapCalendar.Types.Month { DayList = { Capacity = 31 } };
			month.DayList.AddRange(emptyDays);
			calendar.MonthList.Add(month);
		}

		return calendar;
	}

	private async Task AufbuchkalenderToDaysAsync(long bookupReaderId, AufbuchberechtigungZeit aufbuchberechtigungZeit,
		DateOnly startOfYear, DateOnly endOfYear, RepeatedField<TapCalendar.Types.Month> listMonth)
	{
		// Time of day is dropped, and the validity window is clipped to the given year. A missing
		// GueltigBis means it runs to year end.
		var dateVon = DateOnly.FromDateTime(aufbuchberechtigungZeit.GueltigVon);
		if (dateVon < startOfYear)
		{
			dateVon = startOfYear;
		}

		DateOnly dateBis;
		if (aufbuchberechtigungZeit.GueltigBis.HasValue)
		{
			dateBis = DateOnly.FromDateTime(aufbuchberechtigungZeit.GueltigBis.Value);
			if (dateBis > endOfYear)
			{
				dateBis = endOfYear;
			}
		}
		else
		{
			dateBis = endOfYear;
		}

		// The window lies entirely outside this year, so no day is touched.
		if (dateBis < dateVon)
		{
			return;
		}

		var zeitprofileManager = ApiEnvironment.ResolveService<ITuerkomponentenZeitprofileManager>();
		var zeitprofilNr = (byte)await zeitprofileManager.GetZeitprofilNrForTuerkomponenteAsync(aufbuchberechtigungZeit.Zeitprofil.Id, bookupReaderId);

		// Each day in the clipped range gets the profile number this reader uses for the window's
		// Zeitprofil.
		for (var tag = dateVon; tag <= dateBis; tag = tag.AddDays(1))
		{
			listMonth[tag.Month - 1].DayList[tag.Day - 1] = zeitprofilNr;
		}
	}

	public List<DayChanging> GetDayChangingsAndSetLetzteFeiertagZeit(Tuerkomponente entity, int numberOfYears, int listSize)
	{
		var regionId = GetRelatedRegionId(entity);
		var timezone = GetRelatedTimeZone(entity);
		var list = _commTuerkomponentenWorker.GetDayChangingsSorted(regionId, timezone, numberOfYears, listSize);

		// LetzteFeiertagZeit is set only when the list is non-empty. Otherwise the entity keeps
		// its previous value.
		if (list is { Count: >= 1 })
		{
			DayChanging last = list![^1];
			entity.LetzteFeiertagZeit = last.EndTime.ToDateTimeUtc();
			if (entity.LetzteFeiertagZeit is { Hour: 0, Minute: 0, Second: 0 })
			{
				// 10_000_000 ticks is one second, so an end exactly at midnight is stored as
				// 00:00:01.
				entity.LetzteFeiertagZeit = entity.LetzteFeiertagZeit.Value.AddTicks(10_000_000L);
			}
		}

		return list;
	}

	public async Task<IReadOnlyList<PermissionActuator>> GetPermissionActuatorAsync(Tuerkomponente tuerkomponente, int actorNumber = 1)
	{
		var einzelschliessungenManager = ApiEnvironment.ResolveService<IBerechtigungenManager>();

		var listBerechtigungen = await einzelschliessungenManager.GetTuerkomponenteBerechtigungenAsync(tuerkomponente, actorNumber);

		return GetPermissionActuator(listBerechtigungen);
	}

	/// <summary>
	/// Builds an array indexed by WHSchliessmediumId, so its length is the highest id plus one.
	/// Unused slots hold default actuators. For example, ids 2 and 5 give a length of 6 with slots
	/// 2 and 5 filled. An empty input gives an empty array.
	/// </summary>
	private static IReadOnlyList<PermissionActuator> GetPermissionActuator(List<DbModell.Einzelschliessung> listBerechtigungen)
	{
		if (listBerechtigungen.Count <= 0)
		{
			return Array.Empty<PermissionActuator>();
		}

		var maxIndex = listBerechtigungen.Max(b => b.Schliessmedium.WHSchliessmediumId);
		var berechtigungen = new PermissionActuator[maxIndex + 1];
		for (var i = 0; i < berechtigungen.Length; i++)
		{
			berechtigungen[i] = new PermissionActuator();
		}

		foreach (var berechtigung in listBerechtigungen)
		{
			var idx = berechtigung.Schliessmedium.WHSchliessmediumId;
			// Ids below 1 are skipped, so slot 0 always stays default. If two permissions share an
			// id, the last one written wins.
			if (idx >= 1)
			{
				var item = berechtigungen[idx];
				item.PermissionByte = (int)ZylStructs.PermissionsActuator.GetBerechtigung(berechtigung);
			}
		}

		return berechtigungen;
	}
}

/*
 * Copies the single-lock rights of a source door component onto the actors of a target component
 * that have the same actor number. Rights the target already holds for the same actor and medium
 * are updated with their previous values kept. Missing rights are collected for adding. Both lists
 * are written through the permissions manager, booked-up media then take their new change number,
 * and the changed rights are released as transactions before the target is optionally programmed.
 * A helper maps actor numbers of a component to actor ids and has the permissions manager remove
 * their rights.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Interface.Worker.Berechtigungen;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

public partial class TuerkomponentenManager
{
	/// <summary>
	/// Überträgt die Einzelschließungen der Aktoren von tuerkomponenteQuelle auf die Aktoren gleicher
	/// Aktornummer von tuerkomponenteZiel. Bestehende Berechtigungen desselben Mediums werden aktualisiert,
	/// Aktornummern aus excludeAktoren werden nicht kopiert. Mit transparentSchreiben werden die
	/// Berechtigungen anschließend direkt in die Zielkomponente geschrieben.
	/// </summary>
	public async Task TuerkomponenteRechteKopierenAsync(Tuerkomponente tuerkomponenteQuelle, Tuerkomponente tuerkomponenteZiel,
		List<uint>? excludeAktoren = null, bool transparentSchreiben = true)
	{
		var principal = ApiEnvironment.GetUserPrincipal();
		var berechtigungenManager = ApiEnvironment.ResolveService<IBerechtigungenManager>();
		var identmedienManager = ApiEnvironment.ResolveService<ISchliessmedienManager>();

		// Maps actor number to actor id for the target. ToDictionaryAsync throws if two target
		// actors share a number.
		var zielAktorIds = await DbContext.Aktoren
			.Where(a => a.TuerkomponenteId == tuerkomponenteZiel.Id)
			.ToDictionaryAsync(a => a.Aktornummer, a => a.Id);
		// Actor and medium are included because the loop reads Aktornummer and Aufbuchung from
		// them.
		var quelleEinzelschliessungen = await DbContext.Einzelschliessungen
			.Include(es => es.Aktor)
			.Include(es => es.Schliessmedium)
			.Where(es => es.Aktor.TuerkomponenteId == tuerkomponenteQuelle.Id)
			.AsNoTracking()
			.ToListAsync();
		// Kept tracked, as the loop changes these rows in place.
		var zielEinzelschliessungen = await DbContext.Einzelschliessungen
			.Where(es => es.Aktor.TuerkomponenteId == tuerkomponenteZiel.Id)
			.ToListAsync();

		var zielEinzelschliessungenToAdd = new List<Einzelschliessung>();
		var zielEinzelschliessungenToUpdate = new List<Einzelschliessung>();
		// One change number per booked-up medium, drawn once and shared by all its copied rights.
		var naechsteAIds = new Dictionary<long, (Schliessmedium Medium, long AId)>();
		var timeNow = _timeProvider.GetUtcNow().DateTime;

		foreach (var einzelschliessung in quelleEinzelschliessungen)
		{
			// Excluded actor numbers and numbers the target does not have are skipped.
			if (excludeAktoren?.Contains((uint)einzelschliessung.Aktor.Aktornummer) == true
				|| !zielAktorIds.TryGetValue(einzelschliessung.Aktor.Aktornummer, out var zielAktorId))
				continue;

			// Media without Aufbuchung keep 0 as change number.
			long aenderungsnummer = 0;
			if (einzelschliessung.Schliessmedium.Aufbuchung)
			{
				// The next AId is drawn only on the first right of a medium. For example, a medium
				// with rights on three copied actors causes one GetNextSchliessmediumAId call, and
				// all three rights carry that number.
				if (!naechsteAIds.TryGetValue(einzelschliessung.SchliessmediumId, out var naechsteAId))
				{
					var medium = await identmedienManager.GetByIdAsync(einzelschliessung.SchliessmediumId) ?? throw new ObjectNotFound();
					naechsteAId = (medium, identmedienManager.GetNextSchliessmediumAId(medium));
					naechsteAIds[einzelschliessung.SchliessmediumId] = naechsteAId;
				}
				aenderungsnummer = naechsteAId.AId;
			}

			// A right is matched by target actor id and medium id.
			var foundedBerechtigung = zielEinzelschliessungen.FirstOrDefault(ber =>
				ber.AktorId == zielAktorId && ber.SchliessmediumId == einzelschliessung.SchliessmediumId);
			if (foundedBerechtigung != null)
			{
				// A right still in transport or with a lock or unlock under way cannot be overwritten.
				if (foundedBerechtigung.Status == BerechtigungsStatus.Transport ||
					foundedBerechtigung.Sperrstatus == BerechtigungsSperrStatus.SperrungUnterwegs ||
					foundedBerechtigung.Sperrstatus == BerechtigungsSperrStatus.EntsperrungUnterwegs)
					throw new TuerkomponenteHasOpenTransactions();

				// nur aktualisieren wenn es auch eine änderung im Recht gibt
				if (foundedBerechtigung.Berechtigungsart == einzelschliessung.Berechtigungsart &&
					foundedBerechtigung.ZeitprofilBerechtId == einzelschliessung.ZeitprofilBerechtId &&
					foundedBerechtigung.GueltigVon == einzelschliessung.GueltigVon &&
					foundedBerechtigung.GueltigBis == einzelschliessung.GueltigBis)
					continue;

				// Each old value goes into its Alt field before the new one is set, so the
				// previous state stays available.
				foundedBerechtigung.BerechtigungsartAlt = foundedBerechtigung.Berechtigungsart;
				foundedBerechtigung.Berechtigungsart = einzelschliessung.Berechtigungsart;
				foundedBerechtigung.ZeitprofilBerechtIdAlt = foundedBerechtigung.ZeitprofilBerechtId;
				// The loaded navigation is cleared so only the new ZeitprofilBerechtId stands.
				foundedBerechtigung.Zeitprofilberecht = null;
				foundedBerechtigung.ZeitprofilBerechtId = einzelschliessung.ZeitprofilBerechtId;
				foundedBerechtigung.GueltigVonAlt = foundedBerechtigung.GueltigVon;
				foundedBerechtigung.GueltigVon = einzelschliessung.GueltigVon;
				foundedBerechtigung.GueltigBisAlt = foundedBerechtigung.GueltigBis;
				foundedBerechtigung.GueltigBis = einzelschliessung.GueltigBis;
				// A pending or failed unlock is kept; any other lock state is reset to
				// NichtGesperrt.
				if (foundedBerechtigung.Sperrstatus is not (BerechtigungsSperrStatus.SollEntsperrtWerden or BerechtigungsSperrStatus.EntsperrungFehler))
					foundedBerechtigung.Sperrstatus = BerechtigungsSperrStatus.NichtGesperrt;
				foundedBerechtigung.StatusAlt = foundedBerechtigung.Status;
				foundedBerechtigung.Status = BerechtigungsStatus.Offen;
				foundedBerechtigung.BerechtigungChange = timeNow;
				if (einzelschliessung.Schliessmedium.Aufbuchung)
					foundedBerechtigung.Aenderungsnummer = aenderungsnummer;
				zielEinzelschliessungenToUpdate.Add(foundedBerechtigung);
			}
			else
			{
				// New rights of kind BerechtigungGhs start as Abgeschlossen; all other kinds start
				// as Offen.
				var neuesBerechtigungsObject = new Einzelschliessung
				{
					SchliessmediumId = einzelschliessung.SchliessmediumId,
					AktorId = zielAktorId,
					Berechtigungsart = einzelschliessung.Berechtigungsart,
					ZeitprofilBerechtId = einzelschliessung.ZeitprofilBerechtId,
					GueltigVon = einzelschliessung.GueltigVon,
					GueltigBis = einzelschliessung.GueltigBis,
					Sperrstatus = BerechtigungsSperrStatus.NichtGesperrt,
					Status = einzelschliessung.Berechtigungsart == BerechtigungsArtEinzelschliessung.BerechtigungGhs
						? BerechtigungsStatus.Abgeschlossen
						: BerechtigungsStatus.Offen,
					BerechtigungChange = timeNow,
					Aenderungsnummer = aenderungsnummer
				};
				zielEinzelschliessungenToAdd.Add(neuesBerechtigungsObject);
			}
		}

		// With nothing to add or update, no media are updated, nothing is released and the target
		// is not programmed.
		if (zielEinzelschliessungenToUpdate.Count == 0 && zielEinzelschliessungenToAdd.Count == 0)
			return;

		if (zielEinzelschliessungenToUpdate.Count > 0)
			await berechtigungenManager.UpdateRangeAsync(zielEinzelschliessungenToUpdate.ToList<Berechtigung>(), false, principal);
		if (zielEinzelschliessungenToAdd.Count > 0)
			await berechtigungenManager.AddRangeAsync(zielEinzelschliessungenToAdd.ToList<Berechtigung>(), principal);

		// The booked-up media take the change number used on their rights.
		foreach (var (medium, aId) in naechsteAIds.Values)
		{
			// Media are stamped only after their rights have been written.
			medium.AId = aId;
			await identmedienManager.UpdateAsync(medium.Id, medium, false, principal);
		}

		// DTOs cover updated rights first, then added ones, and are released in one call.
		var einzelschliessungDtos = Mapper.Map<List<EinzelschliessungDTO>>(zielEinzelschliessungenToUpdate.Concat(zielEinzelschliessungenToAdd));
		await ApiEnvironment.ResolveService<IBerechtigungTransaktionWorker>().VnBerechtigungenFreigebenAsync(einzelschliessungDtos, true);
		await ApiEnvironment.ResolveService<IAenderungenWorker>().SendTransactionStatusChangedAsync();

		// Programming runs last, after the rights are released.
		if (transparentSchreiben)
			await TuerkomponenteBerechtigungenProgrammieren(tuerkomponenteZiel);
	}

	/// <summary>
	/// Entfernt die Berechtigungen der Aktoren mit den angegebenen Aktornummern der Tuerkomponente.
	/// </summary>
	private async Task DeletePermissionByAktorNummerAsync(List<uint> aktorNummern, long tuerkomponenteId)
	{
		// An empty list returns at once, without a query.
		if (aktorNummern.Count == 0)
			return;

		// Numbers are widened to long to compare with Aktornummer inside the query.
		var nummern = aktorNummern.Select(n => (long)n).ToList();
		var aktorIds = await DbContext.Aktoren
			.Where(a => a.TuerkomponenteId == tuerkomponenteId && nummern.Contains(a.Aktornummer))
			.Select(a => a.Id)
			.ToListAsync();
		await ApiEnvironment.ResolveService<IBerechtigungenManager>().BerechtigungenEntfernenAsync(aktorIds);
	}
}

using AutoMapper;
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.DataManager {
	public partial class BerechtigungenManager : BaseDataManager<Berechtigung, BerechtigungDTO>, IBerechtigungenManager {

		public async Task<(List<AktorZuBerechtigungsgruppenbaustein>, List<AktorZuBerechtigungsgruppe>, List<Einzelschliessung>)> GetAktorenBerechtigungenAsync(ICollection<long> aktorIds) {
			// This loads the actors with door component and door into the change tracker first.
			// Entities fetched below that reference these actors can then reach them without extra
			// includes.
			await DbContext.Aktoren.Where(a => aktorIds.Contains(a.Id)).Include(a => a.Tuerkomponente).ThenInclude(tk => tk.Tuer).LoadAsync();

			var abausd = await (from berechtigung in AktorZuBerechtigungsgruppenbausteinQueryBase
								where aktorIds.Contains(berechtigung.AktorId)
								select berechtigung).Include(ber => ber.Berechtigungsgruppenbaustein).ToListAsync();

			var abd = await (from berechtigung in AktorZuBerechtigungsgruppeQueryBase
							 where aktorIds.Contains(berechtigung.AktorId)
							 select berechtigung).Include(ber => ber.Berechtigungsgruppe).Include(ber => ber.Berechtigungsgruppenbaustein).ToListAsync();

			var result = await (from berechtigung in EinzelschliessungQueryBase
								where aktorIds.Contains(berechtigung.AktorId)
								select berechtigung).Include(ber => ber.Schliessmedium).ThenInclude(im => im.Person).ToListAsync();

			return (abausd, abd, result);
		}

		/// <summary>
		/// Transactions are detached from each authorisation and marked as completed. Only Update
		/// is called here; the changes are saved by the caller. There is one query per
		/// authorisation.
		/// </summary>
		private async Task TransaktionenAuftrennenUndAbschliessen(IReadOnlyList<Einzelschliessung> berechtigungen) {
			foreach (var berecht in berechtigungen) {
				var transaktionen = await DbContext.Transaktionen.Where(e => e.BerechtigungId == berecht.Id).ToListAsync();
				foreach (var trans in transaktionen) {
					trans.BerechtigungId = null;
					trans.Transaktionsstatus = TransaktionsStatus.Abgeschlossen;
					DbContext.Transaktionen.Update(trans);
				}
			}
		}
		/// <summary>
		/// Gibt für jede Aktor-Id die Menge aller spezifischen Zeitprofil-IDs zurück, die Einzelschließungen in Berechtigungen zugeordnet sind.
		/// </summary>
		/// <remarks>Der Rückgabewert kann genutzt werden, um schnell festzustellen, welche spezifischen Zeitprofile einem Aktor über Einzelschließungen zugewiesen sind, ohne zusätzliche Abfragen an die Datenbank zu stellen.</remarks>
		/// <param name="aktorIds"> Eine Auflistung von Aktor-Ids, für die die spezifischen Zeitprofile ermittelt werden sollen. Die Methode gibt für jede enthaltene Id einen entsprechenden Eintrag im Ergebnis zurück, auch wenn dem Aktor keine Zeitprofile zugeordnet sind.</param>
		/// <returns>Ein Dictionary, in dem jede Aktor-Id als Schlüssel die Menge der Zeitprofil-IDs zuweist, die diesem Aktor über Einzelschließungen zugeordnet sind. Aktor-Ids ohne zugehörige Zeitprofile enthalten eine leere Menge.</returns>
		public Dictionary<long, HashSet<long>> GetSpezifischeZeitprofilReferenzenByAktor(IEnumerable<long> aktorIds) {

			// The specific profile ids are loaded once and then filtered in memory, because the
			// level-dependent reference is only resolved after the projection.
			HashSet<long> spezifischeZeitprofilIds = DbContext.ZeitprofilHeader
				.Where(it => it.Zeitprofiltyp == ZeitprofilHeaderDTO.Zeitprofiltypen.Spezifisch)
				.Select(it => it.Id).ToHashSet();

			// This covers authorisations that carry a specific profile directly, without going
			// through the medium. It becomes the base dictionary that the group-derived sets are
			// merged into.
			var resultOnlineSpecific = EinzelschliessungDbSet
															.Where(it => aktorIds.Contains(it.AktorId))
															.Where(it => it.Zeitprofilberecht != null)
															.Where(it => it.Zeitprofilberecht.Zeitprofiltyp == ZeitprofilHeaderDTO.Zeitprofiltypen.Spezifisch)
															.Select(it => new { it.AktorId, ZeitprofilId = it.Zeitprofilberecht.Id }).ToList()
															.GroupBy(it => it.AktorId).ToDictionary(group => group.Key, group => group.Select(it => it.ZeitprofilId).ToHashSet());
			// Group authorisations pick the medium's profile reference by their level, Zp1 to Zp3.
			// When the reference for that level is null the value becomes null and the row is
			// dropped after ToList. Only ids in spezifischeZeitprofilIds are kept, so a Zp2 row
			// pointing at a non-specific profile adds nothing.
			var result = EinzelschliessungDbSet.Where(it => (it.Berechtigungsart == BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp1 ||
															it.Berechtigungsart == BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp2 ||
															it.Berechtigungsart == BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp3)
												   && aktorIds.Contains(it.AktorId))
												   .Select(it => new { it.AktorId, ZeitprofilId = (it.Berechtigungsart == BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp3 && it.Schliessmedium.Zeitprofilreferenz3Id != null) ? (long)it.Schliessmedium.Zeitprofilreferenz3Id : (
																									 (it.Berechtigungsart == BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp2 && it.Schliessmedium.Zeitprofilreferenz2Id != null) ? (long)it.Schliessmedium.Zeitprofilreferenz2Id : (
																									  (it.Berechtigungsart == BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp1 && it.Schliessmedium.Zeitprofilreferenz1Id != null) ? (long)it.Schliessmedium.Zeitprofilreferenz1Id : (long?)null
																									)
																									)
												   }).ToList()
												   .Where(it => it != null && it.ZeitprofilId != null && spezifischeZeitprofilIds.Contains((long)it.ZeitprofilId))
												   .GroupBy(it => it.AktorId).ToDictionary(group => group.Key, group => group.Select(it => (long)it.ZeitprofilId).ToHashSet());
			// Merge per actor. An existing set is extended with UnionWith, so the same profile
			// from both sources counts once. An actor found only in the group result takes that
			// set over.
			foreach (var additionalTemporalIds in result) {
				if (resultOnlineSpecific.TryGetValue(additionalTemporalIds.Key, out var onlineTemporalIds)) {
					onlineTemporalIds.UnionWith(additionalTemporalIds.Value);
				} else {
					resultOnlineSpecific.Add(additionalTemporalIds.Key, additionalTemporalIds.Value);
				}
			}
			// Every requested id gets an entry, an empty set if nothing matched, so callers can
			// index without TryGetValue. Duplicate ids in aktorIds are handled by the ContainsKey
			// check.
			foreach (var aktorId in aktorIds) {
				if (!resultOnlineSpecific.ContainsKey(aktorId)) {
					resultOnlineSpecific.Add(aktorId, []);
				}
			}
			return resultOnlineSpecific;
		}


		/// <summary>
		/// Gibt eine Abfrage zurück, die alle noch gültigen Einzelschließungen für einen bestimmten Aktor enthält.
		/// </summary>
		/// <remarks>Ist der Parameter <paramref name="upToCutOff"/> gesetzt, werden ausschließlich Einzelschließungen berücksichtigt, die bis zu diesem Zeitpunkt noch nicht abgelaufen sind.</remarks>
		/// <param name="aktorId">Die eindeutige Kennung des Aktors, für den die Einzelschließungen abgefragt werden sollen. Muss ungleich null sein.</param>
		/// <param name="upToCutOff">Optionaler Zeitpunkt, bis zu dem Einzelschließungen noch als gültig angesehen werden. Ist der Wert null, werden keine zeitlichen Einschränkungen angewendet.</param>
		/// <returns>Ein Query-Objekt, das die Einzelschließungen für den angegebenen Aktor repräsentiert.</returns>
		public async Task<IQueryable<Einzelschliessung>> FilterEinzelschliessungenForDownBerechtigungKomplettAsync(long? aktorId, DateTime? upToCutOff = null, bool localOnly = false) {
			// The component-dependent selection of this model (offline component, booking
			// reader, cut-off on the change time) is built by LockForPerson.
			return await LockForPerson(aktorId, upToCutOff, localOnly);
		}

		protected override async Task CheckEntityBeforeUpdateAsync(BerechtigungDTO entity, Berechtigung entityDb, bool specialFlag, IBlueControlPrincipal principal) {
			// The DTO is mapped to the entity type, so both overloads run the same checks.
			await CheckEntityBeforeUpdateAsync(Mapper.Map<Berechtigung>(entity), entityDb, specialFlag, principal);
		}
		protected override Task CheckEntityBeforeUpdateAsync(Berechtigung entity, Berechtigung entityDb, bool specialFlag, IBlueControlPrincipal principal) {
			// Each authorisation subtype must carry a defined Berechtigungsart. The kind check
			// runs before the status check, so an entity that fails both reports only the kind
			// error.
			if ((entity is AktorZuBerechtigungsgruppenbaustein aktorZuBaustein && aktorZuBaustein.Berechtigungsart.IsDefined() == false) ||
				(entity is BerechtigungsgruppenbausteinZuBerechtigungsgruppe bausteinZuGruppe && bausteinZuGruppe.Berechtigungsart.IsDefined() == false) ||
				(entity is AktorZuBerechtigungsgruppe aktorZuGruppe && aktorZuGruppe.Berechtigungsart.IsDefined() == false) ||
				(entity is Gruppenschliessung gruppenschliessung && gruppenschliessung.Berechtigungsart.IsDefined() == false) ||
				(entity is Einzelschliessung einzelschliessung && einzelschliessung.Berechtigungsart.IsDefined() == false)) {
				throw new BerechtigungArtNotAllowed();
			} else if (entity.Status.IsDefined() == false) {
				throw new BerechtigungStatusNotAllowed();
			}


			// The version check runs only after kind and status are valid.
			CheckVersionValidity(entity);

			return Task.CompletedTask;
		}
	}
}

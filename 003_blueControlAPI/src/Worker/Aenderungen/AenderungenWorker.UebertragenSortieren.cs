using System.Globalization;

using Microsoft.Extensions.Localization;

using blueControlAPI.Datamodell;
using DTO = blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Resources.Localization;


namespace blueControlAPI.Worker.Aenderungen;

internal sealed partial class AenderungenWorker : AenderungenWorkerBase, IAenderungenWorker
{
	#region Funktionen


	/// <summary>
	/// Überträgt die Transaktionen, die sich aus den Änderungen ergeben an die Hardware und die Transaktionsliste und lädt die Transaktionen im Falle einer Änderung nach.
	/// </summary>
	/// <param name="listAenderungen">Die Liste mit den Änderungen, die übertragen werden sollen.</param>
	/// <param name="principal">Der ausführende Benutzer.</param>
	/// <returns>true: Wenn Transaktion erstellt und hochgeladen wurde
	///          false: Wenn keine Transaktion vorhanden ist
	///         TransaktionVerarbeitungResponse: weitere Informationen wie Anzahl der offenen / fehlerhaften Transaktionen
	/// </returns>
	public async Task<(bool Uebertragen, TransaktionVerarbeitungResponse Response)> AenderungenUebertragenAsync(List<Datamodell.DTO.AenderungDTO> listAenderungen, IBlueControlPrincipal? principal)
	{
		// A null or empty list returns early, before the hardware is queried. The caller then gets
		// false and an empty response without any open or failed counts.
		if (listAenderungen == null || listAenderungen.Count <= 0)
		{
			return (false, new TransaktionVerarbeitungResponse());
		}

		// The worker is created per call from the shared environment. Steps 1 to 6 below depend on
		// each other: the hardware must be queried before reloading, and sorting must happen after
		// reloading so that reloaded transactions are ordered with the new ones.
		TransaktionenWorker transaktionenWorker = new(_apiEnvironment);
		ITransaktionenManager transaktionenManager = _apiEnvironment.ResolveService<ITransaktionenManager>();

		// 1. Offene und fehlerhafte Transaktionen der Hardware holen und verarbeiten
		(TransaktionVerarbeitungResponse processingResponse, _) = await transaktionenWorker.FetchAndProcessTransactionsFromBxpAsync(false, false);

		// 2. Offene Transaktionen in Liste packen und Transaktionen erstellen
		List<Datamodell.DbModell.Transaktion> listTransaktionen = await transaktionenWorker.SammleUndErzeugeOffeneTransaktionenAsync(listAenderungen, true);

		// 3. Transaktionen nachladen, welche die Applikation noch nicht kennt
		//   Aufgrund von Änderungen im prog sind u. U. nicht alle Transaktionen bekannt.
		if (processingResponse.OffenTransaktionIds.Count > 0 ||
			processingResponse.FehlerTransaktionIds.Count > 0)
		{
			// Transactions that step 2 already built are excluded by Id, so one missing from the
			// hardware lists is loaded only once and none appears twice in the upload list. The
			// hash sets make each lookup constant time, even for long open or failed lists.
			HashSet<long> existingTransaktionIds = listTransaktionen.Select(tr => tr.Id).ToHashSet();
			// An Id reported both as open and as failed collapses to one entry here because the
			// result is a set. If nothing is missing, the set is empty and the manager is still
			// called with it.
			HashSet<long> idsToLoad = processingResponse.OffenTransaktionIds.Concat(processingResponse.FehlerTransaktionIds)
															.Where(id => !existingTransaktionIds.Contains(id))
															.ToHashSet();

			// Only the values of the returned dictionary are used. Ids the manager does not return
			// are dropped without notice, so the list can stay shorter than the hardware reported.
			var newTransaktionen = await transaktionenManager.GetByIdsAsync(idsToLoad);
			listTransaktionen.AddRange(newTransaktionen.Values);
		}

		// 4. Transaktionen sortieren
		listTransaktionen.Sort(
			CompareHelper.AndThen(
				CompareHelper.AndThen(CompareHelper.ByKey((Datamodell.DbModell.Transaktion t) => t.AktorId), CompareHelper.ByKey((Datamodell.DbModell.Transaktion t) => t.Erstellt)), CompareHelper.ByKey((Datamodell.DbModell.Transaktion t) => t.Id)));

		// 5. Automatische Transaktionen anhängen
		await transaktionenWorker.AddAutomatischeTransaktionen(listTransaktionen);

		// 6. Transaktionen an die Hardware übermitteln
		bool retVal = await transaktionenWorker.UebertrageTransaktionenAsync(listTransaktionen);

		// retVal only reflects the upload result. The response still carries the open and failed
		// Ids found in step 1, even when nothing was uploaded.
		return (retVal, processingResponse);
	} //public async Task<(bool, blueControlAPI.Interface.Worker.TransaktionVerarbeitungResponse)> AenderungenUebertragenAsync

	/// <summary>
	/// Holt die Transaktionen von der Hardware ab und verarbeitet diese.
	/// </summary>
	/// <param name="skipProgTransaktionen">Wenn true, werden Transaktionen ohne Transaktionsgruppe übersprungen (also die von BXPro).</param>
	/// <param name="skipUpdateTransaktionen">Wenn true, werden Transaktionen, deren .XML im Dateinamen die Zeichenkolle "update" besitzen, übersprungen.</param>
	/// <returns>Ein Aenderungsempfang-Objekt, welches die offenen und quittierten (oder eben fehlgeschlagenen) Änderungen enthält.</returns>
	public async Task<DTO.AenderungEmpfangenDTO> AenderungenEmpfangenAsync(bool skipProgTransaktionen = false, bool skipUpdateTransaktionen = false)
	{
		// Unlike the upload path, this call does not resolve the transaction manager. All loading
		// and acknowledging is left to the transaction worker.
		TransaktionenWorker transaktionenWorker = new(_apiEnvironment);

		// Transaktionen abholen
		var changesList = await transaktionenWorker.EmpfangeTransaktionenAsync(skipProgTransaktionen: skipProgTransaktionen, skipUpdateTransaktionen: skipUpdateTransaktionen);

		// Wenn Änderungen stattgefunden haben, zu den Gruppen signalisieren
		if (changesList.AnzahlAusgefuehrtTransaktionen != 0)
		{
			// Clients are notified only when at least one transaction was executed. Fetches that
			// only return pending or failed items stay silent.
			await SendTransactionStatusChangedAsync();
		}

		return changesList;
	} //public async Task<blueControlAPI.Datamodell.DTO.AenderungEmpfangenDTO> AenderungenEmpfangenAsync

	#endregion Funktionen



	#region Sortierer

	/// <summary>
	/// Null, empty and whitespace-only strings count as equal and sort after every real text, so
	/// blank values end up last in ascending order. Real texts are compared case-insensitively with
	/// the current culture, so the result can change with the request culture.
	/// </summary>
	private sealed class NullEqualsWhitespaceStringComparer : IComparer<string>
	{
		#region IComparer-Member

		/// <summary>
		/// Example: ("", "  ") gives 0, (null, "a") gives 1, ("a", null) gives -1, and ("A", "a")
		/// gives 0.
		/// </summary>
		public int Compare(string? s1, string? s2)
		{
			// Wenn beide null oder whitespace --> 0
			if (string.IsNullOrWhiteSpace(s1) &&
				 string.IsNullOrWhiteSpace(s2))
			{
				return 0;
			}

			// Wenn nur s1 null oder whitespace --> 1, null kommt nach und null ist "größer" als alles andere
			if (string.IsNullOrWhiteSpace(s1))
			{
				return 1;
			}

			// Wenn nur s2 null oder whitespace --> -1, null kommt nach und null ist "größer" als alles andere
			if (string.IsNullOrWhiteSpace(s2))
			{
				return -1;
			}

			// Vergleich ohne Berücksichtigung der Groß-/Kleinschreibung
			return string.Compare(s1, s2, ignoreCase: true, culture: CultureInfo.CurrentCulture);
		}

		#endregion
	}


	/// <summary>
	/// Sortiert die zurückgelieferte Liste der Admin-Änderungen.
	/// </summary>
	/// <param name="loc">Der Localizer, der gerade in der REST-Request aktuell verwendet wird</param>
	/// <param name="sortBy">Nach welchem Attribut es sortiert werden soll.</param>
	/// <param name="sortType">Sortierart als Enum.</param>
	/// <param name="itemsDtoList">Liste von zu sortierenden Items.</param>
	/// <returns>Eine sortierte Liste.</returns>
	public static IEnumerable<DTO.AenderungDTO> SortAenderungDto(IStringLocalizer<L10n> loc, string sortBy, SortType sortType, IEnumerable<DTO.AenderungDTO> itemsDtoList)
	{
		// Wenn für sortType kein definiertes Enum zutrifft.
		if (!Enum.IsDefined(sortType))
		{
			// An undefined sort type returns the input unchanged and unsorted, rather than
			// throwing.
			return itemsDtoList;
		}

		// Sortierung nach Typ
		if (string.Equals(sortBy, nameof(DTO.AenderungDTO.Typ), StringComparison.OrdinalIgnoreCase))
		{
			// Type is sorted by its localized text, not by the enum value, so the order follows
			// the localizer passed in. Every branch breaks ties by TransId in the same direction,
			// which keeps the order stable across pages.
			return itemsDtoList
				.OrderBy(item => GlobalEnums.AenderungsTypUebersetzen(item.Typ, loc), sortType)
				.ThenBy(o => o.TransId, sortType);
		}

		// Sortierung nach Benennung
		if (string.Equals(sortBy, nameof(DTO.AenderungDTO.Info1), StringComparison.OrdinalIgnoreCase))
		{
			return itemsDtoList
				.OrderBy(o => o.Info1, sortType)
				.ThenBy(o => o.TransId, sortType);
		}

		// Sortierung nach Info2
		if (string.Equals(sortBy, nameof(DTO.AenderungDTO.Info2), StringComparison.OrdinalIgnoreCase))
		{
			return itemsDtoList
				.OrderBy(o => o.Info2, sortType)
				.ThenBy(o => o.TransId, sortType);
		}


		// Sortierung nach TuerId
		if (string.Equals(sortBy, nameof(DTO.AenderungDTO.TuerId), StringComparison.OrdinalIgnoreCase))
		{
			return itemsDtoList
				.OrderBy(o => o.TuerId, sortType)
				.ThenBy(o => o.TransId, sortType);
		}


		// Sortierung nach Tuer
		if (string.Equals(sortBy, nameof(DTO.AenderungDTO.Tuer), StringComparison.OrdinalIgnoreCase))
		{
			return itemsDtoList
				.OrderBy(o => o.Tuer, sortType)
				.ThenBy(o => o.TransId, sortType);
		}


		// Sortierung nach Tuerkomponente
		if (string.Equals(sortBy, nameof(DTO.AenderungDTO.Tuerkomponente), StringComparison.OrdinalIgnoreCase))
		{
			return itemsDtoList
				.OrderBy(o => o.Tuerkomponente, sortType)
				.ThenBy(o => o.TransId, sortType);
		}

		// Sortierung nach den Einzeländerungen
		if (string.Equals(sortBy, nameof(DTO.AenderungDTO.Einzelaenderungen), StringComparison.OrdinalIgnoreCase))
		{
			return itemsDtoList
				.OrderBy(o => o.Einzelaenderungen, sortType)
				.ThenBy(o => o.TransId, sortType);
		}

		// Sortierung nach Status
		if (string.Equals(sortBy, nameof(DTO.AenderungDTO.Status), StringComparison.OrdinalIgnoreCase))
		{
			return itemsDtoList
				.OrderBy(o => o.Status, sortType)
				.ThenBy(o => o.TransId, sortType);
		}


		// Sortierung nach Benutzer
		if (string.Equals(sortBy, nameof(DTO.AenderungDTO.Benutzer), StringComparison.OrdinalIgnoreCase))
		{
			return itemsDtoList
				.OrderBy(o => o.Benutzer, sortType)
				.ThenBy(o => o.TransId, sortType);
		}

		// Sortierung nach Angelegt
		if (string.Equals(sortBy, nameof(DTO.AenderungDTO.Angelegt), StringComparison.OrdinalIgnoreCase))
		{
			return itemsDtoList
				.OrderBy(o => o.Angelegt, sortType)
				.ThenBy(o => o.TransId, sortType);
		}

		// Sortierung nach SchliessmediumTransport
		if (string.Equals(sortBy, nameof(DTO.AenderungDTO.SchliessmediumTransport), StringComparison.OrdinalIgnoreCase))
		{
			return itemsDtoList
				.OrderBy(o => o.SchliessmediumTransport, sortType)
				.ThenBy(o => o.TransId, sortType);
		}

		// Sortierung nach StatusUpdate
		if (string.Equals(sortBy, nameof(DTO.AenderungDTO.StatusUpdate), StringComparison.OrdinalIgnoreCase))
		{
			return itemsDtoList
				.OrderBy(o => o.StatusUpdate, sortType)
				.ThenBy(o => o.TransId, sortType);
		}

		// Sortierung nach RuecknahmeMoeglich
		if (string.Equals(sortBy, nameof(DTO.AenderungDTO.RuecknahmeMoeglich), StringComparison.OrdinalIgnoreCase))
		{
			return itemsDtoList
				.OrderBy(o => o.RuecknahmeMoeglich, sortType)
				.ThenBy(o => o.TransId, sortType);
		}

		// Sortierung nach AktorId
		if (string.Equals(sortBy, nameof(DTO.AenderungDTO.AktorId), StringComparison.OrdinalIgnoreCase))
		{
			return itemsDtoList
				.OrderBy(o => o.AktorId, sortType)
				.ThenBy(o => o.TransId, sortType);
		}

		// Sortierung nach lanbenex
		if (string.Equals(sortBy, "lanbenex", StringComparison.OrdinalIgnoreCase))
		{
			// The key "lanbenex" is a fixed string here, not a nameof, so renaming
			// TuerkomponenteLanbeNex does not change the accepted sort key.
			return itemsDtoList
				.OrderBy(o => o.TuerkomponenteLanbeNex, sortType)
				.ThenBy(o => o.TransId, sortType);
		}

		// Sortierung nach TuerkomponenteBauform
		if (string.Equals(sortBy, nameof(DTO.AenderungDTO.TuerkomponenteBauform), StringComparison.OrdinalIgnoreCase))
		{
			return itemsDtoList
				.OrderBy(o => o.TuerkomponenteBauform, sortType)
				.ThenBy(o => o.TransId, sortType);
		}

		// Sortierung nach Beendigungszeit
		if (string.Equals(sortBy, nameof(DTO.AenderungDTO.Zeitpunktabschluss), StringComparison.OrdinalIgnoreCase))
		{
			return itemsDtoList
				.OrderBy(o => o.Zeitpunktabschluss, sortType)
				.ThenBy(o => o.TransId, sortType);
		}

		// Sortierung nach SchliessmediumLanbeNex
		if (string.Equals(sortBy, nameof(DTO.AenderungDTO.SchliessmediumLanbeNex), StringComparison.OrdinalIgnoreCase))
		{
			return itemsDtoList
				.OrderBy(o => o.SchliessmediumLanbeNex, sortType)
				.ThenBy(o => o.TransId, sortType);
		}

		// Sortierung nach SchliessmediumBauform
		if (string.Equals(sortBy, nameof(DTO.AenderungDTO.SchliessmediumBauform), StringComparison.OrdinalIgnoreCase))
		{
			return itemsDtoList
				.OrderBy(o => o.SchliessmediumBauform, sortType)
				.ThenBy(o => o.TransId, sortType);
		}

		// Standardsortierung - TransId;
		return itemsDtoList.OrderBy(o => o.TransId, sortType);
	} //public static IEnumerable<DTO.AenderungDTO> SortAenderungDto

	#endregion Sortierer



	#region Hilfsfunktionen

	/// <summary>
	/// Aktualisiert oder erstellt einen neuen Eintrag in der DashboardSubDTO-Liste.
	/// Der Wert online gibt an zu welcher Zählung der Wert addiert werden soll. Stimmt online gibt es 1 hinzu, andersweitig 0
	/// Der Wert berechtAenderung addiert den Wert zur richtigen DTO; true => .Berechtigungen, false => .Komponentenparam
	/// </summary>
	/// <param name="aenderungTitle">Titel der Aenderung. Wird immer konvertiert</param>
	/// <param name="berechtAenderung">true => Berechtigung, false => Komponentenparameter</param>
	/// <param name="online">true => .Online++, false => .Offline++</param>
	/// <param name="retList">Die Liste der DashboardSubDTO's</param>
	private static void UpdateInsertDashboardSubList(string? aenderungTitle, bool berechtAenderung, bool online, List<DTO.DashboardSubDTO> retList)
	{
		// Konvertiert null in String.Empty
		string title = aenderungTitle ?? string.Empty;

		// Vorhandenes DTO finden, wenn nicht vorhanden auch gleich anlegen
		DTO.DashboardSubDTO? aenderungDTO = retList.Find(e => e.Title == title);
		// Entries are matched by exact, case-sensitive title. A null title and an empty title
		// therefore share one entry.
		if (aenderungDTO == null)
		{
			// A new entry is appended at the end, so the list keeps the order in which titles
			// first appear.
			aenderungDTO = new DTO.DashboardSubDTO { Title = title };
			retList.Add(aenderungDTO);
		}


		// DTO mit Werten füllen
		if (berechtAenderung)
		{
			// Every call raises exactly one of the four counters by one, so the sum of all
			// counters in the list equals the number of calls.
			if (online)
			{
				aenderungDTO.Berechtigungen.Online++;
			}
			else
			{
				aenderungDTO.Berechtigungen.Offline++;
			}
		}
		else
		{
			if (online)
			{
				aenderungDTO.Komponentenparam.Online++;
			}
			else
			{
				aenderungDTO.Komponentenparam.Offline++;
			}
		}
	} //private static void UpdateInsertDashboardSubList

	#endregion Hilfsfunktionen
} //internal sealed partial class AenderungenWorker : AenderungenWorkerBase, IAenderungenWorker

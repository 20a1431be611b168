// Other version, moved aside from TuerkomponentenManager.TimeProfiles.cs (left out of the build): TuerkomponenteRechteKopierenAsync for another Einzelschliessung model (TuerkomponenteId, AktorNummer, Durchgang, Falltuer flags, history entries); the current one is in TuerkomponentenManager.RechteKopieren.cs.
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
using static blueControlAPI.Datamodell.ZylStructs;

namespace blueControlAPI.Datamodell.DataManager;

public partial class TuerkomponentenManager :
	BaseDataManager<Tuerkomponente, TuerkomponenteDTO>,
	ITuerkomponentenManager
{
	public async Task TuerkomponenteRechteKopierenAsync(
		Tuerkomponente tuerkomponenteQuelle,
		Tuerkomponente tuerkomponenteZiel,
		List<uint>? excludeAktoren = null,
		bool transparentSchreiben = true)
	{
		// Source rows are only read, so they are loaded without change tracking; the target rows
		// loaded below stay tracked so that edits to them are saved.
		var einzelschliessungQuelle = await DbContext.Einzelschliessungen
			.Where(es => es.TuerkomponenteId == tuerkomponenteQuelle.Id)
			.AsNoTracking()
			.ToListAsync();

		// A source component without any Einzelschliessung leaves the target untouched.
		if (einzelschliessungQuelle.Count == 0)
		{
			return;
		}

		var einzelschliessungZiel = await DbContext.Einzelschliessungen
			.Where(es => es.TuerkomponenteId == tuerkomponenteZiel.Id)
			.ToListAsync();

		// The list is turned into a range of actor numbers: only media whose WHAktorNummer lies
		// between its smallest and largest entry are copied. For example, {3, 7} gives 3..7, and a
		// medium with number 9 is skipped. Without a list the range is 0..uint.MaxValue, so no
		// medium is filtered out.
		var minimumAktor = (excludeAktoren?.Count > 0) ? excludeAktoren.Min() : 0;
		var maximumAktor = (excludeAktoren?.Count > 0) ? excludeAktoren.Max() : uint.MaxValue;

		foreach (var berechtigung in einzelschliessungQuelle)
		{
			// A right whose medium no longer exists is skipped.
			var schliessmedium = await DbContext.Schliessmedien.FindAsync([berechtigung.SchliessmediumId], default);
			if (schliessmedium == null)
			{
				continue;
			}

			if (schliessmedium.WHAktorNummer < minimumAktor ||
				schliessmedium.WHAktorNummer > maximumAktor)
			{
				continue;
			}

			// The target row is matched by AktorNummer alone, so the first target row with that
			// number is overwritten whatever its medium.
			var berechtigungZiel = einzelschliessungZiel
				.FirstOrDefault(t => t.AktorNummer == berechtigung.AktorNummer);

			var neu = berechtigungZiel == null;

			if (neu)
			{
				berechtigungZiel = new Einzelschliessung
				{
					AktorNummer = berechtigung.AktorNummer,
					BlueControlGuid = Guid.NewGuid().ToString(),
					CreateTime = DateTime.Now,
					TuerkomponenteId = tuerkomponenteZiel.Id
				};

				DbContext.Einzelschliessungen.Add(berechtigungZiel);
			}

			// The non-short-circuit OR keeps a source Durchgang of true. A false one becomes true
			// only if transparentSchreiben is set and the target has
			// TransparenteSchreibfreigabeAktiv.
			berechtigungZiel!.Durchgang = berechtigung.Durchgang |
				(transparentSchreiben && tuerkomponenteZiel.TransparenteSchreibfreigabeAktiv);
			berechtigungZiel.Hotelgast = berechtigung.Hotelgast;
			berechtigungZiel.VonPsWHHotelgast = berechtigung.VonPsWHHotelgast;
			berechtigungZiel.FalltuerNormal = berechtigung.FalltuerNormal;
			berechtigungZiel.Falltuer72h = berechtigung.Falltuer72h;
			berechtigungZiel.ChangeCounter = berechtigung.ChangeCounter;
			berechtigungZiel.ChangeTime = DateTime.Now;
			berechtigungZiel.StatusVersorgung = StatusVersorgung.NichtVersorgt.ToString();
			berechtigungZiel.SchliessmediumId = berechtigung.SchliessmediumId;

			// New rows get a history entry built from their DTO. Existing rows go through
			// SaveAndCreateHistoryEntryAsync with the entity itself.
			if (neu)
			{
				await DbContext.CreateHistoryEntryAsync(OperationType.create, tuerkomponenteZiel.MandantId,
					berechtigungZiel.ToDto());
			}
			else
			{
				await DbContext.SaveAndCreateHistoryEntryAsync(OperationType.update, tuerkomponenteZiel.MandantId,
					berechtigungZiel);
			}
		}

		// Saves the rows added or changed in the loop.
		await DbContext.SaveChangesAsync();
	}
}

/*
 * Builds one WriteDoorParameter sync request for a ZKZ transaction, with one DoorParameter per
 * affected door component. MakeZkzSyncRequestsForTransaktionAsync picks the doors: the given
 * Tuerkomponente alone, or else every door of the ZKZ that has a module address, read without
 * change tracking. If no door qualifies, the transaction is finished at once without a request.
 * GetDoorParametersAsync maps each door's fields onto the message and, when a permanent-release
 * mode is active, resolves the time-profile number, using the ZKZ-specific number for specific
 * profiles.
 */
using blueControlAPI.ComTask.Converter;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Common;
using blueControlAPI.WhComm.Zkz;
using Zkz = blueControlAPI.Datamodell.DbModell.Zkz;
using Microsoft.EntityFrameworkCore;

// ReSharper disable once CheckNamespace
namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

public class ZkzWriteDoorParameterTransaktionHandler : BaseZkzComTaskSingleTransaktionHandler
{
	public override TransaktionsTyp TransaktionsTyp => TransaktionsTyp.DownZkzTuerkomponenteParameter;
	public override int TransaktionArt => 0;

	protected override async Task<ComTaskTransaktionHandlerResult> MakeZkzSyncRequestsForTransaktionAsync(IApiEnvironment apiEnvironment,
		Transaktion transaktion,
		Zkz zkz,
		IZkzManager manager,
		Tuerkomponente? tuerkomponente)
	{
		IEnumerable<Tuerkomponente> doorsEffectedByDoorParameterChange;

		if (tuerkomponente is not null)
		{
			// A supplied door without a module address is rejected with an exception, whereas
			// doors found by the query below are filtered on that field instead.
			if (tuerkomponente.ZkzModulAdresse is null)
			{
				throw new ArgumentException($"{nameof(Tuerkomponente.ZkzModulAdresse)} of Tuerkomponente {tuerkomponente.Id} cannot be null.", nameof(tuerkomponente));
			}

			doorsEffectedByDoorParameterChange = [ tuerkomponente ];
		}
		else
		{
			IQueryable<Tuerkomponente> query = apiEnvironment
				.ResolveService<ITuerkomponentenManager>()
				.GetTuerkomponentenForZkzQueryable(zkz.Id)
				.AsNoTracking();
			
			List<Tuerkomponente> doorsForZkz = await query
				.Where(tk => tk.ZkzModulAdresse != null)
				.ToListAsync();

			// With no addressable door there is nothing to write, so the transaction is marked
			// finished immediately and no sync request is returned.
			if (doorsForZkz.Count == 0)
			{
				return new ComTaskTransaktionHandlerResult
				{
					MarkTransactionAsFinishedImmediately = true
				};
			}
			
			doorsEffectedByDoorParameterChange = doorsForZkz;
		}
		
		// Count() only presizes the list; both sources here are in-memory collections.
		List<DoorParameter> doorParameters = new List<DoorParameter>(doorsEffectedByDoorParameterChange.Count());
		
		foreach (Tuerkomponente tk in doorsEffectedByDoorParameterChange)
		{
			// Doors are processed one at a time, since each call may resolve services and await a
			// time-profile lookup.
			DoorParameter doorParameter = await GetDoorParametersAsync(zkz.Id, tk, apiEnvironment);
			doorParameters.Add(doorParameter);
		}
		
		// The transaction id, cast to ulong, becomes the request id of the single request holding
		// all door parameters.
		SyncRequest syncRequest = new SyncRequest
		{
			RequestId = (ulong)transaktion.Id,
			
			WriteDoorParameter = new WriteDoorParameterCommand
			{
				DoorParamsList =
				{
					doorParameters
				}
			}
		};

		return new ComTaskTransaktionHandlerResult
		{
			SyncRequests =
			[
				new ComTaskSyncRequest(syncRequest)
			]
		};
	}

	/// <summary>
	/// Throws when the module address is missing, when a referenced permanent-release time profile
	/// does not exist, or when a specific profile has no number at this ZKZ.
	/// </summary>
	private static async Task<DoorParameter> GetDoorParametersAsync(long zkzId, Tuerkomponente tuerkomponente, IApiEnvironment apiEnvironment)
	{
		if (tuerkomponente.ZkzModulAdresse is null)
		{
			throw new ArgumentException($"{nameof(Tuerkomponente.ZkzModulAdresse)} of Tuerkomponente {tuerkomponente.Id} cannot be null.", nameof(tuerkomponente));
		}

		uint moduleAddress = (uint)tuerkomponente.ZkzModulAdresse.Value;
		
		// The actor flags need UseKeyUnlockTime plus enough actors: with one actor only actor 1 is
		// flagged, and with two or more both are.
		DoorParameter doorParameters = new DoorParameter
		{
			ModulNr = moduleAddress,
			
			Bitfunktion = new DoorParameter.Types.BitFunktion
			{
				PruefungGueltigkeitAufSm = !tuerkomponente.DisableGueltigBis,
				
				IdentmedienspezifischeFreigabezeitAktor1Aktiv = tuerkomponente is
				                                                {
					                                                AnzahlVerwendeteAktoren : >= 1,
					                                                UseKeyUnlockTime : true
				                                                },
				IdentmedienspezifischeFreigabezeitAktor2Aktiv = tuerkomponente is
				                                                {
					                                                AnzahlVerwendeteAktoren : >= 2,
					                                                UseKeyUnlockTime : true
				                                                }
			},

			TuerzeitSecs_ = tuerkomponente.Freigabezeit,
			TueroffenzeitSecs_ = tuerkomponente.TuerOffenzeit,
			BwhtimeSecs_ = tuerkomponente.Sperrwiederholzeit
		};

		// The second release time is set only for doors with more than one actor and a positive
		// Freigabezeit2; otherwise the field stays unset.
		if (tuerkomponente is
		    {
			    AnzahlVerwendeteAktoren : > 1, Freigabezeit2 : > 0
		    })
		{
			doorParameters.LogFunktion1RelaisZeitSecs = tuerkomponente.Freigabezeit2.Value;
		}

		doorParameters.OfficeMode = WhCommTuerkomponenteConverter.DauerfreigabeModusToWhCommOfficeMode(tuerkomponente.ArtDauerfreigabeCbNr);
		// Stays 0 unless a permanent-release mode is active and a time profile is assigned.
		doorParameters.ZeitprofilDauerstrom = 0;

		if (tuerkomponente.ArtDauerfreigabeCbNr is not null and not TuerkomponenteDTO.DauerfreigabeModi.Deaktiviert)
		{
			// The relative switch-off time is multiplied by 60 for the seconds field, e.g. 5
			// becomes 300.
			if (tuerkomponente is { ArtDauerfreigabeCbNr: TuerkomponenteDTO.DauerfreigabeModi.AutoAusRelativ, DfgRelativeAbschaltzeit: { } dfgRelativeAbschaltzeit })
			{
				doorParameters.DfgRelativeSwitchOffTimeSecs = dfgRelativeAbschaltzeit * 60;
			}

			if (tuerkomponente is { ArtDauerfreigabeCbNr: TuerkomponenteDTO.DauerfreigabeModi.Praesenzdauerfreigabe, DfgPraesenzNachlaufzeit: { } dfgPraesenzNachlaufzeit })
			{
				doorParameters.DfgTransponderNachlaufzeitSecs = dfgPraesenzNachlaufzeit;
			}
			
			// Without an assigned permanent-release time profile, the parameters are returned with
			// ZeitprofilDauerstrom still 0.
			if (tuerkomponente.ZeitprofildauerfreigabeId is not { } zeitprofildauerfreigabeId)
			{
				return doorParameters;
			}

			ZeitprofilHeader zeitprofil = await apiEnvironment
				                              .ResolveService<IZeitprofilHeaderManager>()
				                              .GetByIdAsync(zeitprofildauerfreigabeId)
			                              ?? throw new ZeitprofilNotFound($"{nameof(ZeitprofilHeader)} {zeitprofildauerfreigabeId}");
			
			int timeProfileNr = zeitprofil.Zeitprofilnummer;
			
			// A specific profile uses its per-ZKZ number in place of the global Zeitprofilnummer;
			// if this ZKZ has none, an exception is thrown.
			if (zeitprofil.Zeitprofiltyp == ZeitprofilHeaderDTO.Zeitprofiltypen.Spezifisch)
			{
				if (await apiEnvironment.ResolveService<ITuerkomponentenZeitprofileManager>().GetZeitprofilNrForZkzAsync(zeitprofil.Id, zkzId) is { } nr)
				{
					timeProfileNr = nr;
				}
				else
				{
					throw new ObjectIsInvalid($"{nameof(ZeitprofilHeader.Zeitprofilnummer)} could not be determined for specific time profile {zeitprofil.Id} at ZKZ {zkzId}");
				}
			}
			
			doorParameters.ZeitprofilDauerstrom = timeProfileNr;
		}

		return doorParameters;
	}
}

using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Converter;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Worker;
using blueControlAPI.WhComm.Common;
using blueControlAPI.WhComm.Zkz;
using Zkz = blueControlAPI.Datamodell.DbModell.Zkz;

// ReSharper disable once CheckNamespace
namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

/// <summary>
/// Sends time profiles to a ZKZ; Daten selects all profiles, the specific block, or one profile by
/// number.
/// </summary>
public class ZkzZeitprofilTransaktionHandler : BaseZkzComTaskSingleTransaktionHandler
{
	private const int MinTimeProfileIndex = 0;
	private const int MaxTimeProfileIndex = 259;
	/// <summary>
	/// Profile numbers start at 2 while controller indices start at 0, e.g. number 7 is written at
	/// index 5.
	/// </summary>
	private const int TimeProfileNrOffset = 2;

	public override TransaktionsTyp TransaktionsTyp => TransaktionsTyp.DownZeitprofil;
	public override int TransaktionArt => 0;

	protected override async Task<ComTaskTransaktionHandlerResult> MakeZkzSyncRequestsForTransaktionAsync(IApiEnvironment apiEnvironment,
		Transaktion transaktion,
		Zkz zkz,
		IZkzManager manager,
		Tuerkomponente? tuerkomponente)
	{
		int timeProfileIndex = MinTimeProfileIndex;

		List<TimeProfile> timeProfileList;

		// Empty Daten is treated like "permanent-release": the full list is written from index 0.
		if (string.IsNullOrWhiteSpace(transaktion.Daten) || transaktion.Daten == "permanent-release")
		{
			timeProfileList = await manager.GetTimeProfilesAsync(zkz);
		}
		else if (transaktion.Daten == "specific")
		{
			timeProfileList = await manager.GetTimeProfilesAsync(zkz);

			const int singleZkzMaximalNumberOfZeitprofile = 134;

			// Time profiles stored in <see cref="ZeitprofilHeader"/> do not include the time profiles 0 and 1
			// The time profiles 2 up to 126 are effectively blocked/not supported in the current firmware version (time profiles 127, 128, 129 are used internally)
			// Therefore specific time profiles begin at 130, which corresponds to 125
			const int specificTimeProfileStartingIndex = singleZkzMaximalNumberOfZeitprofile - 9;

			timeProfileIndex = specificTimeProfileStartingIndex;

			if (timeProfileList.Count > timeProfileIndex)
			{
				// Drops the shared profiles in front so the list starts at the specific block
				// written at index 125.
				timeProfileList.RemoveRange(0, specificTimeProfileStartingIndex);
			}
			else
			{
				timeProfileList = new List<TimeProfile>(singleZkzMaximalNumberOfZeitprofile);
			}

			TimeProfile emptyTimeProfile = TimeProfilConverter.CreateEmptyZeitprofil();
			// Pads with empty profiles up to 134 entries so stale slots on the controller are
			// overwritten too.
			while (timeProfileList.Count < singleZkzMaximalNumberOfZeitprofile)
			{
				timeProfileList.Add(emptyTimeProfile);
			}
		}
		else
		{
			int timeProfileNr = Convert.ToInt32(transaktion.Daten);
			timeProfileIndex = timeProfileNr - TimeProfileNrOffset;

			// Checked on the requested number; for specific profiles the index is taken again from
			// the ZKZ's own number and is not checked a second time.
			if (timeProfileIndex is < MinTimeProfileIndex or > MaxTimeProfileIndex)
			{
				throw new ArgumentOutOfRangeException(nameof(transaktion), transaktion.Daten, $"Time profile index in {nameof(transaktion)}.{nameof(transaktion.Daten)} must be between {MinTimeProfileIndex + 2} and {MaxTimeProfileIndex + 2}");
			}
			
			ICommTuerkomponentenWorker commTuerkomponentenWorker = apiEnvironment.ResolveService<ICommTuerkomponentenWorker>();
			
			timeProfileList =
			[
				commTuerkomponentenWorker.GetTimeProfileByNr(timeProfileNr)
			];

			ZeitprofilHeaderDTO zeitprofilHeader = apiEnvironment.ResolveService<IZeitprofilHeaderManager>()
			                                                     .GetByZeitprofilNrDto(timeProfileNr)
			                                       ?? throw new ZeitprofilNotFound($"Time profile with number {timeProfileNr} not found");
			
			// If we download a specific time profile to a ZKZ which uses module addressing, we need to determine the actual time profile nr used at the ZKZ
			if (zeitprofilHeader.Zeitprofiltyp == ZeitprofilHeaderDTO.Zeitprofiltypen.Spezifisch)
			{
				if (await apiEnvironment
					.ResolveService<ITuerkomponentenZeitprofileManager>()
					.GetZeitprofilNrForZkzAsync(zeitprofilHeader.Id, zkz.Id) is { } zkzTimeProfileNr)
				{
					timeProfileIndex = zkzTimeProfileNr - TimeProfileNrOffset;
				}
				else
				{
					// The ZKZ does not care about this time profile. This may happen since the ZKZ does not care about time profiles we do upload to all ZKZs
					return new ComTaskTransaktionHandlerResult
					{
						SyncRequests = [],
						MarkTransactionAsFinishedImmediately = true
					};
				}
			}
		}
		
		SyncRequest syncRequest = new SyncRequest
		{
			WriteTimeProfiles = new WriteTimeProfilesCommand(),
			RequestId = (ulong)transaktion.Id
		};
		
		syncRequest.WriteTimeProfiles.TimeProfileList.AddRange(timeProfileList);
		// Offset tells the controller at which index the list begins; the profiles are written one
		// after another from there.
		syncRequest.WriteTimeProfiles.Offset = timeProfileIndex;
		
		return new ComTaskTransaktionHandlerResult
		{
			SyncRequests =
			[
				new ComTaskSyncRequest(syncRequest)
			]
		};
	}
}

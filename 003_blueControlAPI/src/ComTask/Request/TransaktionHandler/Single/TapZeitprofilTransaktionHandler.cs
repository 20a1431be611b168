/*
 * Builds one Tap request that writes a list of time profiles to a door component, starting at a
 * slot offset. The transaction data picks the mode. Blank data writes the full list at offset 0,
 * "specific" writes the tail batch for online components with access enabled, and
 * "permanent-release" writes the component's permanent release profile to slot 63. Any other value
 * is read as a time profile number and converted to slot number minus 2. Profiles of the
 * Spezifisch type are moved to the slot assigned to this component, or they are skipped. The
 * offset is range-checked before the request is built.
 */
using blueControlAPI.Helper;
using blueControlAPI.Helper.Converter;
using blueControlAPI.Interface.General;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.WhComm.Common;
using blueControlAPI.WhComm.Tap;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single
{
    public class TapZeitprofilTransaktionHandler : BaseTuerkomponenteTapComTaskSingleTransaktionHandler
    {
        /// <summary>
        /// Slots 0 to 511 match time profile numbers 2 to 513, which is the range the exception
        /// message reports.
        /// </summary>
        private const int MinTimeProfileIndex = 0;
        private const int MaxTimeProfileIndex = 511;

        public override GlobalEnums.TransaktionsTyp TransaktionsTyp => GlobalEnums.TransaktionsTyp.DownZeitprofil;
        public override int TransaktionArt => 0;

        protected override async Task<ComTaskTransaktionHandlerResult> MakeTapSyncRequestsForTransaktionAsync(
            IApiEnvironment apiEnvironment, Transaktion transaktion, Tuerkomponente tuerkomponente, ITuerkomponentenManager manager)
        {
            List<TimeProfile> timeProfiles;
            int timeProfileIndex = 0;

            if (string.IsNullOrWhiteSpace(transaktion.Daten)) // write all
            {
                timeProfiles = manager.GetTimeProfiles(tuerkomponente);
            }
            else if (transaktion.Daten == "specific")
            {
                // If the component is null, offline or has access inactive, the full list is
                // written at offset 0, the same as in blank mode.
                timeProfiles = manager.GetTimeProfiles(tuerkomponente);

                // write everything at the end
                if (tuerkomponente != null && tuerkomponente.OnlineKomponente && tuerkomponente.ZutrittAktiv)
                {
                    // Example: 300 profiles lose their first 125 entries, leaving 175, which are
                    // padded to 386 and written from slot 125 through slot 510. A list of 125 or
                    // fewer becomes 386 empty profiles.
                    const int timeProfilesPerComTask = 125;
                    const int finalTimeProfileCount = 386;

                    timeProfileIndex = timeProfilesPerComTask;
                    if (timeProfiles.Count > timeProfileIndex)
                    {
                        timeProfiles.RemoveRange(0, timeProfilesPerComTask);
                    }
                    else
                    {
                        timeProfiles = new (finalTimeProfileCount);
                    }

                    // The same empty profile instance fills every padding slot. Lists longer than
                    // 386 are not trimmed.
                    TimeProfile emptyTimeProfile = TimeProfilConverter.CreateEmptyZeitprofil();

                    while (timeProfiles.Count < finalTimeProfileCount)
                    {
                        timeProfiles.Add(emptyTimeProfile);
                    }
                }
            }
            else if (transaktion.Daten == "permanent-release")
            {
                // write permanent release profile instead (dynamic time profile)
                timeProfileIndex = 63;
                IZeitprofilHeaderManager zeitprofilHeaderManager = apiEnvironment.ResolveService<IZeitprofilHeaderManager>();
                // When the component has no permanent release profile, a null DTO is passed to the
                // converter.
                ZeitprofilHeaderDTO zeitprofilDto = tuerkomponente.ZeitprofildauerfreigabeId is { } zpdID ?
                    await zeitprofilHeaderManager.GetByIdDtoInternalAsync(zpdID) : null;
                timeProfiles = new(1) { TimeProfilConverter.ValidateAndConvertZeitprofil(zeitprofilDto) };
            }
            else
            {
                // write specific time profile (with conversion from time profile number to index first)
                int specificZpNr = Convert.ToInt32(transaktion.Daten);
                timeProfileIndex = specificZpNr - 2;

                ZeitprofilHeaderDTO zeitprofilDto = apiEnvironment.ResolveService<IZeitprofilHeaderManager>().GetByZeitprofilNrDto(specificZpNr);
                timeProfiles = new(1) { TimeProfilConverter.ValidateAndConvertZeitprofil(zeitprofilDto) };

                // if this is a specific time profile, determine time profile index to write instead
                if (zeitprofilDto?.Zeitprofiltyp is ZeitprofilHeaderDTO.Zeitprofiltypen.Spezifisch)
                {
                    // A positive result is the number assigned to this component. For example, 5
                    // gives slot 3.
                    int spZpIndex = await apiEnvironment.ResolveService<ITuerkomponentenZeitprofileManager>().GetZeitprofilNrForTuerkomponenteAsync(zeitprofilDto.Id, tuerkomponente.Id);
                    if (spZpIndex > 0)
                    {
                        timeProfileIndex = spZpIndex - 2;
                    }
                    else if ((tuerkomponente.ZeitprofildauerfreigabeId == zeitprofilDto.Id))
                    {
                        // this is defined to be the permanent release profile
                        timeProfileIndex = 63;
                    }
                    else // specific time profile that is not assigned to any component, don't send
                    {
                        // A Spezifisch profile that is neither assigned to this component nor used
                        // as its permanent release profile produces no request, and the
                        // transaction is finished immediately.
                        return new()
                        {
                            SyncRequests = Array.Empty<ComTaskSyncRequest>(),
                            MarkTransactionAsFinishedImmediately = true
                        };
                    }
                }
            }

            // Example: data "1" gives slot -1 and data "514" gives slot 512, and both throw.
            if (timeProfileIndex < MinTimeProfileIndex || timeProfileIndex > MaxTimeProfileIndex)
            {
                throw new ArgumentOutOfRangeException(nameof(transaktion), transaktion.Daten, $"Time profile index in {nameof(transaktion)}.{nameof(transaktion.Daten)} must be between 2 and {MaxTimeProfileIndex + 2}");
            }

            // The collection initializer adds every profile in order, and the first one lands at
            // Offset.
            SyncRequest tapSyncRequestMessage = new()
            {
                WriteTimeProfiles = new WriteTimeProfilesCommand
                {
                    TimeProfileList = { timeProfiles },
                    Offset = timeProfileIndex
                },
                RequestId = (ulong)transaktion.Id
            };

            return new()
            {
                SyncRequests = [new ComTaskSyncRequest(tapSyncRequestMessage)]
            };
        }
    }
}

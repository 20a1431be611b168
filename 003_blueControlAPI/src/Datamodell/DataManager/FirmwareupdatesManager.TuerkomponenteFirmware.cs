/*
 * Finds the newest firmware update in a query and writes firmware version strings onto a door
 * component. Each update method formats the version, recomputes update availability for the
 * component and saves it through the component manager with the current user principal.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Json;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.WhComm;
using Google.Protobuf;
using Microsoft.EntityFrameworkCore;
using Serilog;
using Serilog.Events;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Datamodell.DataManager
{
    public partial class FirmwareupdatesManager
        : BaseDataManager<Firmwareupdate, FirmwareupdateDTO>, IFirmwareupdatesManager
    {
        /// <summary>
        /// Returns the Id and version of the highest major, then minor, then patch entry; 2.0.1
        /// outranks 1.9.9 because major is compared first.
        /// </summary>
        private async Task<(long FirmwareupdateId, VersionTriplet Version)?> GetLatestFirmwareIdAndVersionAsync(IQueryable<Firmwareupdate> firmwareupdates)
        {
            var latest = await firmwareupdates
                .OrderByDescending(fw => fw.FwVersionMajor)
                .ThenByDescending(fw => fw.FwVersionMinor)
                .ThenByDescending(fw => fw.FwVersionPatch)
                .Select(fw => new
                {
                    Id = fw.Id,
                    Version = new VersionTriplet(fw.FwVersionMajor, fw.FwVersionMinor, fw.FwVersionPatch)
                })
                .FirstOrDefaultAsync();

            // An empty query yields null instead of a tuple.
            if (latest == null)
                return null;

            return (latest.Id, latest.Version);
        }

        private async Task UpdateTuerkomponenteFirmwareAsync(Tuerkomponente tuerkomponente, Firmwareupdate firmwareupdate)
        {
            // A null component is skipped without saving anything.
            if (tuerkomponente == null)
                return;

            // Invariant culture keeps the separators fixed; major 1, minor 4, patch 12 becomes
            // "1.4.12". The version is set before the availability step, so that step gets the
            // updated component.
            tuerkomponente.Firmwareversion = string.Create(CultureInfo.InvariantCulture, $"{firmwareupdate.FwVersionMajor}.{firmwareupdate.FwVersionMinor}.{firmwareupdate.FwVersionPatch}");

            await UpdateTuerkomponenteFirmwareupdateAvailableAsync(tuerkomponente);

            // Persists the changed component.
            await _tuerkomponentenManager.UpdateAsync(tuerkomponente.Id, tuerkomponente, false, ApiEnvironment.GetUserPrincipal(), true);
        }

        /// <summary>
        /// Same steps as the method above, but writes FirmwareversionSteuereinheit instead of
        /// Firmwareversion.
        /// </summary>
        private async Task UpdateTuerkomponenteFirmwareverionSteueinheitAsync(Tuerkomponente tuerkomponente, Firmwareupdate firmwareupdate)
        {
            if (tuerkomponente == null)
                return;

            tuerkomponente.FirmwareversionSteuereinheit = string.Create(CultureInfo.InvariantCulture, $"{firmwareupdate.FwVersionMajor}.{firmwareupdate.FwVersionMinor}.{firmwareupdate.FwVersionPatch}");

            await UpdateTuerkomponenteFirmwareupdateAvailableAsync(tuerkomponente);

            await _tuerkomponentenManager.UpdateAsync(tuerkomponente.Id, tuerkomponente, false, ApiEnvironment.GetUserPrincipal(), true);
        }
    }
}

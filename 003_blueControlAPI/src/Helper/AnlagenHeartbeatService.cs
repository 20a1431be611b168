/*
 * Sends one informational Sentry heartbeat event describing this installation, but only while
 * error monitoring is active. SendAnlagenHeartbeatAsync first builds string tags from the system
 * summary in GetTagsAsync. It then collects three firmware-version count dictionaries and the
 * licensing info, and attaches the four of them as contexts on the event. Every query is awaited
 * one after another against the single DbContext of the environment.
 */
using blueControlAPI.Helper.ErrorMonitoring;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.EntityFrameworkCore;
using Sentry;
using System.Globalization;

namespace blueControlAPI.Helper
{
    public static class AnlagenHeartbeatService
    {
        /// <summary>
        /// Used as both message and fingerprint, so every heartbeat groups into the same Sentry
        /// issue; changing the text starts a new grouping.
        /// </summary>
        const string HeartBeatEventName = "System Heart Beat";

        public static async Task SendAnlagenHeartbeatAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken = default)
        {
            // Returning here skips every database query, so a disabled monitor costs nothing.
            if (ErrorMonitoringService.IsActive == false) return;

            var sentryEvent = new SentryEvent
            {
                Message = HeartBeatEventName,
                Fingerprint = [HeartBeatEventName],
                Level = SentryLevel.Info,
            };
            sentryEvent.SetTags(await GetTagsAsync(apiEnvironment, cancellationToken));
            // These awaits stay sequential because they share one EF Core DbContext, which does
            // not allow concurrent operations; running them in parallel with Task.WhenAll would
            // throw.
            var offlineTkFirmware = await GetFirmwareversionCountForOfflineTuerkomponentenAsync(apiEnvironment, cancellationToken);
            var onlineTkFirmware = await GetFirmwareversionCountForOnlineTuerkomponentenAsync(apiEnvironment, cancellationToken);
            var deviceFirmware = await GetFirmwareversionCountForDevicesAsync(apiEnvironment, cancellationToken);
            var licensingInfos = await GetLicensingInfosAsync(apiEnvironment, cancellationToken);
            // The contexts are added in the per-call scope callback, so they attach to this event
            // only and not to later events.
            SentrySdk.CaptureEvent(sentryEvent, scope =>
            {
                scope.Contexts.Add("Firmware Info Offline", offlineTkFirmware);
                scope.Contexts.Add("Firmware Info Online", onlineTkFirmware);
                scope.Contexts.Add("Firmware Info Devices", deviceFirmware);
                scope.Contexts.Add("Licence and additional modules", licensingInfos);
            });
        }


        /// <summary>
        /// Counts non-defective offline door components per firmware version; Defekt != true also
        /// keeps rows where Defekt is null.
        /// </summary>
        private static async Task<Dictionary<string, long>> GetFirmwareversionCountForOfflineTuerkomponentenAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
        {

            var result = await apiEnvironment.DbContext.Tuerkomponenten
                .Where(tk => tk.Defekt != true && tk.OnlineKomponente == false)
                .GroupBy(tk => tk.Firmwareversion ?? "",
                    (k, tks) => new { Firmwareversion = k, Count = tks.LongCount() })
                .ToDictionaryAsync(t => t.Firmwareversion, t => t.Count, cancellationToken);

            return result;
        }
        /// <summary>
        /// Counts non-defective online components grouped by form and firmware, folding the form
        /// into the key as a prefix.
        /// </summary>
        private static async Task<Dictionary<string, long>> GetFirmwareversionCountForOnlineTuerkomponentenAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
        {

            var result = await apiEnvironment.DbContext.Tuerkomponenten
                .Where(tk => tk.Defekt != true && tk.OnlineKomponente == true)
                .GroupBy(tk => new { tk.Bauform, Firmwareversion = tk.Firmwareversion ?? "" },
                    (k, tks) => new { Firmwareversion = (k.Bauform == Datamodell.DTO.TuerkomponenteDTO.Bauformen.Aufbuchleser ? "VNH_" : (k.Bauform == Datamodell.DTO.TuerkomponenteDTO.Bauformen.Onlineleser ? "OR_" : (int?)k.Bauform + "_")) + k.Firmwareversion, Count = tks.LongCount() })
                .ToDictionaryAsync(t => t.Firmwareversion, t => t.Count, cancellationToken);

            return result;
        }
        private static async Task<Dictionary<string, long>> GetFirmwareversionCountForDevicesAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
        {
            // Concatenates four grouped queries: programming-device Linux firmware ("BXP_"),
            // adapters ("PA_"), programming-device frontend firmware ("BXPFE_") and Zkz ("ZKZ_").
            // The parts are joined as major.minor.patch, e.g. 1, 4, 0 gives "BXP_1.4.0". Each
            // query runs only when the merged stream reaches it, and ToDictionaryAsync throws on a
            // repeated key.
            var counts = await apiEnvironment.DbContext.Programmiergeraete.GroupBy(d => new { Major = d.LinuxFwVersionMajor, Minor = d.LinuxFwVersionMinor, Patch = d.LinuxFwVersionPatch }, (k, tks) => new { Firmwareversion = "BXP_" + k.Major + "." + k.Minor + "." + k.Patch, Count = tks.LongCount() })
                .AsAsyncEnumerable()
                .Concat(apiEnvironment.DbContext.ProgrammierAdapter.GroupBy(d => new { Major = d.FwVersionMajor, Minor = d.FwVersionMinor, Patch = d.FwVersionPatch }, (k, tks) => new { Firmwareversion = "PA_" + k.Major + "." + k.Minor + "." + k.Patch, Count = tks.LongCount() })
                .AsAsyncEnumerable())
                .Concat(apiEnvironment.DbContext.Programmiergeraete.GroupBy(d => new { Major = d.FrontendFwVersionMajor, Minor = d.FrontendFwVersionMinor, Patch = d.FrontendFwVersionPatch }, (k, tks) => new { Firmwareversion = "BXPFE_" + k.Major + "." + k.Minor + "." + k.Patch, Count = tks.LongCount() })
                .AsAsyncEnumerable())
                .Concat(apiEnvironment.DbContext.Zkz.GroupBy(d => new { Major = d.FirmwareversionMajor, Minor = d.FirmwareversionMinor, Patch = d.FirmwareversionPatch }, (k, tks) => new { Firmwareversion = "ZKZ_" + k.Major + "." + k.Minor + "." + k.Patch, Count = tks.LongCount() })
                .AsAsyncEnumerable())
                .ToDictionaryAsync(t => t.Firmwareversion, t => t.Count, cancellationToken: cancellationToken);

            return counts;
        }

        /// <summary>
        /// Values are left as object because the module list is a list and the dates are strings
        /// that may be null.
        /// </summary>
        private static async Task<Dictionary<string, object>> GetLicensingInfosAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
        {
            var lizenzenManager = apiEnvironment.ResolveService<ILizenzenManager>();
            DateTime? installationTime = await lizenzenManager.TryGetOrSetInstallationTimeAsync();
            var smaValidUntil = await lizenzenManager.GetSmaValidUntilAsync();
            var avLizenzenManager = apiEnvironment.ResolveService<IAvLizenzenManager>();
            // Module numbers from regular licenses, excluding the base license, are followed by
            // every AV license module number, and all are turned into strings.
            List<string> modulnummern = await lizenzenManager.EntityQueryBase.Select(l => l.Modulnummer).Where(l => l != Datamodell.DTO.LizenzDTO.Modulnummern.Basislizenz).AsAsyncEnumerable()
                .Concat(avLizenzenManager.EntityQueryBase.Select(l => l.Modulnummer).AsAsyncEnumerable())
                .Select(m => m.ToString())
                .ToListAsync(cancellationToken);
            // Dates use the round-trip "O" format with invariant culture, and an absent date stays
            // null rather than becoming an empty string.
            var infos = new Dictionary<string, object?>{
                { "Installation Date", installationTime?.ToString("O", CultureInfo.InvariantCulture) },
                { "SMA Support Enddate", smaValidUntil.validUntil?.ToString("O", CultureInfo.InvariantCulture) },
                { "Additional Licenses", modulnummern }
            };
            // The null-forgiving operator only satisfies the non-nullable return type; entries can
            // still hold null values.
            return infos!;
        }

        /// <summary>
        /// All counts are formatted as strings because Sentry tags are string-valued.
        /// </summary>
        private static async Task<Dictionary<string, string>> GetTagsAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
        {
            var systemManager = apiEnvironment.ResolveService<ISystemdatenManager>();
            var dto = await systemManager.GetSystemAnlagenInfoAsync();
            string? licensekey = dto.Lizenzkey;
            // A null or whitespace key yields an empty "lizenz" tag instead of being split.
            var licensePlain = string.IsNullOrWhiteSpace(licensekey) ? string.Empty : $"{LicenceHelper.GetBasislizenz(LicenceHelper.SplitBasicKey(licensekey!))}";
            // Sums Quantity per identification-medium form, dropping entries without a form and
            // treating a null Quantity as 0; a null summary gives an empty dictionary.
            Dictionary<Datamodell.DTO.SchliessmediumDTO.Bauformen, long> identmedienByBauform =
                dto.SchliessmedienSummary?.Where(it => it.Bauform is not null).GroupBy(tks => tks.Bauform!.Value).ToDictionary(g => g.Key, g => g.Sum(it => it.Quantity ?? 0L)) ?? new();
            Dictionary<Datamodell.DTO.TuerkomponenteDTO.Bauformen, long> tuerkomponentenByBauform =
                dto.TuerkomponentenSummary?.Where(it => it.Bauform is not null).GroupBy(it => it.Bauform!.Value).ToDictionary(g => g.Key, g => g.Sum(it => it.Quantity ?? 0L)) ?? new();
            Dictionary<string, string> tags = new Dictionary<string, string>
            {
                {"DoorComponentCount", $"{dto.TuerkomponentenSummary?.Sum(tks => tks.Quantity) ?? 0}" },
                {"CylinderCount", $"{Daten(Datamodell.DTO.TuerkomponenteDTO.Bauformen.Zylinder)}"},
                {"DoubleKnobCylinderCount", $"{Daten(Datamodell.DTO.TuerkomponenteDTO.Bauformen.Doppelknaufzylinder)}"},
                {"PadlockCount", $"{Daten(Datamodell.DTO.TuerkomponenteDTO.Bauformen.Vorhaengeschloss)}"},
                {"FurnitureLockCount", $"{Daten(Datamodell.DTO.TuerkomponenteDTO.Bauformen.Moebelschloss)}"},
                {"FittingCount", $"{Daten(Datamodell.DTO.TuerkomponenteDTO.Bauformen.Beschlag)}"},
                {"OfflineReaderCount", $"{Daten(Datamodell.DTO.TuerkomponenteDTO.Bauformen.Offlineleser)}"},
                {"OnlineReaderCount", $"{Daten(Datamodell.DTO.TuerkomponenteDTO.Bauformen.Onlineleser)}"},
                {"VirtualNetworkHubCount", $"{Daten(Datamodell.DTO.TuerkomponenteDTO.Bauformen.Aufbuchleser)}"},
                {"RelaisBoxCount", "0"},
                {"ZkzCount", $"{Daten(Datamodell.DTO.TuerkomponenteDTO.Bauformen.Zkz)}"},
                {"TouchTerminalCount", $"{Daten(Datamodell.DTO.TuerkomponenteDTO.Bauformen.TouchTerminal)}"},
                {"IdentificationMediumCount", $"{dto.SchliessmedienSummary?.Sum(tks => tks.Quantity) ?? 0}" },
                {"GeneralAuthorizationCount", $"{dto.QuantityGeneral}" },
                {"KeyCount", $"{Data(Datamodell.DTO.SchliessmediumDTO.Bauformen.Nutzerschluessel)}" },
                {"KeycardCount", $"{Data(Datamodell.DTO.SchliessmediumDTO.Bauformen.Karte)}" },
                {"TagCount", $"{Data(Datamodell.DTO.SchliessmediumDTO.Bauformen.Anhaenger)}" },
                {"ActiveKeyCount", $"{Data(Datamodell.DTO.SchliessmediumDTO.Bauformen.AktiverSchluessel)}" },
                {"WristbandCount", $"{Data(Datamodell.DTO.SchliessmediumDTO.Bauformen.Armband)}" },
                {"anlage", dto.Anlagennummer},
                {"lizenz", licensePlain}
            };
            return tags;

            // Looks up identification-medium counts and returns 0 for a form that has no entry, so
            // missing forms still produce a "0" tag.
            long Data(Datamodell.DTO.SchliessmediumDTO.Bauformen bauform)
            {
                if (identmedienByBauform.TryGetValue(bauform, out var count) == false) return 0;
                return count;
            }
            // Does the same for door-component forms, reading from the dictionary built from
            // TuerkomponentenSummary.
            long Daten(Datamodell.DTO.TuerkomponenteDTO.Bauformen bauform)
            {
                if (tuerkomponentenByBauform.TryGetValue(bauform, out var count) == false) return 0;
                return count;
            }

        }
    }
}

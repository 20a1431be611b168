/*
 * Recomputes whether a firmware update is available for each kind of managed device, and builds
 * the LINQ predicates used to look up matching firmware updates. Hardware version filters are
 * turned into LinqKit predicates over compatibility rows, with the fields of one version combined
 * by AND and several versions combined by OR. FwUpdatesFor maps matching compatibility rows to
 * their firmware updates, and MinBcVersionPredicate keeps only updates whose minimum required
 * version fits the running software. Each batch method loads one device type, recomputes the flag
 * per entity and saves only the entities whose flag changed; ReorgFwUpdatesAsync runs all six
 * batches in a fixed order.
 */
using blueControl;
using blueControl.Interceptors;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using blueControlAPI.Datamodell.DTO;
using LinqKit;
using blueControlAPI.Datamodell.DbModell;
using static blueControlAPI.Datamodell.DTO.SchliessmediumDTO;

namespace blueControlAPI.Datamodell.DataManager
{
  public partial class FirmwareupdatesManager : BaseDataManager<Firmwareupdate, FirmwareupdateDTO>, IFirmwareupdatesManager
  {
    /// <summary>
    /// Returns every member of the enum belonging to the given category, cast to HardwareTyp by its
    /// underlying numeric value; for Offline, each HardwareOfflineTyp value comes back as the
    /// HardwareTyp with the same number. The switch runs on call, so an unsupported category throws
    /// CommonError at once, while the Select itself stays deferred.
    /// </summary>
    private static IEnumerable<GlobalEnums.HardwareTyp> GetHardwareTypen(GlobalEnums.HardwareTypKategorie hardwareTypKategorie)
    {
      return hardwareTypKategorie switch
      {
        GlobalEnums.HardwareTypKategorie.Offline =>
          Enum.GetValues<GlobalEnums.HardwareOfflineTyp>()
          .Select(v => (GlobalEnums.HardwareTyp)v)
        ,
        GlobalEnums.HardwareTypKategorie.Online =>
          Enum.GetValues<GlobalEnums.HardwareOnlineTyp>()
          .Select(v => (GlobalEnums.HardwareTyp)v)
        ,
        GlobalEnums.HardwareTypKategorie.Programmiergeraet =>
          Enum.GetValues<GlobalEnums.HardwareProgrammiergeraetTyp>()
          .Select(v => (GlobalEnums.HardwareTyp)v)
        ,
        GlobalEnums.HardwareTypKategorie.Identmedium =>
          Enum.GetValues<GlobalEnums.HardwareIdentmediumTyp>()
          .Select(v => (GlobalEnums.HardwareTyp)v)
        ,
        _ => throw new CommonError($"{nameof(GlobalEnums.HardwareTypKategorie)}.{hardwareTypKategorie} wird nicht unterstützt")
      };
    }

    /// <summary>
    /// Builds a deferred query without executing it: compatibility rows matching UpdatePredicateFor
    /// are projected to their Firmwareupdate. An update reached through several matching rows is
    /// returned once per row.
    /// </summary>
    private IQueryable<Firmwareupdate> FwUpdatesFor(VersionTriplet hardwareVersion, VersionTriplet firmwareVersion)
    {
      var query =
        DbContext.FirmwareupdateKompatibilitaeten
          .Where(UpdatePredicateFor(hardwareVersion, firmwareVersion))
          .Include(fwk => fwk.Firmwareupdate)
            .ThenInclude(fw => fw.FirmwareupdateKompatibilitaeten)
        .Select(d => d.Firmwareupdate);

      return query;
    }

    /// <summary>
    /// Version.Build is -1 when the running version has only two parts, so it is clamped to 0; for
    /// example 3.2 becomes the triplet (3, 2, 0). The predicate compares each update's stored
    /// MinBcVersion triplet to that triplet with LessThanOrEqual.
    /// </summary>
    private static Expression<Func<Firmwareupdate, bool>> MinBcVersionPredicate()
    {
      Version currentVersion = SoftwareVersions.ComparableVersion;

      return VersionTriplet.BuildPredicate<Firmwareupdate>
      (
        fw => fw.MinBcVersionMajor,
        fw => fw.MinBcVersionMinor,
        fw => fw.MinBcVersionPatch,
        ExpressionType.LessThanOrEqual,
        new(
          currentVersion.Major,
          currentVersion.Minor,
          Math.Max(currentVersion.Build, 0)
        )
      );
    }

    /// <summary>
    /// Drops entries whose three IDs are all null, since they would constrain nothing, then
    /// de-duplicates with Distinct. With no entries left the result is null; one entry yields its
    /// own AND predicate; several entries are OR-combined, e.g. {System 1, Type 2} and {Iteration
    /// 5} give (SystemId 1 AND TypId 2) OR (Iteration 5).
    /// </summary>
    private static ExpressionStarter<FirmwareupdateKompatibilitaet> GetHardwareVersionPredicate(IEnumerable<HardwareVersionDTO> hardwareVersions)
    {
      var hardwareVersionsList = hardwareVersions.Where(
        it => it.SystemId != null || it.TypeId != null || it.IterationId != null
      ).Distinct().ToList();
      return hardwareVersionsList.Count switch
      {
        < 1 => null,
        1 => GetHardwareVersionPredicate(hardwareVersionsList[0]),
        _ => hardwareVersionsList.Aggregate(
            PredicateBuilder.New<FirmwareupdateKompatibilitaet>(),
            (predicate, it) =>
            {
              // The filter above already excludes all-null entries, so pred is normally non-null
              // here; the check keeps a null from ever reaching Or.
              var pred = GetHardwareVersionPredicate(it.SystemId, it.TypeId, it.IterationId);
              if (pred != null)
              {
                // ExpressionStarter.Or updates the starter in place, so its return value can be
                // ignored; the first Or on the unstarted starter simply becomes its initial
                // predicate.
                predicate.Or(pred);
              }
              return predicate;
            }
          )
      };
    }

    private static ExpressionStarter<FirmwareupdateKompatibilitaet> GetHardwareVersionPredicate(HardwareVersionDTO hardwareVersion)
    {
      return GetHardwareVersionPredicate(hardwareVersion.SystemId, hardwareVersion.TypeId, hardwareVersion.IterationId);
    }

    /// <summary>
    /// Each non-null ID adds an equality condition and each null ID acts as a wildcard; (1, null,
    /// 3) yields HwVersionSystemId == 1 AND HwVersionIteration == 3. It returns null when all three
    /// are null, so callers must handle a missing predicate.
    /// </summary>
    private static ExpressionStarter<FirmwareupdateKompatibilitaet> GetHardwareVersionPredicate(byte? hardwareSystemId, byte? hardwareVersionTypeId, byte? hardwareIterationId)
    {
      if (hardwareSystemId == null && hardwareVersionTypeId == null && hardwareIterationId == null)
      {
        return null;
      }
      // Created without a default expression, so the first And starts the predicate instead of
      // being combined with a constant true or false.
      var query = PredicateBuilder.New<FirmwareupdateKompatibilitaet>();

      if (hardwareSystemId != null)
      {
        query.And(fwk => fwk.HwVersionSystemId == hardwareSystemId.Value);
      }

      if (hardwareVersionTypeId != null)
      {
        query.And(fwk => fwk.HwVersionTypId == hardwareVersionTypeId.Value);
      }

      if (hardwareIterationId != null)
      {
        query.And(fwk => fwk.HwVersionIteration == hardwareIterationId.Value);
      }

      return query;
    }

    /// <summary>
    /// Loads every door component and recomputes its flag, which is a nullable bool here, so a
    /// change from null to false also counts as a change and is saved.
    /// </summary>
    public async Task UpdateTuerkomponentenFirmwareupdateAvailableAsync(IBlueControlPrincipal principal)
    {
      var tuerkomponentenManager = ApiEnvironment.ResolveService<ITuerkomponentenManager>();
      var tuerkomponenten = await tuerkomponentenManager.GetEntityListAsync();
      if (tuerkomponenten.Count > 0)
      {
        foreach (var tuerkomponente in tuerkomponenten)
        {
          // The old value must be captured before the recompute, because the per-entity call
          // overwrites the flag on the same object.
          bool? firmwareupdateAvailableAlt = tuerkomponente.FirmwareupdateAvailable;
          await UpdateTuerkomponenteFirmwareupdateAvailableAsync(tuerkomponente);
          if (firmwareupdateAvailableAlt != tuerkomponente.FirmwareupdateAvailable)
          {
            // Nur speichern, falls sich der Wert geändert hat
            await tuerkomponentenManager.UpdateAsync(tuerkomponente.Id, tuerkomponente, false, principal, true);
          }
        }
      }
    }

    public async Task UpdateTouchTerminalsFirmwareupdateAvailableAsync(IBlueControlPrincipal principal)
    {
      var tuerkomponentenManager = ApiEnvironment.ResolveService<ITuerkomponentenManager>();
      // Only door components with a touch terminal are loaded, and Include is needed so that
      // TouchTerminal is populated before its flag is read and recomputed.
      var tuerkomponenten = await tuerkomponentenManager.EntityQueryBase
        .Where(tk => tk.TouchTerminal != null).Include(tk => tk.TouchTerminal).ToListAsync();
      if (tuerkomponenten.Count > 0)
      {
        foreach (var tuerkomponente in tuerkomponenten)
        {
          var firmwareupdateAvailableAlt = tuerkomponente.TouchTerminal.FirmwareupdateAvailable;
          await UpdateTouchTerminalFirmwareupdateAvailableAsync(tuerkomponente.TouchTerminal);
          // A changed terminal flag is persisted by updating the owning door component, since the
          // terminal was loaded through it.
          if (firmwareupdateAvailableAlt != tuerkomponente.TouchTerminal.FirmwareupdateAvailable)
          {
            // Nur speichern, falls sich der Wert geändert hat
            await tuerkomponentenManager.UpdateAsync(tuerkomponente.Id, tuerkomponente, false, principal, true);
          }
        }
      }
    }

    public async Task UpdateAktiveIdentmedienFirmwareupdateAvailableAsync(IBlueControlPrincipal principal)
    {
      var identmedienManager = ApiEnvironment.ResolveService<ISchliessmedienManager>();
      // Only media whose form is AktiverSchluessel are checked; all other forms keep their stored
      // flag untouched.
      var identmedien =
        await identmedienManager.EntityQueryBase.Where(tk => tk.Bauform == Bauformen.AktiverSchluessel).ToListAsync();
      if (identmedien.Count > 0)
      {
        foreach (var identmedium in identmedien)
        {
          bool firmwareupdateAvailableAlt = identmedium.FirmwareupdateAvailable;
          await UpdateAktivIdentmediumFirmwareupdateAvailableAsync(identmedium);
          if (firmwareupdateAvailableAlt != identmedium.FirmwareupdateAvailable)
          {
            // Nur speichern, falls sich der Wert geändert hat
            await identmedienManager.UpdateAsync(identmedium.Id, identmedium, false, principal, true);
          }
        }
      }
    }

    public async Task UpdateProgrammiergeraeteFirmwareupdateAvailableAsync(IBlueControlPrincipal principal)
    {
      var programmiergeraeteManager = ApiEnvironment.ResolveService<IProgrammiergeraeteManager>();
      // Same before-and-after pattern as the other passes, applied to every programming device
      // returned by the manager.
      var programmiergeraete = await programmiergeraeteManager.GetEntityListAsync();
      if (programmiergeraete.Count > 0)
      {
        foreach (var programmiergeraet in programmiergeraete)
        {
          bool firmwareupdateAvailableAlt = programmiergeraet.FirmwareupdateAvailable;
          await UpdateProgrammiergeraetFirmwareupdateAvailableAsync(programmiergeraet);
          if (firmwareupdateAvailableAlt != programmiergeraet.FirmwareupdateAvailable)
          {
            // Nur speichern, falls sich der Wert geändert hat
            await programmiergeraeteManager.UpdateAsync(programmiergeraet.Id, programmiergeraet, false, principal,
              true);
          }
        }
      }
    }

    public async Task UpdateProgrammieradapterFirmwareupdateAvailableAsync(IBlueControlPrincipal principal)
    {
      var programmierAdapterManager = ApiEnvironment.ResolveService<IProgrammierAdapterManager>();
      // Every programming adapter is loaded and recomputed; only the adapters whose flag differs
      // afterwards are written back.
      var programmierAdapter = await programmierAdapterManager.GetEntityListAsync();
      if (programmierAdapter.Count > 0)
      {
        foreach (var pa in programmierAdapter)
        {
          bool firmwareupdateAvailableAlt = pa.FirmwareupdateAvailable;
          await UpdateProgrammieradapterFirmwareupdateAvailableAsync(pa);
          if (firmwareupdateAvailableAlt != pa.FirmwareupdateAvailable)
          {
            // Nur speichern, falls sich der Wert geändert hat
            await programmierAdapterManager.UpdateAsync(pa.Id, pa, false, principal,
              true);
          }
        }
      }
    }

    public async Task UpdateZkzsFirmwareupdateAvailableAsync(IBlueControlPrincipal principal)
    {
      var zkzManager = ApiEnvironment.ResolveService<IZkzManager>();
      // Every Zkz entity is reevaluated and written back only when its flag actually changed.
      var zkzs = await zkzManager.GetEntityListAsync();
      if (zkzs.Count > 0)
      {
        foreach (var zkz in zkzs)
        {
          bool firmwareupdateAvailableAlt = zkz.FirmwareupdateAvailable;
          await UpdateZkzFirmwareupdateAvailableAsync(zkz);
          if (firmwareupdateAvailableAlt != zkz.FirmwareupdateAvailable)
          {
            // Nur speichern, falls sich der Wert geändert hat
            await zkzManager.UpdateAsync(zkz.Id, zkz, false, principal, true);
          }
        }
      }
    }

    /// <summary>
    /// Passes run one after another, each fully awaited before the next starts; an exception in one
    /// pass propagates and skips all remaining passes, while changes already saved by earlier
    /// passes remain.
    /// </summary>
    public async Task ReorgFwUpdatesAsync(IBlueControlPrincipal principal)
    {
      await UpdateTuerkomponentenFirmwareupdateAvailableAsync(principal);
      await UpdateTouchTerminalsFirmwareupdateAvailableAsync(principal);
      await UpdateAktiveIdentmedienFirmwareupdateAvailableAsync(principal);
      await UpdateProgrammiergeraeteFirmwareupdateAvailableAsync(principal);
      await UpdateProgrammieradapterFirmwareupdateAvailableAsync(principal);
      await UpdateZkzsFirmwareupdateAvailableAsync(principal);
    }
  }
}

/*
 * Lists firmware updates and the devices they affect as paged results. Available updates come from
 * one FwUpdatesFor query per usable hardware version and, with a category, per hardware type of
 * that category; these queries are joined by Union, then ordered, counted and paged. Each
 * affected-device list counts its matches first and then fetches a sorted page of short DTOs
 * through ApplySortingAndPaging. UpdateableComponentsCountsAsync pairs the online component counts
 * with the total of applicable updates.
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
    public async Task<PagedResult<FirmwareupdateInfoDTO>> GetAvailableUpdatesAsync(GlobalEnums.HardwareTypKategorie? hardwareTypKategorie, IReadOnlyCollection<HardwareVersionDTO> hardwareVersions, string filterText, string sortBy, SortType sort, int page, int pageSize)
    {
      IQueryable<Firmwareupdate> query;
      // A hardware version is usable when at least one of SystemId, TypeId or IterationId is set;
      // a null list has none.
      if (hardwareVersions?.Any(hv => hv.SystemId != null || hv.TypeId != null || hv.IterationId != null)==true)
      {
        // Without a category, each usable version gets FwUpdatesFor(its triplet, default). With
        // one, each type of the category gets FwUpdatesFor(default, type), and each usable version
        // gets FwUpdatesFor(its triplet, its type in that category). Union drops rows that several
        // queries find. ToList fixes the list of queries for Aggregate, which has no seed; this
        // branch always holds at least one usable version, so the list is never empty.
        query = hardwareTypKategorie==null
          ? hardwareVersions
            .Where(hvId => hvId.SystemId != null || hvId.TypeId != null || hvId.IterationId != null)
            .Select(hardwareVersionDTO =>
              FwUpdatesFor(hardwareVersionDTO.ToTriplet(), default(VersionTriplet))
            )
            .ToList()
            .Aggregate(
              (query1, query2) => query1.Union(query2)
            )
          : GetHardwareTypen(hardwareTypKategorie.Value)
            .Select(hardwareTyp =>
              FwUpdatesFor(default(VersionTriplet), hardwareTyp.ToTriplet())
            )
            .Concat(hardwareVersions?
              .Where(hvId => hvId.SystemId != null || hvId.TypeId != null || hvId.IterationId != null)
              .Select(hardwareVersionDTO =>
                FwUpdatesFor(hardwareVersionDTO.ToTriplet(), hardwareVersionDTO.HardwareTyp(hardwareTypKategorie.Value).ToTriplet())
              )
            ?? Enumerable.Empty<IQueryable<Firmwareupdate>>()
            )
            .ToList()
            .Aggregate(
              (query1, query2) => query1.Union(query2)
            );
      }
      else
      {
        // With neither a usable version nor a category, an empty page with total 0 is returned
        // without querying.
        if (hardwareTypKategorie==null)
        {
          return new PagedResult<FirmwareupdateInfoDTO>(
            [],
            page,
            pageSize,
            0
          );
        }
        // Aggregate without a seed needs GetHardwareTypen to return at least one type for this
        // category.
        query = GetHardwareTypen(hardwareTypKategorie.Value)
          .Select(hardwareTyp =>
            FwUpdatesFor(default(VersionTriplet), hardwareTyp.ToTriplet())
          )
          .ToList().Aggregate(
            (query1, query2) => query1.Union(query2)
          );
      }
      // Ordering by name and then by newest version runs before paging, so it decides which
      // updates land on each page.
      query = query
        .OrderBy(fw => fw.Name)
        .ThenByDescending(fw => fw.Version);

      // The total comes from the unpaged query, before Skip and Take are applied.
      int total = query.Count();
      // Page is zero-based: page 2 with pageSize 20 skips 40 rows and returns rows 41 to 60, each
      // with its FirmwareupdateDateien.
      query = query
        .Skip(page * pageSize)
        .Take(pageSize)
        .Include(fw => fw.FirmwareupdateDateien);

      var data = await query.AsSingleQuery().AsSplitQuery().ToListAsync();

      return new PagedResult<FirmwareupdateInfoDTO>
      (
        [.. data.Select(fw => ToDTO<FirmwareupdateInfoDTO>(fw))],
        page,
        pageSize,
        total
      );
    }

    /// <summary>
    /// The online counts come from UpdateableComponentsCountsOnlineAsync, whose third value is
    /// dropped; total counts FwUpdatesFor with both version triplets left at default.
    /// </summary>
    public async Task<(int total, int programmiergeraeteOnline, int tuerkomponenten)> UpdateableComponentsCountsAsync()
    {
      (var programmiergeraeteOnline, var tuerkomponenten, _) = await UpdateableComponentsCountsOnlineAsync();

      int total = await FwUpdatesFor(default(VersionTriplet), default(VersionTriplet)).CountAsync();

      return (total, programmiergeraeteOnline, tuerkomponenten);
    }

    public async Task<PagedResult<TuerkomponenteKurzDTO>> GetAffectedTuerkomponentenAsync(long firmwareupdateId, bool? onlineKomponente, string sortBy, SortType sort, int page, int pageSize, string filterText)
    {
      // Counts door components that the update's compatibility rows reach and that pass the name
      // filter, one per link and without Distinct, so a component linked twice counts twice.
      int total = await DbContext.FirmwareupdateKompatibilitaeten
        .Where(fwk => fwk.FirmwareupdateId == firmwareupdateId && fwk.TuerkomponenteKompatibilitaeten.Any(
          tkk => onlineKomponente == null ||
            (bool)onlineKomponente ? tkk.TuerkomponenteOnline : !tkk.TuerkomponenteOffline
        )).SelectMany(fwk => fwk.TuerkomponenteKompatibilitaeten)
        .Select(tkk => tkk.Tuerkomponente)
        .Where(TuerkomponentenManager.NameFilterPredicate(filterText))
        .CountAsync();

      // ApplySortingAndPaging takes page by ref; the returned result reports that possibly
      // adjusted page, not necessarily the caller's value.
      var query = DbContext.TuerkomponenteKompatibilitaeten
        .Where(tkk => tkk.FirmwareupdateKompatibilitaet.FirmwareupdateId == firmwareupdateId)
        .Select(tkk => tkk.Tuerkomponente)
        .Where(TuerkomponentenManager.NameFilterPredicate(filterText))
        .ApplySortingAndPaging(sortBy, sort, ref page, pageSize)
        .Select(tk => new TuerkomponenteKurzDTO
        {
          Id = tk.Id,
          Name = tk.Name,
          Typ = tk.Typ
        })
      ;

      var data = await query.ToListAsync();

      return new PagedResult<TuerkomponenteKurzDTO>
      (
        data,
        page,
        pageSize,
        total
      );
    }

    public async Task<PagedResult<TouchTerminalKurzDTO>> GetAffectedTouchTerminalsAsync(long firmwareupdateId, string sortBy, SortType sort, int page, int pageSize, string filterText)
    {
      // Same pattern as for door components, but reached through each linked door component's
      // TouchTerminal.
      int total = await DbContext.FirmwareupdateKompatibilitaeten
        .Where(fwk => fwk.FirmwareupdateId == firmwareupdateId)
        .SelectMany(fwk => fwk.TuerkomponenteKompatibilitaeten)
        .Select(tkk => tkk.Tuerkomponente.TouchTerminal)
        .Where(TouchTerminalManager.NameFilterPredicate(filterText))
        .CountAsync();

      var query = DbContext.TuerkomponenteKompatibilitaeten
        .Where(tkk => tkk.FirmwareupdateKompatibilitaet.FirmwareupdateId == firmwareupdateId)
        .Select(tkk => tkk.Tuerkomponente.TouchTerminal)
        .Where(TouchTerminalManager.NameFilterPredicate(filterText))
        .ApplySortingAndPaging(sortBy, sort, ref page, pageSize)
        .Select(tt => new TouchTerminalKurzDTO
        {
          Id = tt.Id,
          Name = tt.Name,
          SeriennrNr = tt.SeriennrNr,
          Typ = tt.Typ
        })
      ;

      return new PagedResult<TouchTerminalKurzDTO>
      (
        await query.ToListAsync(),
        page,
        pageSize,
        total
      );
    }

    public async Task<PagedResult<ZkzKurzDTO>> GetAffectedZkzsAsync(long firmwareupdateId, string sortBy, SortType sort, int page, int pageSize, string filterText)
    {
      // ZKZs come from the update's ZkzKompatibilitaeten rather than from the door-component
      // links.
      int total = await DbContext.FirmwareupdateKompatibilitaeten
        .Where(fwk => fwk.FirmwareupdateId == firmwareupdateId)
        .SelectMany(fwk => fwk.ZkzKompatibilitaeten)
        .Select(zkk => zkk.Zkz)
        .Where(ZkzManager.NameFilterPredicate(filterText))
        .CountAsync();

      var query = DbContext.ZkzKompatibilitaeten
        .Where(zkk => zkk.FirmwareupdateKompatibilitaet.FirmwareupdateId == firmwareupdateId)
        .Select(zkk => zkk.Zkz)
        .Where(ZkzManager.NameFilterPredicate(filterText))
        .ApplySortingAndPaging(sortBy, sort, ref page, pageSize)
        .Select(zkz => new ZkzKurzDTO
        {
          Id = zkz.Id,
          Name = zkz.Name,
          Seriennummer = zkz.Seriennummer,
          Typ = zkz.Typ
        })
      ;

      return new PagedResult<ZkzKurzDTO>
      (
        await query.ToListAsync(),
        page,
        pageSize,
        total
      );
    }
  }
}

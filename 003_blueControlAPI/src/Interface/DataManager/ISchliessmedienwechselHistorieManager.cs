/*
 * Records each change of a Schliessmedium's person assignment, with the previous person and a
 * depot flag, and reads the entries back. They can be read paged, as a single entry or as the
 * owner at a given time. AnonymizeSchliessmedienwechselHistorie clears the person references of
 * one person across all entries.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

public interface ISchliessmedienwechselHistorieManager
{
    PagedResult<SchliessmediumwechselHistorieDTO> GetItems(int page, int pageSize, string sortBy, SortType sort, long schliessmediumId);
    /// <summary>
    /// id is optional; the bool in the tuple says whether the returned entry is the newest one for
    /// that identmedium.
    /// </summary>
    Task<(SchliessmediumwechselHistorie item, bool neustesItem)> GetForIdentmediumAsync(long identmediumId, long? id = null);
    /// <summary>
    /// Takes a collection, so the first history entries for a batch of media are created in one
    /// call.
    /// </summary>
    Task AddInitialSchliessmediumWechselAsync(IReadOnlyCollection<Schliessmedium> identmedien);

    void AddSchliessmediumWechsel(long schliessmediumId, long? personId, long? prevPersonId, bool depot);

    /// <summary>
    /// Takes the same data as AddSchliessmediumWechsel, plus the acting principal.
    /// </summary>
    void MarkSchliessmediumWechsel(long schliessmediumId, long? personId, long? prevPersonId, bool depot, IBlueControlPrincipal principal);

    /// <summary>
    /// Entfernt/Leert alle personenbezogenen Referenzen innerhalb der SchliessmediumwechselHistorie-Einträge.
    /// </summary>
    void AnonymizeSchliessmedienwechselHistorie(long personId);

    /// <summary>
    /// Gets the owner of the identmedium at the given time
    /// </summary>
    Task<Person> FindKeyOwnerAtTimeAsync(long identmediumId, DateTime time);
}

/*
 * Supplies the attendance field catalogue for the event manager and picks the cached or uncached
 * client filter for events. GetAnwesenheitPropertiesAsync reads the person and door reserve
 * labels, then registers each attendance field with its label, value accessor and, for reserve
 * lookups, the manager that resolves the foreign key. GetEventCategory sorts a raw access event by
 * its alarm flags. The two GetMandantFilter overloads share a single cached filter entry through
 * BuildMandantFilterWithCache, reusing it only for the exact client instance it was built for.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Resources.Localization;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Bxp;
using blueControlAPI.WhComm.Events;
using Google.Protobuf.Collections;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager;

public partial class EventManager : BaseDataManager<Event, EventDTO>, IEventManager
{
/// <summary>
/// Builds the column descriptions for attendance rows, so each field carries a localized or
/// configured header and a value selector.
/// </summary>
public async Task<EntityProperties<AnwesenheitDTO>> GetAnwesenheitPropertiesAsync()
{
    var tuerReserveManager = ApiEnvironment.ResolveService<ITuerReserveBezeichnungenManager>();
    // Labels are ordered by Id so list position maps to a slot: indexes 0–4 label the five lookup
    // (Wm) fields and 5–9 the five free-text (Str) fields. At least ten rows are expected, because
    // fewer would throw on the index access below.
    var tuerReserveBezeichnungen = await tuerReserveManager.EntityQueryBase.OrderBy(e => e.Id).Select(e => e.Bezeichnung).ToListAsync(CancellationToken.None);
    var personReserveManager = ApiEnvironment.ResolveService<IPersonReserveBezeichnungenManager>();
    var personReserveBezeichnungen = await personReserveManager.EntityQueryBase.OrderBy(e => e.Id).Select(e => e.Bezeichnung).ToListAsync(CancellationToken.None);
    var result = new EntityProperties<AnwesenheitDTO, AnwesenheitDTO.FeldId>(ApiEnvironment);
    // The three-state status is turned into localized text: Anwesend gives Ja, Abwesend gives
    // Nein, and any other value gives Unknown.
    result.AddEntityProperty(AnwesenheitDTO.FeldId.Anwesend, L10n.Anwesenheit, e => e.Anwesend switch
    {
        AnwesenheitDTO.AnwesenheitsStatus.Anwesend => ApiEnvironment.Loc.ValueForKey(L10n.Ja),
        AnwesenheitDTO.AnwesenheitsStatus.Abwesend => ApiEnvironment.Loc.ValueForKey(L10n.Nein),
        _ => ApiEnvironment.Loc.ValueForKey(L10n.Unknown)
    });
    // Passed as DateTime so the timestamp is treated as a date rather than plain text; the null
    // argument leaves that option of AddEntityProperty unset.
    result.AddEntityProperty(AnwesenheitDTO.FeldId.LetzteBuchung, L10n.LetzteBuchung, e => e.LetzteBuchung, null, PropertyTyp.DateTime);
    result.AddEntityProperty(AnwesenheitDTO.FeldId.Vorname, L10n.Vorname, e => e.Vorname);
    result.AddEntityProperty(AnwesenheitDTO.FeldId.Nachname, L10n.Nachname, e => e.Nachname);
    result.AddEntityProperty(AnwesenheitDTO.FeldId.PersonUnternehmen, L10n.Unternehmen, e => e.PersonUnternehmen);
    result.AddEntityProperty(AnwesenheitDTO.FeldId.PersonAbteilung, L10n.Abteilung, e => e.PersonAbteilung);
    result.AddEntityProperty(AnwesenheitDTO.FeldId.PersonStandort, L10n.StandortPerson, e => e.PersonStandort);
    // Reserve lookup fields hold only an Id, so the manager type argument names where that Id is
    // resolved. A missing label falls back to an empty header.
    result.AddForeignEntityProperty<IPersonReserveWm1Manager>(AnwesenheitDTO.FeldId.PersonReserveWm1, personReserveBezeichnungen[0] ?? "", e => e.PersonReserveWm1Id);
    result.AddForeignEntityProperty<IPersonReserveWm2Manager>(AnwesenheitDTO.FeldId.PersonReserveWm2, personReserveBezeichnungen[1] ?? "", e => e.PersonReserveWm2Id);
    result.AddForeignEntityProperty<IPersonReserveWm3Manager>(AnwesenheitDTO.FeldId.PersonReserveWm3, personReserveBezeichnungen[2] ?? "", e => e.PersonReserveWm3Id);
    result.AddForeignEntityProperty<IPersonReserveWm4Manager>(AnwesenheitDTO.FeldId.PersonReserveWm4, personReserveBezeichnungen[3] ?? "", e => e.PersonReserveWm4Id);
    result.AddForeignEntityProperty<IPersonReserveWm5Manager>(AnwesenheitDTO.FeldId.PersonReserveWm5, personReserveBezeichnungen[4] ?? "", e => e.PersonReserveWm5Id);
    // Free-text reserve fields use labels 5–9 and are shown as stored, with no lookup.
    result.AddEntityProperty(AnwesenheitDTO.FeldId.PersonReserveStr1, personReserveBezeichnungen[5] ?? "", e => e.PersonReserveStr1);
    result.AddEntityProperty(AnwesenheitDTO.FeldId.PersonReserveStr2, personReserveBezeichnungen[6] ?? "", e => e.PersonReserveStr2);
    result.AddEntityProperty(AnwesenheitDTO.FeldId.PersonReserveStr3, personReserveBezeichnungen[7] ?? "", e => e.PersonReserveStr3);
    result.AddEntityProperty(AnwesenheitDTO.FeldId.PersonReserveStr4, personReserveBezeichnungen[8] ?? "", e => e.PersonReserveStr4);
    result.AddEntityProperty(AnwesenheitDTO.FeldId.PersonReserveStr5, personReserveBezeichnungen[9] ?? "", e => e.PersonReserveStr5);
    result.AddEntityProperty(AnwesenheitDTO.FeldId.Tuername, L10n.Tuername, e => e.Tuername);
    result.AddEntityProperty(AnwesenheitDTO.FeldId.Tuernummer, L10n.Tuernummer, e => e.Tuernummer);
    result.AddEntityProperty(AnwesenheitDTO.FeldId.TuerStandort, L10n.StandortTuer, e => e.TuerStandort);
    // Door reserves follow the same slot layout as the person reserves above, using their own
    // label list.
    result.AddForeignEntityProperty<ITuerReserveWm1Manager>(AnwesenheitDTO.FeldId.TuerReserveWm1, tuerReserveBezeichnungen[0] ?? "", e => e.TuerReserveWm1Id);
    result.AddForeignEntityProperty<ITuerReserveWm2Manager>(AnwesenheitDTO.FeldId.TuerReserveWm2, tuerReserveBezeichnungen[1] ?? "", e => e.TuerReserveWm2Id);
    result.AddForeignEntityProperty<ITuerReserveWm3Manager>(AnwesenheitDTO.FeldId.TuerReserveWm3, tuerReserveBezeichnungen[2] ?? "", e => e.TuerReserveWm3Id);
    result.AddForeignEntityProperty<ITuerReserveWm4Manager>(AnwesenheitDTO.FeldId.TuerReserveWm4, tuerReserveBezeichnungen[3] ?? "", e => e.TuerReserveWm4Id);
    result.AddForeignEntityProperty<ITuerReserveWm5Manager>(AnwesenheitDTO.FeldId.TuerReserveWm5, tuerReserveBezeichnungen[4] ?? "", e => e.TuerReserveWm5Id);
    result.AddEntityProperty(AnwesenheitDTO.FeldId.TuerReserveStr1, tuerReserveBezeichnungen[5] ?? "", e => e.TuerReserveStr1);
    result.AddEntityProperty(AnwesenheitDTO.FeldId.TuerReserveStr2, tuerReserveBezeichnungen[6] ?? "", e => e.TuerReserveStr2);
    result.AddEntityProperty(AnwesenheitDTO.FeldId.TuerReserveStr3, tuerReserveBezeichnungen[7] ?? "", e => e.TuerReserveStr3);
    result.AddEntityProperty(AnwesenheitDTO.FeldId.TuerReserveStr4, tuerReserveBezeichnungen[8] ?? "", e => e.TuerReserveStr4);
    result.AddEntityProperty(AnwesenheitDTO.FeldId.TuerReserveStr5, tuerReserveBezeichnungen[9] ?? "", e => e.TuerReserveStr5);
    result.AddEntityProperty(AnwesenheitDTO.FeldId.SchliessmediumLanbeNex, L10n.LanbeNexSchliessmedium, e => e.SchliessmediumLanbeNex);
    return result;
}

/// <summary>
/// The EMA flags are checked first, so an event that sets both EMA and DFG flags counts as EMA. An
/// event with none of these flags counts as Access.
/// </summary>
private EventCategory GetEventCategory(TkAccessEvent.Types.AccessStandardEvent.Types.AccessInfo accessEventAccessInfo)
{
    if (accessEventAccessInfo.EmaAlarm || accessEventAccessInfo.EmaArmed || accessEventAccessInfo.EmaDisarmed || accessEventAccessInfo.EmaIsArmed)
    {
        return EventCategory.EMA;
    }

    if (accessEventAccessInfo.DfgActivated || accessEventAccessInfo.DfgDeactivated)
    {
        return EventCategory.DFG;
    }

    return EventCategory.Access;
}

/// <summary>
/// Returns null when no current client is set, meaning no client restriction applies; otherwise
/// returns the cached filter for the current client.
/// </summary>
public (Expression<Func<Event, bool>> filter, Lazy<Func<Event, bool>> filterFunc)? GetMandantFilter()
{
    var mandant = ApiEnvironment.GetMandant();
    return mandant == null ? null : BuildMandantFilterWithCache(mandant);
}

/// <summary>
/// Only the current client goes through the cache. Its instance is passed, not the argument, so the
/// reference check in the cache can match. Any other client gets a freshly built filter and leaves
/// the cached entry untouched.
/// </summary>
public (Expression<Func<Event, bool>> filter, Lazy<Func<Event, bool>> filterFunc) GetMandantFilter(Mandant mandant)
{
    var currentMandant = ApiEnvironment.GetMandant();
    return currentMandant is not null && currentMandant.Id == mandant.Id
        ? BuildMandantFilterWithCache(currentMandant)
        : BuildMandantFilter(mandant);
}

/// <summary>
/// A single-entry cache keyed by object identity: a different instance, even with the same Id,
/// rebuilds the filter and replaces the entry.
/// </summary>
private (Expression<Func<Event, bool>> Expression, Lazy<Func<Event, bool>> Compiled) BuildMandantFilterWithCache(Mandant mandant)
{
    // The WeakReference does not keep the client alive. Once it is collected, TryGetTarget fails
    // and the filter is rebuilt.
    if (_mandantFilterCache.HasValue
        && _mandantFilterCache.Value.MandantRef.TryGetTarget(out var cachedMandant)
        && ReferenceEquals(cachedMandant, mandant))
    {
        return _mandantFilterCache.Value.Filter;
    }

    // The new filter overwrites any earlier entry, so only the most recently built client's filter
    // is kept.
    var filter = BuildMandantFilter(mandant);    _mandantFilterCache = (new WeakReference<Mandant>(mandant), filter);
    return filter;
}
}

/*
 * Base for import/export workers over one DTO type: it picks the field ids that become columns,
 * turns them into header names and turns each entity into a row of strings. The column list comes
 * from the field-control rows marked for lists for this object. The user's saved field order
 * reorders and hides those ids. If nothing is visible, a per-object default applies, and part of
 * that default depends on the base license. Headers and values both follow the order of the id
 * list passed in, so the same list must be used for both or the columns will not line up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using blueControlAPI.Datamodell;
using blueControlAPI.Datamodell.DbModell;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using static blueControlAPI.Datamodell.DTO.LizenzDTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.DependencyInjection;
using FeldId = blueControlAPI.Datamodell.DTO.EventDTO.FeldId;
using AnwesenheitFeldId = blueControlAPI.Datamodell.DTO.AnwesenheitDTO.FeldId;
namespace blueControlAPI.Worker;

public abstract class ImportExportWorker<TEntitySetDTO> where TEntitySetDTO : class
{
    protected readonly IApiEnvironment _apiEnvironment;
    protected readonly long _userId;
    protected readonly FeldsteuerungObjektId _objektId;

    protected EntityProperties<TEntitySetDTO> EntityProperties { get; }
    
    public string Qualifier { get; }

    protected internal ImportExportWorker(IApiEnvironment apiEnvironment, EntityProperties<TEntitySetDTO> entityProperties, string qualifier,
        long userId,
        FeldsteuerungObjektId objektId)
    {
        // The stored qualifier is the form returned by ImportExportHelper.ToLiteralQualifier, not
        // the raw argument.
        Qualifier = ImportExportHelper.ToLiteralQualifier(qualifier);
        
        _apiEnvironment = apiEnvironment;
        EntityProperties = entityProperties;
        // A worker needs at least one property mapping; an empty map throws ArgumentException and
        // no worker is created.
        if (entityProperties.Count < 1)
            throw new ArgumentException("No properties defined", nameof(entityProperties));
        
        _userId = userId;
        _objektId = objektId;
    }

    /// <summary>
    /// The visible ids win, and the default list is used only when none are visible. Id 0 is
    /// stripped unless withFirstField is true: for example, [0, 3, 7] becomes [3, 7]. RemoveAll
    /// mutates the list, which is safe because both sources build a new list on each call.
    /// </summary>
    protected internal virtual async Task<List<ushort>> GetFeldIdsToExportAsync(bool withFirstField = false)
	{
		var listFeldIDs = await GetVisibleFieldIdsAsync();
        if (listFeldIDs.Count == 0)
            listFeldIDs = await GetDefaultFieldIdListAsync();

        if (withFirstField == false)
            listFeldIDs.RemoveAll(id => id == 0);
        
        return listFeldIDs;
	}

	protected async Task<List<ushort>> GetVisibleFieldIdsAsync()
	{
		var feldsteuerungManager = _apiEnvironment.ResolveService<IFeldsteuerungManager>();
		// Active ids are the field-control rows for this object with Liste set, ordered by the row
		// Id rather than by FeldId, and narrowed to ushort.
		var aktiveFeldIDs = await feldsteuerungManager.EntityQueryBase.
			Where(feld => feld.ObjektId == _objektId && feld.Liste == true).
			OrderBy(feld => feld.Id).
			Select(feld => (ushort)feld.FeldId).
			ToListAsync();

		var anzeigeeinstellungenManager = _apiEnvironment.ResolveService<IAnzeigeeinstellungenManager>();
		var anzeigeeinstellung = anzeigeeinstellungenManager.GetAnzeigeeinstellungenToBenutzerIdObjektId(_userId, _objektId);
		// With no settings row, or an empty order string, the active ids are returned in row
		// order.
		if (string.IsNullOrEmpty(anzeigeeinstellung?.FelderReihenfolge))
			return aktiveFeldIDs;

		var feldReihenfolge = ImportExportHelper.ParseFieldOrderString(anzeigeeinstellung.FelderReihenfolge);

        // The saved order keeps only entries flagged visible and filters them by the active ids
        // when that list is non-empty. Active ids missing from the saved order entirely are
        // appended at the end. Example: order (5 visible, 2 hidden, 9 visible) with active [2, 5,
        // 7] gives [5, 7]. Here 9 is not active, 2 is hidden and 7 is appended; 2 is not appended
        // because the order mentions it.
        return feldReihenfolge.
	        Where(t => t.VisibilityFlag).
            IfWhere(aktiveFeldIDs is { Count: > 0 }, t => aktiveFeldIDs.Contains(t.FeldId)).
            Select(t => t.FeldId).
            Concat(aktiveFeldIDs.Where(feldId => !feldReihenfolge.Any(t => t.FeldId == feldId))).
            ToList();
    }
    
    /// <summary>
    /// Each header is the display name with trailing whitespace trimmed. An id with no display name
    /// throws ObjectIsNull. Names are compared case-insensitively after trimming, so "Name" and
    /// "name " collide and throw ColumnNamesNotUnique.
    /// </summary>
    internal List<string> GetEntityHeaderValuesToExport(List<ushort> listFeldIDs)
    {
        if (listFeldIDs == null)
            throw new ObjectIsNull();

        var listHeaderValue = listFeldIDs.
	        Select(id => (EntityProperties.GetDisplayName(id) ?? throw new ObjectIsNull()).TrimEnd()).
	        ToList();

        var headerSet = new HashSet<string>(listHeaderValue.Count, StringComparer.OrdinalIgnoreCase);
        foreach (var header in listHeaderValue)
        {
            if (!headerSet.Add(header))
                throw new ColumnNamesNotUnique(header);
        }

        return listHeaderValue;
    }

    /// <summary>
    /// Fills the caller's list in place and clears it first, so one buffer can be reused row after
    /// row. Null values become empty strings, so the row always has exactly one entry per id.
    /// Values are awaited one at a time, in id order.
    /// </summary>
    internal async Task GetEntityPropValuesToExportAsync(TEntitySetDTO entityDto, List<ushort> listFeldIDs,
        List<string> entityPropsValues)
    {
        if (entityDto == null || listFeldIDs == null || entityPropsValues == null)
            throw new ObjectIsNull();
        
        entityPropsValues.Clear();
        foreach (var id in listFeldIDs)
        {
            var propString = await EntityProperties.GetEntityPropsValueAsync(entityDto, id) ?? string.Empty;
            entityPropsValues.Add(propString);
        }
    }
    
    /// <summary>
    /// Builds the fallback columns for the current object. Where it is added, Kategorie is appended
    /// only when the base license is not Basic.
    /// </summary>
    internal async Task<List<ushort>> GetDefaultFieldIdListAsync()
	{
		var lizenzenManager = _apiEnvironment.ResolveService<ILizenzenManager>();
		var lizenz = await lizenzenManager.GetBasislizenzAsync();

		// Only Anwesenheit needs this lookup: it loads the list-enabled Person fields 5, 6, 10 and
		// 25–34 and the Tuer fields 12–21. For any other object the set stays null, so
		// IstListenFeld is false.
		var listenFelder = _objektId == FeldsteuerungObjektId.Anwesenheit
			? await _apiEnvironment.ResolveService<IFeldsteuerungManager>().EntityQueryBase.
				Where(fs => fs.Liste == true &&
					(fs.ObjektId == FeldsteuerungObjektId.Person &&
						(fs.FeldId == 6 || fs.FeldId == 5 || fs.FeldId == 10 || (fs.FeldId >= 25 && fs.FeldId <= 34)) ||
					 fs.ObjektId == FeldsteuerungObjektId.Tuer && fs.FeldId >= 12 && fs.FeldId <= 21)).
				Select(fs => new { fs.ObjektId, fs.FeldId }).
				ToHashSetAsync()
			: null;

		// Without a loaded set, every check returns false and the optional presence columns are
		// left out.
		bool IstListenFeld(FeldsteuerungObjektId objektId, long feldId) =>
			listenFelder != null && listenFelder.Contains(new { ObjektId = objektId, FeldId = feldId });

		// Anwesenheit builds its list in a fixed sequence: four base columns, then the person
		// columns whose source field is list-enabled, then three door columns, then the enabled
		// door reserve columns. An id cast from 30 always comes last. Objects without an explicit
		// case fall back to every id known to EntityProperties.
		return _objektId switch
		{
			FeldsteuerungObjektId.Person =>
			[..new FeldId[]
				{
					FeldId.DatumUndUhrzeit,
					FeldId.Nachname,
					FeldId.Vorname,
					FeldId.Personalnummer,
					FeldId.LanbeNexSchliessmedium,
					FeldId.Abteilung,
					FeldId.StandortPerson
				}.
				IfAppend(lizenz != Basislizenzen.Basic, FeldId.Kategorie).
				Cast<ushort>()],
			FeldsteuerungObjektId.AuswertPersonenBuchungen =>
			[..new FeldId[]
				{
					FeldId.DatumUndUhrzeit,
					FeldId.Tuername,
					FeldId.Tuernummer,
					FeldId.LanbeNexTuerkomponente,
					FeldId.Tuerkomponetenbezeichnung,
					FeldId.Tuergruppe,
					FeldId.Standort
				}.
				IfAppend(lizenz != Basislizenzen.Basic, FeldId.Kategorie).
				Cast<ushort>()],
			FeldsteuerungObjektId.AuswertTuerBuchungen =>
			[..new FeldId[]
			{
					FeldId.DatumUndUhrzeit,
					FeldId.Tuername,
					FeldId.Tuernummer,
					FeldId.LanbeNexTuerkomponente,
					FeldId.Tuerkomponetenbezeichnung,
					FeldId.Tuergruppe,
					FeldId.Standort
			}.
			IfAppend(lizenz != Basislizenzen.Basic, FeldId.Kategorie).
			Cast<ushort>()],
			FeldsteuerungObjektId.Anwesenheit =>
			[..new AnwesenheitFeldId[]
				{
					AnwesenheitFeldId.Anwesend,
					AnwesenheitFeldId.LetzteBuchung,
					AnwesenheitFeldId.Vorname,
					AnwesenheitFeldId.Nachname
				}.
				IfAppend(IstListenFeld(FeldsteuerungObjektId.Person, 6), AnwesenheitFeldId.PersonUnternehmen).
				IfAppend(IstListenFeld(FeldsteuerungObjektId.Person, 5), AnwesenheitFeldId.PersonAbteilung).
				IfAppend(IstListenFeld(FeldsteuerungObjektId.Person, 10), AnwesenheitFeldId.PersonStandort).
				IfAppend(IstListenFeld(FeldsteuerungObjektId.Person, 25), AnwesenheitFeldId.PersonReserveWm1).
				IfAppend(IstListenFeld(FeldsteuerungObjektId.Person, 26), AnwesenheitFeldId.PersonReserveWm2).
				IfAppend(IstListenFeld(FeldsteuerungObjektId.Person, 27), AnwesenheitFeldId.PersonReserveWm3).
				IfAppend(IstListenFeld(FeldsteuerungObjektId.Person, 28), AnwesenheitFeldId.PersonReserveWm4).
				IfAppend(IstListenFeld(FeldsteuerungObjektId.Person, 29), AnwesenheitFeldId.PersonReserveWm5).
				IfAppend(IstListenFeld(FeldsteuerungObjektId.Person, 30), AnwesenheitFeldId.PersonReserveStr1).
				IfAppend(IstListenFeld(FeldsteuerungObjektId.Person, 31), AnwesenheitFeldId.PersonReserveStr2).
				IfAppend(IstListenFeld(FeldsteuerungObjektId.Person, 32), AnwesenheitFeldId.PersonReserveStr3).
				IfAppend(IstListenFeld(FeldsteuerungObjektId.Person, 33), AnwesenheitFeldId.PersonReserveStr4).
				IfAppend(IstListenFeld(FeldsteuerungObjektId.Person, 34), AnwesenheitFeldId.PersonReserveStr5).
				Concat(
				[
					AnwesenheitFeldId.Tuername,
					AnwesenheitFeldId.Tuernummer,
					AnwesenheitFeldId.TuerStandort
				]).
				IfAppend(IstListenFeld(FeldsteuerungObjektId.Tuer, 12), AnwesenheitFeldId.TuerReserveWm1).
				IfAppend(IstListenFeld(FeldsteuerungObjektId.Tuer, 13), AnwesenheitFeldId.TuerReserveWm2).
				IfAppend(IstListenFeld(FeldsteuerungObjektId.Tuer, 14), AnwesenheitFeldId.TuerReserveWm3).
				IfAppend(IstListenFeld(FeldsteuerungObjektId.Tuer, 15), AnwesenheitFeldId.TuerReserveWm4).
				IfAppend(IstListenFeld(FeldsteuerungObjektId.Tuer, 16), AnwesenheitFeldId.TuerReserveWm5).
				IfAppend(IstListenFeld(FeldsteuerungObjektId.Tuer, 17), AnwesenheitFeldId.TuerReserveStr1).
				IfAppend(IstListenFeld(FeldsteuerungObjektId.Tuer, 18), AnwesenheitFeldId.TuerReserveStr2).
				IfAppend(IstListenFeld(FeldsteuerungObjektId.Tuer, 19), AnwesenheitFeldId.TuerReserveStr3).
				IfAppend(IstListenFeld(FeldsteuerungObjektId.Tuer, 20), AnwesenheitFeldId.TuerReserveStr4).
				IfAppend(IstListenFeld(FeldsteuerungObjektId.Tuer, 21), AnwesenheitFeldId.TuerReserveStr5).
				Append((AnwesenheitFeldId)30).Cast<ushort>()],
			FeldsteuerungObjektId.ZkzAktionsliste => [..new FeldId[]
			{
				FeldId.DatumUndUhrzeit,
				FeldId.KategorieZkz,
				FeldId.DetailInformation,
				FeldId.Zusatzinformation
			}.Cast<ushort>()],
			_ => [..EntityProperties.FeldIds]
		};
	}
}

/*
 * Static part of the permissions manager: include lists for the DTO conversion of the link types,
 * the single-permission kinds carried on the identification medium and a database query over them,
 * plus two helpers. The status helper folds a set of part statuses into one status and records the
 * permission only when that status changed. The expression helper expands a LinqKit predicate for
 * EF and offers a lazily compiled in-memory twin.
 */
#pragma warning disable (Naming Styles)
#region

using System.Linq.Expressions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Filter;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using LinqKit;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;

#endregion

namespace blueControlAPI.Datamodell.DataManager;

/// <inheritdoc cref="IBerechtigungenManager"/>
#pragma warning disable CA1506
public partial class BerechtigungenManager : BaseDataManager<Berechtigung, BerechtigungDTO>,
	IBerechtigungenManager
{
	/// <summary>
	/// Each entry such as b =&gt; b.Aktor names a navigation to include; an empty list includes
	/// none.
	/// </summary>
	private static readonly IReadOnlyCollection<
		Expression<Func<AktorZuBerechtigungsgruppenbaustein, object>>> PropertiesToIncludeForAktorZuBerechtigungsgruppenbausteinDto =
			[b => b.Aktor];

	private static readonly IReadOnlyCollection<
		Expression<Func<AktorZuBerechtigungsgruppe, object>>>
		PropertiesToIncludeForAktorZuBerechtigungsgruppeDto = [b => b.Aktor];

	private static readonly IReadOnlyCollection<
		Expression<
			Func<BerechtigungsgruppenbausteinZuBerechtigungsgruppe, object>>>
		PropertiesToIncludeForBerechtigungsgruppenbausteinZuBerechtigungsgruppeDto =
			[];

	private static readonly IReadOnlyCollection<
		Expression<Func<Gruppenschliessung, object>>>
		PropertiesToIncludeForGruppenschliessungDto = [];

	private static readonly IReadOnlyCollection<
		Expression<Func<Einzelschliessung, object>>>
		PropertiesToIncludeForEinzelschliessungDto = [b => b.Aktor];

	/// <summary>
	/// Read by ExistsZeitlicheEinzelschliessungAnOfflineTkAsync, where EF turns Contains into a SQL
	/// membership test on Berechtigungsart.
	/// </summary>
	internal static readonly IReadOnlyList<BerechtigungsArtEinzelschliessung>
		VnEinzelschliessungenAufDemIdentmedium =
		[
			BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZpVariabel,
			BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp1,
			BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp2,
			BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp3,
			BerechtigungsArtEinzelschliessung
				.EinzelschliessungVnAnOfflineTkVersioniert
		];

	/// <summary>
	/// Whether any single permission for an offline component is stored, of the kinds carried on the
	/// identification medium (<see cref="VnEinzelschliessungenAufDemIdentmedium"/>), which limit the
	/// locking in time.
	/// </summary>
	public async Task<bool> ExistsZeitlicheEinzelschliessungAnOfflineTkAsync() =>
		await DbContext.Einzelschliessungen.AnyAsync(e => VnEinzelschliessungenAufDemIdentmedium.Contains(e.Berechtigungsart));

	internal static void AddToListAndSetStatusBasedOnStatusList(
		List<Berechtigung> itemsZuAktualisieren, Berechtigung zuordnung,
		HashSet<BerechtigungsStatus> statusList)
	{
		// Fehler outranks Offen, and otherwise the lowest enum value wins: an empty set gives
		// Abgeschlossen, {Abgeschlossen, Fehler} gives Fehler, and {Offen} gives Offen.
		var status = statusList switch
		{
			{ Count: 0 } => BerechtigungsStatus.Abgeschlossen,
			{ Count: 1 } => statusList.First(),
			_ when statusList.Contains(BerechtigungsStatus.Fehler) =>
				BerechtigungsStatus.Fehler,
			_ when statusList.Contains(BerechtigungsStatus.Offen) =>
				BerechtigungsStatus.Offen,
			_ => statusList.Min()
		};
		// Unchanged permissions are left out, so the list collects only rows needing an update, at
		// most one per call.
		if (zuordnung.Status != status)
		{
			zuordnung.Status = status;
			itemsZuAktualisieren.Add(zuordnung);
		}
	}

#pragma warning restore CA1506
	internal static (Expression<Func<T, bool>>, Lazy<Func<T, bool>>)
		ExpandExpression<T>(Expression<Func<T, bool>> expression)
	{
		// Expand inlines LinqKit Invoke calls so EF can translate the tree.
		expression = expression.Expand();
		// Compile runs only on first access to Value, so database-only callers never pay for it.
		return (expression, new Lazy<Func<T, bool>>(expression.Compile));
	}
}

/*
 * Records one system history entry (its kind, software version and short description) and turns
 * the kind into localized text. ListQueryParameters carries the paging, kind filter and free-text
 * filter for listing entries.
 */
using blueControl.Interceptors;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Resources.Localization;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.Datamodell.DTO;

public class SysteminfoHistorieDTO : BaseDataFieldsDTO
{
	/// <summary>
	/// Maps each defined kind to its fixed L10n key; any other value, such as one cast from an
	/// undefined integer, falls back to a lookup by property name built from ToStringKennungen.
	/// </summary>
	public static string KennungenUebersetzen(Kennungen kennung, IStringLocalizer<L10n> loc) =>
		kennung switch
		{
			Kennungen.Initialisierung   => loc.ValueForKey(L10n.SystemHistorieKennung.Initialisierung),
			Kennungen.Installation      => loc.ValueForKey(L10n.SystemHistorieKennung.Installation),
			Kennungen.Update            => loc.ValueForKey(L10n.SystemHistorieKennung.Update),
			Kennungen.Schulung          => loc.ValueForKey(L10n.SystemHistorieKennung.Schulung),
			Kennungen.Inbetriebnahme    => loc.ValueForKey(L10n.SystemHistorieKennung.Inbetriebnahme),
			Kennungen.RemoteService     => loc.ValueForKey(L10n.SystemHistorieKennung.RemoteService),
			Kennungen.VorOrtService     => loc.ValueForKey(L10n.SystemHistorieKennung.VorOrtService),
			Kennungen.Sonstiges         => loc.ValueForKey(L10n.SystemHistorieKennung.Sonstiges),
			Kennungen.UpdateComplete    => loc.ValueForKey(L10n.SystemHistorieKennung.UpdateComplete),
			_                           => loc.ValueForPropertyName(typeof(L10n.SystemHistorieKennung), kennung.ToStringKennungen())
		};

	/// <summary>
	/// Members carry implicit values 0 to 8 in declaration order, so inserting or reordering
	/// members changes their stored numbers.
	/// </summary>
	public enum Kennungen
	{
		Initialisierung,
		Installation,
		Update,
		Schulung,
		Inbetriebnahme,
		RemoteService,
		VorOrtService,
		Sonstiges,
		UpdateComplete
	}
	
	/// <summary>
	/// Paging parameters for the history list; SortBy, the kind filter and the text filter all
	/// default to empty rather than null.
	/// </summary>
	public class ListQueryParameters : PagingQueryParameters
	{
		public override string SortBy { get; set; } = "";
		public List<Kennungen> Kennungen { get; set; } = [];
		public string FilterText { get; set; } = "";
	}


	public Kennungen Kennung { get; set; }
	public string? VersionSoftware { get; set; }
	public DateTime? TimestampSoftware { get; set; }
	public string? Kurzbeschreibung { get; set; }
   	
}

/*
 * A list row summarising one BDE file by its counts and import flags, with its paging query
 * parameters nested inside.
 */
using blueControlAPI.Helper;
namespace blueControlAPI.Datamodell.DTO;

public class BdeDateiListDTO
{
	public class ListQueryParameters : PagingQueryParameters
	{ 
		/// <summary>
		/// When the caller gives no SortBy, lists sort by Erstellt, the row's nullable creation
		/// time.
		/// </summary>
		public override string SortBy { get; set; } = "Erstellt";
	}
	public required long Id { get; set; }
	public required long BdeDateiAuftragsnummer { get; set; }
	public int IdentmedienCount { get; set; }
	public int TuerkomponentenCount { get; set; }
	public bool AlleTuerkomponentenImportiert { get; set; }
	public bool AlleIdentmedienImportiert { get; set; }
	public DateTime? Erstellt { get; set; }
}

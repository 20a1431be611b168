/*
 * List rows for the components of a BDE file. A shared base holds the ID, LanbeNex, depot flag and
 * Zusatzkennung. It is extended once for door components and once for ident media, each adding its
 * own Bauform enum and name fields.
 */
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DTO;

public class BdeKomponentenListDTO
{
	public class ListQueryParameters : PagingQueryParameters
	{
		/// <summary>
		/// SortBy defaults to empty here, unlike the BDE file list. TrennzeichenTuernamen and
		/// Auftragsnummer travel along with the paging values.
		/// </summary>
		public override string SortBy { get; set; } = "";
		public string TrennzeichenTuernamen { get; set; } = string.Empty;
		public long Auftragsnummer { get; set; }
	}
	public required long Id { get; set; }
	public long LanbeNex { get; set; }
	public bool Depot { get; set; }
	public string Zusatzkennung { get; set; } = "";
}

public class BdeTuerkomponentenListDTO : BdeKomponentenListDTO
{
	public TuerkomponenteDTO.Bauformen Bauform { get; set; }
	public string Tuername { get; set; } = string.Empty;
	public string Produktname { get; set; } = string.Empty;
}

public class BdeIdentmedienListDTO : BdeKomponentenListDTO
{
	public SchliessmediumDTO.Bauformen Bauform { get; set; }
	public string Nachname { get; set; } = string.Empty;
	public string Vorname { get; set; } = string.Empty;
}

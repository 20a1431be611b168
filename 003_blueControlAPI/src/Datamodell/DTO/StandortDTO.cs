/*
 * Holds a location's region link and contact details on top of the shared value-set fields, with
 * numeric ids for its fields.
 */
using AutoMapper;
using blueControlAPI.Resources.Localization;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.Datamodell.DTO;

public class StandortDTO : WertemengeDTO
{

	/// <summary>
	/// Ids run from Auswahl 0 to Geaendert 12; AbwZeitZone has no entry here.
	/// </summary>
	public enum FeldId : ushort
	{
		Auswahl = 0,
		Bezeichnung = 1,
		Beschreibung = 2,
		RegionId = 3,
		Strasse = 4,
		Plz = 5,
		Ort = 6,
		Telefon = 7,
		Mobil = 8,
		Fax = 9,
		Email = 10,
		Internet = 11,       
		Geaendert = 12
	}

	public long RegionId { get; set; }
	public string Strasse { get; set; }
	public string Plz { get; set; }
	public string Ort { get; set; }
	public string Telefon { get; set; }
	public string Mobil { get; set; }
	public string Fax { get; set; }
	public string Email { get; set; }
	public string Internet { get; set; }
	public string AbwZeitZone { get; set; }
    
}

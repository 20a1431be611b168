/*
 * Holds one contact entry of a system info header: its category, name, address and up to three
 * phone numbers and email addresses.
 */
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class SysteminfoAnsprechpartnerDTO : BaseDataFieldsDTO
{
	public enum PartnerKategorien { Firma, Ansprechpartner, Haendler }

	/// <summary>
	/// Id of the SysteminfoHeader this contact belongs to.
	/// </summary>
	public long SysteminfoHeaderId {get;set;}
	
	/// <summary>
	/// EnumDataType rejects numeric values outside the three defined categories.
	/// </summary>
	[EnumDataType(typeof(PartnerKategorien))]
	public PartnerKategorien PartnerKategorie {get;set;}
	public string? Vorname {get;set;}
	public string? Nachname {get;set;}
	public string? AdresseStrasse {get;set;}
	public string? AdressePlz {get;set;}
	public string? AdresseOrt {get;set;}
	public string? Telefonnummer1 {get;set;}
	public string? Telefonnummer2 {get;set;}
	public string? Telefonnummer3 {get;set;}
	public string? Email1 {get;set;}
	public string? Email2 {get;set;}
	public string? Email3 {get;set;}
    
}

/*
 * Adds nullable address and contact strings to the WertemengeDTO fields and numbers the fields in
 * a FeldId enum.
 */
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class FirmaDTO : WertemengeDTO
{
    /// <summary>
    /// The ushort ids run from 0 to 11 in ascending order, as the trailing comment requires;
    /// Auswahl and Geaendert have no property declared in this class.
    /// </summary>
    public enum FeldId : ushort {
        Auswahl = 0,    Bezeichnung = 1,  Beschreibung = 2, 
        Strasse = 3,    Plz = 4,          Ort = 5,  
        Telefon = 6,    Mobil = 7,        Fax = 8, 
        Email = 9,      Internet = 10,    Geaendert = 11       
    } // ShortIds, sortiert!
    
    public string? Strasse { get; set; }
    public string? Plz { get; set; }
    public string? Ort { get; set; }
    public string? Telefon { get; set; }
    public string? Mobil { get; set; }
    public string? Fax { get; set; }
    public string? Email { get; set; }
    public string? Internet { get; set; }
}

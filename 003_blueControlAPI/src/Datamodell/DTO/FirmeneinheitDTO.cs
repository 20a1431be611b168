/*
 * Adds a FirmaId reference and optional Bezeichnung and Beschreibung strings to the
 * BaseDataFieldsDTO fields.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DTO;

public class FirmeneinheitDTO : BaseDataFieldsDTO
{

  // FirmaId,Bezeichnung,Beschreibung,Geaendert
  
  public long FirmaId { get; set; }
  public string? Bezeichnung { get; set; }

  public string? Beschreibung { get; set; }

}

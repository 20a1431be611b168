/*
 * Describes a value set with a label and a description, and names its fields through FeldId.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.Interface;
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class WertemengeDTO : BaseDataFieldsDTO, IHasBezeichnung
{
	public enum FeldId : ushort
	{
		Auswahlfeld,
		Bezeichnung,
		Beschreibung,
		Geaendert
	}
	
	/// <summary>
	/// An empty label passes validation, but a null label fails it.
	/// </summary>
	[Required(AllowEmptyStrings = true)]
	public string Bezeichnung{ get; set; }

	public string Beschreibung { get; set; }
}

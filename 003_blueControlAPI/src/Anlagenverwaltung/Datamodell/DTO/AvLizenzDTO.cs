using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Anlagenverwaltung.Datamodell.DTO;

/// <summary/>
public class AvLizenzDTO() : BaseDataFieldsDTO, ILizenzDTO
{
	#region ILizenzDTO
	/// <summary>
	/// Add-On module (LizenzModule)
	/// </summary>
	public LizenzDTO.Modulnummern Modulnummer { get; set; }

	/// <summary>
	/// Modul value, e.g. number of users (LizenzModule)
	/// </summary>
	public int? Modulwert { get; set; }

	/// <summary>
	/// License key
	/// </summary>
	public string? Lizenzkey { get; set; }

	/// <summary>
	/// Init vector (Iv) of License key
	/// </summary>
	public string? InitVector { get; set; }
	#endregion
}

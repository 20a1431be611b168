using blueControlAPI.Datamodell.DTO;
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Anlagenverwaltung.Datamodell.DTO;

/// <summary>
/// Dto for an installation.
/// </summary>
public class AnlageDTO : BaseDataFieldsDTO
{
	#region Compatibility Id's
	/// <summary>
	/// The vaule of the attribute erstell_db_id in the old database.
	/// </summary>
	public long? ErstelltDatenbankId { get; set; }

	/// <summary>
	/// The vaule of the attribute gedat_db_id in the old database.
	/// </summary>
	public long? GeaendertDatenbankId { get; set; }
	#endregion

	/// <summary>
	/// Specifies the encryption type used to protect pin key.
	/// </summary>
	public enum DbKeyEncryptionType
	{
		/// <summary>
		/// No encryption is applied. The PIN or database key is stored or transmitted in plain text, which is not recommended for production environments.
		/// </summary>
		Keine = 0,
		/// <summary>
		/// Argon2AESGCM encryption.
		/// </summary>
		Argon2AESGCM = 1,
		/// <summary>
		/// TPM (Trusted Platform Module) encryption.
		/// </summary>
		TPM = 2,
	}
	/// <summary>
	/// Number plant
	/// </summary>
	public string? Anlagennummer { get; set; }
	/// <summary>
	/// Description for installation
	/// </summary>
	[MaxLength(50)]
	public string? Beschreibung { get; set; }
}

/*
 * Carries the settings for a BDE file import and for a BDE file upload. BdeDateiAuftragsnummer is
 * required on both, so neither object can be created without it.
 */
namespace blueControlAPI.Datamodell.DTO;

public class BdeImportDTO
{
	public required long BdeDateiAuftragsnummer { get; set; }
	public int BdeDateiVersion { get; set; }
	/// <summary>
	/// Both ID lists start empty rather than null, so an import object built without them holds
	/// zero entries.
	/// </summary>
	public List<long> IdentmedienWhuids { get; set; } = new List<long>();
	public bool IdentmedienInsDepot { get; set; }
	public int PersonalnummerStartIndex { get; set; }
	public List<long> TuerkomponentenWhuids { get; set; } = new List<long>();
	public string TrennzeichenTuernamen { get; set; } = string.Empty;
	public bool TuerkomponentenInsDepot { get; set; }
	public int TuernummerStartIndex { get; set; }
	public long StandortId { get; set; }
}

public class BdeUploadDTO
{
	public required long BdeDateiAuftragsnummer { get; set; }
	public int BdeDateiVersion { get; set; }
	public bool IdentmedienExist { get; set; }
	public bool TuerkomponentenExist { get; set; }
	public int PersonalnummerStartIndex { get; set; }
	public int TuernummerStartIndex { get; set; }
}

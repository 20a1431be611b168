/*
 * Wraps the upload data with a StandortId and a TrennzeichenTuernamen that defaults to an empty
 * string.
 */
namespace blueControlAPI.Datamodell.BDE;

public class BdeImportDaten
{
    public BdeUploadDaten UploadDaten { get; set; }

    public long StandortId { get; set; }
    public string TrennzeichenTuernamen { get; set; } = "";
}

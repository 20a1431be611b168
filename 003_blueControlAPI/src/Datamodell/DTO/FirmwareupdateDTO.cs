/*
 * Holds a complete firmware update record on top of BaseDataFieldsDTO. It stores the firmware and
 * minimum version as separate int triplets, the build time, the file name, the raw Updatedaten
 * bytes, internal notes, a critical flag and release notes in six languages, plus a list of
 * compatible hardware versions. FwVersion and MinBcVersion are not stored; they are rebuilt from
 * their triplets on every read.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;

namespace blueControlAPI.Datamodell.DTO;

public class FirmwareupdateDTO : BaseDataFieldsDTO
{
    /// <summary>
    /// The list is get-only and starts empty, so it is never null; callers add entries to it rather
    /// than replace it.
    /// </summary>
    public ICollection<FirmwareupdateKompatibilitaetDTO> 
        FirmwareupdateKompatibilitaeten { get; } =
              new List<FirmwareupdateKompatibilitaetDTO>();
    
    public required int    FwVersionMajor    { get; set; }
    public required int    FwVersionMinor    { get; set; }
    public required int    FwVersionPatch    { get; set; }
    /// <summary>
    /// Invariant culture keeps the dotted form the same under any current culture; for example, 2,
    /// 10, 3 gives "2.10.3".
    /// </summary>
    public string FwVersion => 
            // ReSharper disable once HeapView.BoxingAllocation
            string.Create(CultureInfo.InvariantCulture, $"{FwVersionMajor}.{FwVersionMinor}.{FwVersionPatch}");

    public required DateTime ZeitstempelBuild    { get; set; } 
    public required string Dateiname             { get; set; } 
    /// <summary>
    /// FirmwareupdateHeader.GetSignature takes a span named updatedaten and returns its last 64
    /// bytes.
    /// </summary>
    public required byte[] Updatedaten           { get; set; } 
    public required int MinBcVersionMajor        { get; set; } 
    public required int MinBcVersionMinor        { get; set; } 
    public required int MinBcVersionPatch        { get; set; } 
    public string MinBcVersion => 
            // ReSharper disable once HeapView.BoxingAllocation
            string.Create(CultureInfo.InvariantCulture, $"{MinBcVersionMajor}.{MinBcVersionMinor}.{MinBcVersionPatch}");

    public required string InternalNotes            { get; set; } 
    public required bool CriticalUpdate             { get; set; } 
    public required string ReleaseNotesDe           { get; set; } 
    public required string ReleaseNotesEn           { get; set; } 
    public required string ReleaseNotesEs           { get; set; } 
    public required string ReleaseNotesFr           { get; set; } 
    public required string ReleaseNotesNl           { get; set; }    
    public required string ReleaseNotesPl           { get; set; } 
}

/*
 * Carries the same update metadata as FirmwareupdateDTO but without the Updatedaten bytes and
 * InternalNotes. The scheduling DTOs for touch terminals, Tuerkomponenten and Zkz embed it as
 * their Firmwareupdate. Versions are stored as int triplets, and the dotted strings are computed
 * on each read.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;

namespace blueControlAPI.Datamodell.DTO;

public class FirmwareupdateKurzDTO : BaseDataFieldsDTO
{
    /// <summary>
    /// Get-only and initialised empty, so it is never null; compatibilities are added to the
    /// existing list.
    /// </summary>
    public ICollection<FirmwareupdateKompatibilitaetDTO> 
        FirmwareupdateKompatibilitaeten { get; } = 
              new List<FirmwareupdateKompatibilitaetDTO>();
    
    public required int    FwVersionMajor    { get; set; }
    public required int    FwVersionMinor    { get; set; }
    public required int    FwVersionPatch    { get; set; }
    /// <summary>
    /// For example, 1, 0 and 12 give "1.0.12" under any culture.
    /// </summary>
    public string FwVersion => 
            // ReSharper disable once HeapView.BoxingAllocation
            string.Create(CultureInfo.InvariantCulture, $"{FwVersionMajor}.{FwVersionMinor}.{FwVersionPatch}");

    public required DateTime ZeitstempelBuild { get; set; } 
    public required string Dateiname          { get; set; } 
    public required int MinBcVersionMajor     { get; set; } 
    public required int MinBcVersionMinor     { get; set; } 
    public required int MinBcVersionPatch     { get; set; } 
    /// <summary>
    /// Built the same way from the minimum version triplet.
    /// </summary>
    public string MinBcVersion => 
            // ReSharper disable once HeapView.BoxingAllocation
            string.Create(CultureInfo.InvariantCulture, $"{MinBcVersionMajor}.{MinBcVersionMinor}.{MinBcVersionPatch}");

    /// <summary>
    /// The required modifier forces an object initializer to set this and every other required
    /// member.
    /// </summary>
    public required bool CriticalUpdate             { get; set; } 
    public required string ReleaseNotesDe           { get; set; } 
    public required string ReleaseNotesEn           { get; set; } 
    public required string ReleaseNotesEs           { get; set; } 
    public required string ReleaseNotesFr           { get; set; } 
    public required string ReleaseNotesNl           { get; set; }    
    public required string ReleaseNotesPl           { get; set; } 
}

/*
 * Summarises one firmware update with hardware, firmware and minimum version triplets, each also
 * exposed as a dotted string built on every read. It also holds a release date, a critical flag, a
 * single ReleaseNotes string and the number of affected components.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;

namespace blueControlAPI.Datamodell.DTO;

public class FirmwareupdateInfoDTO : BaseDataFieldsDTO
{
    public required int HwVersionSystemId      { get; set; }
    public required int HwVersionTypId         { get; set; }
    public required int HwVersionIteration     { get; set; }

    /// <summary>
    /// For example, 3, 1 and 2 give "3.1.2" under any culture.
    /// </summary>
    public string HwVersion => 
            //ReSharper disable once HeapView.BoxingAllocation
            string.Create(CultureInfo.InvariantCulture, $"{HwVersionSystemId}.{HwVersionTypId}.{HwVersionIteration}");

    public required int    FwVersionMajor      { get; set; }
    public required int    FwVersionMinor      { get; set; }
    public required int    FwVersionPatch      { get; set; }

    public string FwVersion => 
            //ReSharper disable once HeapView.BoxingAllocation
            string.Create(CultureInfo.InvariantCulture, $"{FwVersionMajor}.{FwVersionMinor}.{FwVersionPatch}");

    public required int MinBcVersionMajor        { get; set; } 
    public required int MinBcVersionMinor        { get; set; } 
    public required int MinBcVersionPatch        { get; set; } 

    public string MinBcVersion => 
            // ReSharper disable once HeapView.BoxingAllocation
            string.Create(CultureInfo.InvariantCulture, $"{MinBcVersionMajor}.{MinBcVersionMinor}.{MinBcVersionPatch}");


    public required DateTime ReleaseDate { get; set; }
    public required bool    CriticalUpdate       { get; set; }
    /// <summary>
    /// Holds one notes string, unlike the per-language fields of FirmwareupdateDTO.
    /// </summary>
    public required string  ReleaseNotes         { get; set; }
    public required int AffectedKomponentenCount { get; set; }
}

/*
 * Describes one hardware version as three ints, joined into a dotted HwVersion string with
 * invariant culture; FirmwareupdateDTO and FirmwareupdateKurzDTO hold lists of it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;

namespace blueControlAPI.Datamodell.DTO;

public class FirmwareupdateKompatibilitaetDTO : BaseDataFieldsDTO
{
    public int HwVersionSystemId      { get; set; }
    public int HwVersionTypId         { get; set; }
    public int HwVersionIteration     { get; set; }

    public string HwVersion => 
            //ReSharper disable once HeapView.BoxingAllocation
            string.Create(CultureInfo.InvariantCulture, $"{HwVersionSystemId}.{HwVersionTypId}.{HwVersionIteration}");
}

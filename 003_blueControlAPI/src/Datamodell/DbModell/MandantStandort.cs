/*
 * Link entity for table tblMandantStandort. Each row joins one Mandant to one Standort by their
 * ids and forms the Mandant's Standorte list.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblMandantStandort")]
public class MandantStandort: BaseDataFields
{
    [Column("mandant_id")]
    [ForeignKey(nameof(MandantId))]
    public required long MandantId { get; set; }

    /// <summary>
    /// Not nullable and not initialized, so it is null until it is set or loaded.
    /// </summary>
    public Mandant Mandant { get; set; }

    [Column("standort_id")]
    [ForeignKey(nameof(StandortId))]
    public required long StandortId { get; set; }

    public Standort? Standort { get; set; }
}

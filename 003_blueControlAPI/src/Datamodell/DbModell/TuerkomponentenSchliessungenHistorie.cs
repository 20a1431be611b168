/*
 * Maps table tblTuerkomponentenSchliessungenHistorie, one row per closing-count event with its
 * event type and time, an optionally linked Tuerkomponente and the counters. GetDataManager
 * resolves ITuerkomponentenSchliessungenHistorieManager; unlike the battery history, this type
 * offers no Feldsteuerung object id.
 */
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblTuerkomponentenSchliessungenHistorie")]
public class TuerkomponentenSchliessungenHistorie : BaseDataFields, IHasDataManager<TuerkomponentenSchliessungenHistorie>
{
    [Column("Tuerkomponente_id")]
    [ForeignKey("TuerkomponenteId")]
    public long? TuerkomponenteId { get; set; }
    public Tuerkomponente? Tuerkomponente { get; set; }

    [Column("event_erzeugt")]
    public DateTime EventErzeugt { get; set; }

    [Column("event_typ")]
    public TuerkomponentenSchliessungenHistorieDTO.EventTypen EventTyp { get; set; }

    [Column("anzahlschliessungen")]
    public uint Anzahlschliessungen { get; set; }

    [Column("batterieanzahlschliessungen")]
    public uint? Batterieanzahlschliessungen { get; set; }

    public static new IBaseDataManager<TuerkomponentenSchliessungenHistorie>
        GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<ITuerkomponentenSchliessungenHistorieManager>();
    }
}

/*
 * Maps table tblTuerkomponentenAktionen, one row per action of a given AktionType against a
 * Tuerkomponente. Each row has a creation time, a byte payload and links to the creating and
 * changing Benutzer, and GetDataManager resolves ITuerkomponentenAktionManager.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblTuerkomponentenAktionen")]
public class TuerkomponentenAktion : BaseDataFields, IHasDataManager<TuerkomponentenAktion>
{
    [Required]
    [Column("type")]
    public TuerkomponentenAktionDTO.Type AktionType { get; set; }
    [Required]
    public DateTime UhrzeitErstellt { get; set; } = DateTime.UtcNow;

    [Column("tuerkomponente_Id")]
    [ForeignKey("TuerkomponenteId")]
    public long TuerkomponenteId { get; set; }
    public Tuerkomponente Tuerkomponente { get; set; }

    [Column("aktion_payload")]
    public byte[] AktionPayload { get; set; } = new byte[1];

    public Benutzer GeaendertBenutzer { get; set; }
    public Benutzer ErstelltBenutzer { get; set; }

    public static new IBaseDataManager<TuerkomponentenAktion> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<ITuerkomponentenAktionManager>();
    }
}

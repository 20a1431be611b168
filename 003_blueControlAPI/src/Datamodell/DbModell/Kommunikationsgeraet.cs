/*
 * Entity for tblKommunikationsgeraete holding a device's name, notes, manufacturer, optional
 * password and network address. Its static members give generic code its data manager and
 * field-control id.
 */
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    /// <summary>
    /// COM server through which door components are reached, addressed by host and TCP port.
    /// </summary>
    [Table("tblKommunikationsgeraete")]
    public class Kommunikationsgeraet : BaseDataFields, IHasBezeichnung, IHasDataManager<Kommunikationsgeraet>, IHasFeldsteuerungObjektId<Kommunikationsgeraet>
    {
        [Required]
        [Column("bezeichnung")]
        public string Bezeichnung { get; set; } = null!;

        [Column("bemerkungen")]
        public string? Bemerkungen { get; set; }

        [Column("comserver_hersteller_cbnr")]
        public COMServerHersteller COMServerHerstellerCbNr { get; set; }

        /// <summary>
        /// Nullable, so a device may have no password.
        /// </summary>
        [Column("passwort")]
        public string? Passwort { get; set; }

        /// <summary>
        /// Required; it is paired with Port to address the device.
        /// </summary>
        [Required]
        [Column("ip_or_host")]
        public string IpOrHost { get; set; } = null!;

        /// <summary>
        /// A plain int with no Range attribute, so this model applies no port range check.
        /// </summary>
        [Column("port")]
        public int Port { get; set; }

        public static IBaseDataManager<Kommunikationsgeraet> GetDataManager(IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<IKommunikationsgeraeteManager>();

        public static FeldsteuerungObjektId GetFeldsteuerungObjektId()
            => FeldsteuerungObjektId.Kommunikationsgeraet;
    }
}

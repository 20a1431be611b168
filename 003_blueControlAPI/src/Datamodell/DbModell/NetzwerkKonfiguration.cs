/*
 * Entity for table tblNetzwerkKonfigurationen holding one network setup for a Programmiergeraet:
 * the access type, host and IP fields, port, Wi-Fi name, authentication and key, IP configuration
 * and an active flag. Length and range attributes bound the port and Wi-Fi fields. GetDataManager
 * gives generic code its manager.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblNetzwerkKonfigurationen")]
public class NetzwerkKonfiguration: BaseDataFields, IHasBezeichnung, IHasDataManager<NetzwerkKonfiguration>
{
    [Column("bezeichnung")]
    public string Bezeichnung { get; set; } = "";

    [Column("geraete_id"), ForeignKey(nameof(Geraet))]
    public long GeraeteId { get; set; }
    /// <summary>
    /// The backing field lets the Geraet getter fail loudly instead of returning null.
    /// </summary>
    private Programmiergeraet? _geraet;
    /// <summary>
    /// Reading Geraet before it is assigned or loaded throws InvalidOperationException, although
    /// GeraeteId may already hold a value.
    /// </summary>
    public Programmiergeraet Geraet { get => _geraet ?? throw new InvalidOperationException("Uninitialized property: " + nameof(Geraet)); set => _geraet = value; }

    [Column("konfig_type")]
    [Required]
    public NetworkType NetworkAccessType { get; set; }

    [Column("fqdn")]
    public string? Fqdn { get; set; }

    [Column("ip")]
    public string? Ip { get; set; }

    [Column("maske")]
    public string? Maske { get; set; }

    [Column("gateway")]
    public string? Gateway { get; set; }

    /// <summary>
    /// Null is allowed; a set value must lie between 0 and 65535.
    /// </summary>
    [Column("port")]
    [Range(0, 65535)]
    public int? Port { get; set; }

    [Column("ssid")]
    [MaxLength(32)]
    public string? Ssid { get; set; } 

    /// <summary>
    /// A new object defaults to IpKonfiguration.IpV4.
    /// </summary>
    [Column("ip_konfig")]
    public IpKonfiguration IpKonfigCbNr { get; set; } = IpKonfiguration.IpV4;

    [Column("wifi_auth")]
    public WifiAuthentication? AuthCbNr { get; set; }

    /// <summary>
    /// Limited to 64 characters, as Ssid is limited to 32.
    /// </summary>
    [Column("wifi_key")]
    [MaxLength(64)]
    public string? WifiKey { get; set; }

    [Column("is_active")]
    public bool IsActive { get; set; }

    public static IBaseDataManager<NetzwerkKonfiguration> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<INetzwerkKonfigurationManager>();
    }
}

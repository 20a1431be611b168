using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

/// <summary>
/// Data for adding an access control centre. Either Host and Port or a KommunikationsgeraetId
/// gives the connection.
/// </summary>
public class ZkzAddDTO
{
    [Required(AllowEmptyStrings = true)]
    public string Bezeichnung { get; set; } = string.Empty;

    public uint LanbeNex { get; set; }

    public bool Aktiv { get; set; }

    public long StandortId { get; set; }

    public string? Host { get; set; }

    public int? Port { get; set; }

    public long? KommunikationsgeraetId { get; set; }
}

/*
 * Describes a communication device with its name, notes, COM server maker, optional password and
 * network endpoint; AddConnectionParams carries the same data for creating a connection.
 */
using blueControlAPI.Helper;
using blueControlAPI.Helper.Attributes.Validation;
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class KommunikationsgeraetDTO : BaseDataFieldsDTO
{
    /// <summary>
    /// Numbers the columns 0 to 6 in declaration order, with 0 as the selection field.
    /// </summary>
    public enum FeldId : UInt16
    {
        Auswahlfeld = 0,
        COMServerHersteller = 1,
        Bezeichnung = 2,
        Bemerkungen = 3,
        IpAdresse = 4,
        Port = 5,
        Geaendert = 6
    }

    /// <summary>
    /// The required keyword forces callers to set it when the object is initialized, while
    /// [Required] also rejects null or empty strings during model validation.
    /// </summary>
    [Required]
    public required string Bezeichnung { get; set; }

    public string? Bemerkungen { get; set; }

    [Required]
    public COMServerHersteller COMServerHerstellerCbNr { get; set; }

    public string? Passwort { get; set; }

    [IpOrHostname]
    public required string IpOrHost { get; set; }

    [TcpPort]
    public required int Port { get; set; }

    public class AddConnectionParams
    {
        [Required]
        [IpOrHostname]
        public required string Host { get; set; }

        [Required]
        [TcpPort]
        public int Port { get; set; }

        public required string Bezeichnung { get; set; }

        /// <summary>
        /// Defaults to an empty string, so callers may leave remarks out.
        /// </summary>
        public string Bemerkungen { get; set; } = string.Empty;

        public required COMServerHersteller COMServerHerstellerCbNr { get; set; }

        public string? Passwort { get; set; }
    }
}

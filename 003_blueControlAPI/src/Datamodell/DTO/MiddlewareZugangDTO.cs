/*
 * Describes a middleware access entry for a user, with an active flag and an optional expiry date.
 */
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class MiddlewareZugangDTO : BaseDataFieldsDTO
{
    public required string Name { get; set; }
    public long BenutzerId { get; set; }
    public bool Aktiv { get; set; }
    public DateTime? Ablaufdatum { get; set; }
    public string? Beschreibung { get; set; }

    /// <summary>
    /// Access logs are kept 7 to 30 days, 14 by default.
    /// </summary>
    [Range(7, 30)]
    public int AccessLogRetention { get; set; } = 14;

    /// <summary>
    /// Security logs are kept 7 to 366 days, 180 by default.
    /// </summary>
    [Range(7, 366)]
    public int SecurityLogRetention { get; set; } = 180;
}

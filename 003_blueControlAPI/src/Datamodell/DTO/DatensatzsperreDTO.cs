using System.ComponentModel.DataAnnotations;


namespace blueControlAPI.Datamodell.DTO;


/// <summary>
/// Record lock: at most one user holds a lock on a given Objekt and IndexId pair.
/// </summary>
public class DatensatzsperreDTO : BaseDataFieldsDTO
{
    /// <summary>
    /// Name der gesperrten Tabelle
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string Objekt { get; set; } = null!;


    /// <summary>
    /// Id des Datensatzes in der gesperrten Tabelle
    /// </summary>
    [Required]
    public long IndexId { get; set; }


    /// <summary>
    /// Benutzer, der die Sperre besitzt
    /// </summary>
    [Required]
    public long BenutzerId { get; set; }
}

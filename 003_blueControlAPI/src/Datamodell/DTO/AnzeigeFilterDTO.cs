/*
 * Stores a filter name of at most 30 characters and its filter string for a required object id,
 * with a user id and all-users flag.
 */
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class AnzeigeFilterDTO : BaseDataFieldsDTO
{
    public long? BenutzerId { get; set; }
    public bool AlleBenutzer { get; set; }

    [Required]
    public FeldsteuerungDTO.FeldsteuerungObjektId ObjektId { get; set; }

    [MaxLength(30)]
    public string FilterBezeichnung { get; set; } = "";

    public string FilterString { get; set; } = "";
}

/*
 * Names a Benutzergruppe and the Berechtigungsobjekt ids for a bulk change.
 */
namespace blueControlAPI.Datamodell.DTO;

public class MehrfachAenderungDataDTO
{
    public long BenutzergruppeId { get; set; }
    public List<BenutzergruppeBerechtigungDTO.BerechtigungsobjektId> BerechtigungsobjektList { get; set; }
}

/*
 * Extends the installation summary with companies, users and per-location summaries of doors, door
 * components, persons and identification media. Every added list is nullable and may be left
 * unset.
 */
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DTO;

public class SystemExtendedAnlagenInfoDTO : SystemAnlagenInfoDTO
{
    public List<FirmaDTO>? Firmen { get; set; }
    public List<UserSummary>? UserSummary { get; set; }
    public List<StandortComponentSummary>? StandortTuerenSummary { get; set; }
    public List<DoorComponentStandortSummary>? StandortTuerkomponentenSummary { get; set; }
    public List<StandortComponentSummary>? StandortPersonenSummary { get; set; }
    public List<IdentificationMediaStandortSummary>? StandortSchliessmedienSummary { get; set; }
    public List<StandortTuerkomponente>? StandortTuerkomponentenList { get; set; }
    public List<StandortDTO>? StandortSummary { get; set; }
}

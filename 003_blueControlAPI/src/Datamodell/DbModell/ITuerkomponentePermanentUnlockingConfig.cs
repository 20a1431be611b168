/*
 * Contract with a get-only Id and settable, all-nullable settings: an operating mode, presence
 * signal interval and times, a permanent-release switch with its mode and relative switch-off
 * time, and optional time profile and calendar references.
 */
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Datamodell.DbModell;

public interface ITuerkomponentePermanentUnlockingConfig
{
    long Id { get; }
    TuerkomponenteDTO.Betriebsarten? Betriebsart { get; set; }
    bool? DfgPraesenzSignalAktiv { get; set; }
    int? DfgPraesenzSignalInterval { get; set; }
    int? DfgPraesenzAbsenzzeit { get; set; }
    int? DfgPraesenzNachlaufzeit { get; set; }
    bool? MitDauerfreigabe { get; set; }
    TuerkomponenteDTO.DauerfreigabeModi? ArtDauerfreigabeCbNr { get; set; }
    int? DfgRelativeAbschaltzeit { get; set; }
    long? ZeitprofildauerfreigabeId { get; set; }
    int? Praesenzzeit { get; set; }
    long? DfgKalenderId { get; set; }
}

/*
 * Static holder for FeldId, a ushort enum of field ids from Auswahl (0) to ZkzModulAdresse (4).
 */
namespace blueControlAPI.Datamodell.DTO;

public static class ZkzTuerkomponentenZuordnungDTO
{
    public enum FeldId : ushort
    {
        Auswahl = 0,

        Bauform,

        Tuername,

        LanbeNex,

        ZkzModulAdresse,
    }
}

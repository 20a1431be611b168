/*
 * Carries one door command payload together with its transaction and component numbers.
 */
namespace blueControlAPI.Worker;

public class PgCommand
{
    public uint TransaktionsId;
    public long KomponentenId;
    public long LanbeNex;
    /// <summary>
    /// Must be set in the object initializer; omitted numeric fields stay zero.
    /// </summary>
    public required Resources.ApiStructs.Door.CmdList.IApiDoorCmdData DataCommand;
}

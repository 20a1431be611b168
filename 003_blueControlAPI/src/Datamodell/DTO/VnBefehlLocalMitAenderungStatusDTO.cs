/*
 * Adds a change-status list, empty by default, to a local command.
 */
namespace blueControlAPI.Datamodell.DTO;

public sealed class VnBefehlLocalMitAenderungStatusDTO : VnBefehlLocalDTO
{
	public List<AenderungStatusDTO> AenderungsStatus { get; set; } = [];
}

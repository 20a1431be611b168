/*
 * Extends a command with a transaction id, a viral flag and counts of selected, booked and
 * successfully responding ident media. Its list parameters add an optional IsViral filter.
 */
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DTO;

public class VnBefehlGlobalDTO : VnBefehlDTO
{
	public uint TransactionId { get; set; }
	public bool IsViral { get; set; }
	public int IdentmedienAusgewaehltCount { get; set; }
	public int IdentmedienAufgebuchtCount { get; set; }
	public int SuccessResponsesCount { get; set; }
	
	public sealed class ListQueryParameters : BaseListQueryParameters
	{
		public bool? IsViral { get; set; }
	}
}

public sealed class VnBefehlGlobalMitAenderungStatusDTO : VnBefehlGlobalDTO
{
	public List<AenderungStatusDTO> AenderungsStatus { get; set; } = [];
}

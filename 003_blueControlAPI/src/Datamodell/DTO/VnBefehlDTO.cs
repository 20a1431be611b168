/*
 * Defines the shared shape of a command: its scope (local, global or viral), validity, type,
 * status, payload and size on the ident medium. It also defines paging parameters for listing
 * commands. The base parameters sort by ValidUntil by default, and every HashSet filter starts
 * empty.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class VnBefehlDTO : BaseDataFieldsDTO
{
	public enum BefehlsTyp
	{
		Local = 0,
		Global = 1,
		Viral = 2
	}

	public BefehlsTyp Typ{ get; set; }
	
	public bool ExecuteBeforeAccessCheck { get; set; }
	public DateTime ValidUntil { get; set; }
	public VnBefehlType CommandType { get; set; }
	public VnBefehlStatus CommandStatus { get; set; }
	[MaxLength(512)]
	public required string Daten { get; set; }
	public ushort? CommandSizeOnIdentmedium { get; set; }

	/// <summary>
	/// Adds scope, door-id and door-component-id filters to the base filters.
	/// </summary>
	public sealed class CombinedListQueryParameters : BaseListQueryParameters
	{
		public HashSet<BefehlsTyp> Type { get; set; } = [];
		public HashSet<long> TuerId { get; set; } = [];
		public HashSet<long> TuerkomponenteId { get; set; } = [];
	}
	public abstract class BaseListQueryParameters : PagingQueryParameters
	{
		public override string SortBy { get; set; } = nameof(ValidUntil);
		public bool? StillValid { get; set; }
		
		public HashSet<VnBefehlType> CommandType { get; set; } = [];

		public HashSet<VnBefehlStatus> CommandStatus { get; set; } = [];
		
		public short? MaxCommandSizeOnIdentmedium { get; set; }
	}
}

public sealed class VnBefehlMitAenderungStatusDTO : VnBefehlDTO
{
	public List<AenderungStatusDTO> AenderungsStatus { get; set; } = [];
}

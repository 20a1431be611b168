/*
 * Links a local command to one ident medium with booking and execution times and an optional error
 * response code and text.
 */
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DTO;

public class VnBefehlLocalIdentmediumDTO : BaseDataFieldsDTO
{
	private SchliessmediumDTO? _identmedium;

	public long IdentmediumId { get; set; }
	public SchliessmediumDTO Identmedium
	{
		// Throws InvalidOperationException if this is read before it is assigned.
		get => _identmedium ?? throw new InvalidOperationException($"Uninitialized property: {nameof(Identmedium)}");
		set => _identmedium = value;
	}
	/// <summary>
	/// Unlike the global variant this id is not nullable, so it reads as 0 when it was never set.
	/// </summary>
	public long AufbuchungMitAid { get; set; }
	public DateTime? BookUpTime { get; set; }
	public DateTime? ExecutionTime { get; set; }
	
	public uint? ErrorResponseCode;
	public string? ErrorResponseText;
	
	public class ListQueryParameters : PagingQueryParameters
	{
		public override string SortBy { get; set; } = nameof(ExecutionTime);
	}
}

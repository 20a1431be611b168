/*
 * Links a global command to one ident medium, with booking times, execution time and a count of
 * programmed door components.
 */
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DTO;

public class VnBefehlGlobalIdentmediumDTO : BaseDataFieldsDTO
{
	private SchliessmediumDTO? _identmedium;

	public long IdentmediumId { get; set; }
	/// <summary>
	/// Reading this before assignment throws InvalidOperationException. Setting IdentmediumId alone
	/// does not fill it.
	/// </summary>
	public SchliessmediumDTO Identmedium
	{
		get => _identmedium ?? throw new InvalidOperationException($"Uninitialized property: {nameof(Identmedium)}");
		set => _identmedium = value;
	}
	/// <summary>
	///     If null, the identmedium has not been booked up to date
	/// </summary>
	public long? AufbuchungMitAid { get; set; }
	public DateTime? BookUpTime { get; set; }
	public DateTime? BookDownTime { get; set; }
	public DateTime? ExecutionTime { get; set; }
	public long ProgrammierteTuerkomponenten { get; set; }

	public class ListQueryParameters : PagingQueryParameters
	{
		public override string SortBy { get; set; } = nameof(ExecutionTime);
	}
}

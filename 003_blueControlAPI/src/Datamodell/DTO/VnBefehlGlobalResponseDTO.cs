/*
 * Records one door component's response to a global command, optionally tied to an ident medium,
 * with execution time and result. The list parameters filter by ident-medium ids and sort by
 * ExecutionTime by default.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DTO;

public class VnBefehlGlobalResponseDTO : BaseDataFieldsDTO
{
	private TuerkomponenteKurzDTO? _tuerkomponente;

	public long TuerkomponenteId { get; set; }
	/// <summary>
	/// Unlike the nullable Identmedium, this must be assigned before it is read, or the getter
	/// throws InvalidOperationException.
	/// </summary>
	public TuerkomponenteKurzDTO Tuerkomponente
	{
		get => _tuerkomponente ?? throw new InvalidOperationException($"Uninitialized property: {nameof(Tuerkomponente)}");
		set => _tuerkomponente = value;
	}
	public long? IdentmediumId { get; set; }
	public SchliessmediumDTO? Identmedium { get; set; }
	public DateTime? ExecutionTime { get; set; }
	public VnBefehlResult Result { get; set; }
	
	public class ListQueryParameters : PagingQueryParameters
	{
		public bool MitBerechtigtenTuerkomponenten { get; set; }
		public override string SortBy { get; set; } = nameof(ExecutionTime);
		public HashSet<long> Identmedium { get; set; } = [];
	}
}

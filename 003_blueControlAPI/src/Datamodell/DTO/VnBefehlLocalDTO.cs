/*
 * Extends a command with a transaction id, a single target door component and counts of selected
 * and booked ident media. Its list parameters add door and door-component id filters.
 */
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DTO;

public class VnBefehlLocalDTO : VnBefehlDTO
{
	private TuerkomponenteKurzDTO? _tuerkomponente;

	public uint TransactionId { get; set; }
	public long TuerkomponenteId { get; set; }
	public TuerkomponenteKurzDTO Tuerkomponente
	{
		// Throws InvalidOperationException if this is read before it is assigned.
		get => _tuerkomponente ?? throw new InvalidOperationException($"Uninitialized property: {nameof(Tuerkomponente)}");
		set => _tuerkomponente = value;
	}
	public int IdentmedienAusgewaehltCount { get; set; }
	public int IdentmedienAufgebuchtCount { get; set; }
	
	public sealed class ListQueryParameters : BaseListQueryParameters
	{
		public HashSet<long> TuerId { get; set; } = [];
		public HashSet<long> TuerkomponenteId { get; set; } = [];
	}
}

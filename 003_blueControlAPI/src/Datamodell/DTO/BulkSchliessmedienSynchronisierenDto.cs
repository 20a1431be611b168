/*
 * Carries a sequence of long ids; the explicit init property replaces the one generated from the
 * positional parameter.
 */
using System.Collections.Generic;

namespace blueControlAPI.Datamodell.DTO;

public record BulkSchliessmedienSynchronisierenDto(IEnumerable<long> Schliessmedien)
{
    public IEnumerable<long> Schliessmedien { get; init; } = Schliessmedien;
}

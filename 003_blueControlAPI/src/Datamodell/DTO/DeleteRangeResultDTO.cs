using blueControlAPI.Datamodell.DbModell;


namespace blueControlAPI.Datamodell.DTO;


/// <param name="IdsDeleted">
/// Die Ids, die gefunden und mxl. gemappt wurden, wurden ohne Probleme gelöscht.
/// </param>
/// <param name="IdsNotFound">
/// Die Ids, die deswegen, weil sie ggf. bereits gelöscht wurden, (<see cref="StandardErrorDto.ErrorCode.RecordNotFound"/>)
/// nicht mxl. gemappt werden konnten.
/// </param>
/// <param name="IdsWithAssignments">
/// Die Ids, die aufgrund vorhandener Zuweisungen nicht gelöscht werden konnten oder die die Anzahl der angehängten
/// Berechtigungen impliziert hätten.
/// <remarks>
/// In diesem Fall wurden keine Id gelöscht, auch wenn es welche gegeben hätte, die gelöscht werden können.
/// Wenn es solche Ids nicht gibt, ist diese Property leer.
/// </remarks>
/// </param>
/// <param name="IdsWithErrors">
/// Die Ids, die wegen fehlender Berechtigung oder beispielsweise wegen Validation-Fehlern nicht gelöscht werden konnten.
/// <remarks>
/// Ist dieses Property leer (<see cref="Dictionary{TKey,TValue}"/>.<see cref="Dictionary{TKey,TValue}.Count">Count</see>),
/// kann mit "Success" geantwortet werden.
/// </remarks>
/// </param>
public record DeleteRangeResultDTO(HashSet<long> IdsDeleted, HashSet<long> IdsNotFound,
    HashSet<long> IdsWithAssignments, Dictionary<long, StandardErrorDto> IdsWithErrors);

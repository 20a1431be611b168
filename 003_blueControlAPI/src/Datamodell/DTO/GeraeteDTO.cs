/*
 * Immutable record with id, type, optional COM server maker, name and network fields; Ip defaults
 * to empty, Port, Fqdn and Geaendert to null.
 */
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DTO;

public record GeraeteDTO(
  long Id,
  // ReSharper disable once InconsistentNaming
  long? LanbeNex,
  GeraeteType TypeCbNr,
  COMServerHersteller? COMServerHerstellerCbNr,
  string Bezeichnung,
  string Ip = "",
  int? Port = null,
  string? Fqdn = null,
  DateTime? Geaendert = null)
{   
  /// <summary>
  /// Paging parameters add an optional TypeCbNr filter and sort by Id by default.
  /// </summary>
  public class ListQueryParameters : PagingQueryParameters
  {
    public GeraeteType? TypeCbNr { get; set; }
    public override string SortBy { get; set; } = "Id";
  }
}

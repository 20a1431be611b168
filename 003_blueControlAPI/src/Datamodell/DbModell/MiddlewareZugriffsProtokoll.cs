/*
 * Entity for table tblMiddlewareZugriffsProtokoll. Each row records one request with its required
 * start time, method and route, and optionally its finish time, status code, response text, client
 * IP and the ids of the MiddlewareZugang and Benutzer involved. GetDataManager gives generic code
 * its manager.
 */
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblMiddlewareZugriffsProtokoll")]
public class MiddlewareZugriffsProtokoll : BaseDataFields, IHasDataManager<MiddlewareZugriffsProtokoll>
{
    [Column("start")]
    public required DateTime Start { get; set; }

    [Column("fertig")]
    public DateTime? Fertig { get; set; }

    [Column("middleware_zugang_id")]
    public long? MiddlewareZugangId { get; set; }

    [Column("benutzer_id")]
    public long? BenutzerId { get; set; }

    /// <summary>HTTP-Request-Methode (<c>GET</c>, <c>POST</c>, ...).</summary>
    [Column("request_method")]
    public required string RequestMethod { get; set; }

    [Column("route")]
    public required string Route { get; set; }

    /// <summary>
    /// The property is named StatusCode but is stored in column http_antwort_code.
    /// </summary>
    [Column("http_antwort_code")]
    public int? StatusCode { get; set; }

    /// <summary>
    /// Response text is kept here; the security log has EventType in its place.
    /// </summary>
    [Column("response")]
    public string? Response { get; set; }

    [Column("client_ip")]
    public string? ClientIp { get; set; }

    public static IBaseDataManager<MiddlewareZugriffsProtokoll> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<IMiddlewareZugriffsProtokollManager>();
    }
}

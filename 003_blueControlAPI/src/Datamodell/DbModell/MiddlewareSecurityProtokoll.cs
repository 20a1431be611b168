/*
 * Entity for table tblMiddlewareSecurityProtokoll. Each row records one request with its required
 * start time, method and route, and optionally its finish time, status code, event type, client IP
 * and the ids of the MiddlewareZugang and Benutzer involved. GetDataManager gives generic code its
 * manager.
 */
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblMiddlewareSecurityProtokoll")]
public class MiddlewareSecurityProtokoll : BaseDataFields, IHasDataManager<MiddlewareSecurityProtokoll>
{
    [Column("start")]
    public required DateTime Start { get; set; }

    /// <summary>
    /// Nullable, unlike Start, so a row can exist before a finish time is known.
    /// </summary>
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

    [Column("event_type")]
    public string? EventType { get; set; }

    [Column("client_ip")]
    public string? ClientIp { get; set; }

    public static IBaseDataManager<MiddlewareSecurityProtokoll> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<IMiddlewareSecurityProtokollManager>();
    }
}

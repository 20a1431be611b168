using blueControlAPI.ComTask.Component;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.General;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

/// <summary>
/// Typ für Transaktione-Handler, die TAP-Operationen beim Agent auskuesen
/// </summary>
public interface ITapComTaskSingleTransaktionHandler : IComTaskSingleTransaktionHandler
{
    /// <summary>
    /// Every CanHandle call through IComTaskTransaktionHandler lands here, so an implementing class
    /// cannot widen or narrow the check by declaring its own CanHandle.
    /// </summary>
    bool IComTaskTransaktionHandler.CanHandle( Transaktion transaktion, ComTaskComponent component ) => CanHandle( transaktion, component, TransaktionsTyp, TransaktionArt );

    /// <summary>
    /// Standardimplementierung von <see cref="IComTaskTransaktionHandler.CanHandle( Transaktion, ComTaskComponent )"/>. 
    /// Bei Überschreibung der ehemaligen wird diese Standardimplementierung beim Methodenaufruf in dieser genesteten Schnittstelle nicht mit beeinflusst, es gelten
    /// nur die Eigenschaften und Implementierungen <see cref="TransaktionsTyp"/> und <see cref="TransaktionArt"/>.
    /// </summary>
    protected static new bool CanHandle( Transaktion transaktion, ComTaskComponent component, TransaktionsTyp transaktionsTyp, int transaktionArt ) => (
        component.Type == ComTaskComponentType.Tuerkomponente
        && transaktion.TransaktionsArt == transaktionArt
        && transaktion.Transaktionstyp == transaktionsTyp
    ); 

    /// <summary>
    /// Only released transactions (online, automatic or manual) are turned into TAP requests.
    /// </summary>
    bool IComTaskTransaktionHandler.IsAppropriateStatus( TransaktionsStatus transaktionsStatus ) => (
        transaktionsStatus == TransaktionsStatus.OnlineFreigegeben
        || transaktionsStatus == TransaktionsStatus.AutomatischFreigegeben
        || transaktionsStatus == TransaktionsStatus.ManuellFreigegeben
    );

    Task<ComTaskTransaktionHandlerResult> IComTaskSingleTransaktionHandler.MakeSyncRequestsForTransaktionAsync(
        IApiEnvironment apiEnvironment,
        Transaktion transaktion,
        ComTaskComponent component 
    ){
        // Checked again here because callers may skip CanHandle; an unmatched transaction throws
        // instead of producing a request.
        if ( ! this .CanHandle( transaktion, component ) )
        {
            throw new InvalidOperationException( $"Cannot handle transaction with id {transaktion.Id} for component {component}" );
        }
                
        // The component id is passed on as the Tuerkomponente id, which holds because CanHandle
        // admitted only Tuerkomponente components.
        return MakeTapSyncRequestsForTransaktionAsync( apiEnvironment, transaktion, component.Id );
    }

    /// <summary>
    /// Erstellt die benötigten <see cref="ComTaskSyncRequest"/>s, die zur Abarbeitung der gegebenen Transaktion durch den Agenten nötig sind.
    /// </summary>
    /// <param name="apiEnvironment">API-Umgebung mit <see cref="IApiEnvironment.ResolveService{T}"/> für Services</param>
    /// <param name="transaktion">Zu verarbeitende, von <see cref="CanHandle( Transaktion, ComTaskComponent )"/> akzeptierte Transaktion</param>
    /// <param name="tuerkomponenteId">ID der Türkomponente, zu der die Transaktion gehört</param>
    /// <returns>SyncRequests</returns>
    Task<ComTaskTransaktionHandlerResult> MakeTapSyncRequestsForTransaktionAsync( IApiEnvironment apiEnvironment, Transaktion transaktion, long tuerkomponenteId );
}

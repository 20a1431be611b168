using blueControlAPI.ComTask.Component;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.General;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

/// <summary>
/// Typ für Transaktione-Handler, die ZKZ-Operationen beim Agent auskuesen
/// </summary>
public interface IZkzComTaskSingleTransaktionHandler : IComTaskSingleTransaktionHandler
{
    bool IComTaskTransaktionHandler.CanHandle( Transaktion transaktion, ComTaskComponent component ) => CanHandle( transaktion, component, TransaktionsTyp, TransaktionArt );

    /// <summary>
    /// Standardimplementierung von <see cref="IComTaskTransaktionHandler.CanHandle( Transaktion, ComTaskComponent )"/>. 
    /// Bei Überschreibung der ehemaligen wird diese Standardimplementierung beim Methodenaufruf in dieser genesteten Schnittstelle nicht mit beeinflusst, es gelten
    /// nur die Eigenschaften und Implementierungen <see cref="TransaktionsTyp"/> und <see cref="TransaktionArt"/>.
    /// </summary>
    protected static new bool CanHandle( Transaktion transaktion, ComTaskComponent component, TransaktionsTyp transaktionsTyp, int transaktionArt) => (
        transaktion.TransaktionsArt == transaktionArt
        && transaktion.Transaktionstyp == transaktionsTyp
        && (component.Type == ComTaskComponentType.Zkz || ((component is ComTaskTuerkomponente tuerkomponente) && tuerkomponente.ZkzId.HasValue))
    );

    /// <summary>
    /// Same released-status rule as the TAP handlers.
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
        if ( ! this .CanHandle( transaktion, component ) )
        {
            throw new InvalidOperationException( $"Cannot handle transaction with id {transaktion.Id} for component {component}" );
        }

        // For a door component the request goes to the Zkz it hangs on; otherwise the component is
        // the Zkz itself and its own id is used.
        long zkzId = component is ComTaskTuerkomponente tuerkomponente && tuerkomponente.ZkzId.HasValue ? tuerkomponente.ZkzId.Value : component.Id;

        return MakeZkzSyncRequestsForTransaktionAsync( apiEnvironment, transaktion, zkzId ); 
    }

    /// <summary>
    /// Erstellt die benötigten <see cref="ComTaskSyncRequest"/>s, die zur Abarbeitung der gegebenen Transaktion durch den Agenten nötig sind.
    /// </summary>
    /// <param name="apiEnvironment">API-Umgebung mit <see cref="IApiEnvironment.ResolveService{T}"/> für Services</param>
    /// <param name="transaktion">Zu verarbeitende, von <see cref="CanHandle( Transaktion, ComTaskComponent )"/> akzeptierte Transaktion</param>
    /// <param name="zkzId">ID des ZKZ, auf den die Transaktion angewendet werden soll</param>
    /// <returns>SyncRequests</returns>
    Task<ComTaskTransaktionHandlerResult> MakeZkzSyncRequestsForTransaktionAsync( IApiEnvironment apiEnvironment, Transaktion transaktion, long zkzId );
}

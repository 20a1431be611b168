/*
 * Turns a TAP firmware-update transaction into sync requests. After the hardware type is checked,
 * GetFirmwareupdateToInstall parses the version strings and asks the firmware manager for an
 * update of the Tuerkomponente and one for its Steuereinheit. With neither update, the transaction
 * is marked finished at once. Otherwise the Steuereinheit request comes first, the component
 * request second, and a ReadComponentInfo request is appended. If only one update exists, its
 * request carries the transaction id; if both exist, both get RequestId 0.
 */
using blueControlAPI.ComTask.Request.Factory;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

/// <summary>
/// Handler für Transaktionen mit TAP-Firmwareupdates, erzeugt <see cref="WhComm.Tap.UpdateFirmwareCommand"/>; Optimistische Triplets versus Updates in Datenbank
/// </summary>
public class TapFirmwareupdateTransaktionHandler : BaseTuerkomponenteTapComTaskSingleTransaktionHandler
{
    public override TransaktionsTyp TransaktionsTyp => TransaktionsTyp.FirmwareupdateVn;
    public override int TransaktionArt => 0;

    protected override Task<ComTaskTransaktionHandlerResult> MakeTapSyncRequestsForTransaktionAsync( IApiEnvironment apiEnvironment, Transaktion transaktion, Tuerkomponente tuerkomponente, ITuerkomponentenManager manager )
    {
        // Only the GtLxe10s and GtLxeac hardware types pass. The message casts the id to the
        // nullable HardwareTyp enum, so an unset id prints as empty text.
        if ( tuerkomponente.HardwareversionTypId is not (
                (int)HardwareTyp.GtLxe10s or (int)HardwareTyp.GtLxeac
            ) )
        {
            throw new FwUpdateForDifferentHardwareVersion( $"HW-Typ: {(HardwareTyp?)tuerkomponente.HardwareversionTypId}" );
        }

        var (swupdate, steuereinheitSwupdate) = GetFirmwareupdateToInstall( apiEnvironment, transaktion, tuerkomponente );

        // Returning MarkTransactionAsFinishedImmediately with no requests closes the transaction
        // without contacting the agent.
        if ( steuereinheitSwupdate is null && swupdate is null )
        {
            return Task.FromResult( new ComTaskTransaktionHandlerResult()
            {
                MarkTransactionAsFinishedImmediately = true
            } );
        }

        // The factory instance is needed only for the ReadComponentInfo request; the two firmware
        // requests come from static factory methods.
        IComTaskTapSyncRequestFactory cTmgr = apiEnvironment.ResolveService<IComTaskTapSyncRequestFactory>();

        List<ComTaskSyncRequest> requests = new( 2 );

        // A Steuereinheit update is sent only when the component is flagged
        // MitAnbindungSteuereinheit and has a LanbeNexSteuereinheit address, which is used as the
        // target.
        if ( steuereinheitSwupdate != null
            && tuerkomponente is not null
            && tuerkomponente.MitAnbindungSteuereinheit == true
            && tuerkomponente.LanbeNexSteuereinheit is not null
        ){
            var steuereinheitRequest = ComTaskTapSyncRequestFactory.MakeUpdateAttachedComponentFirmwareRequest(
                WhComm.Tap.UpdateAttachedComponentFirmwareCommand.Types.AttachedComponentType.Steuereinheit, tuerkomponente.LanbeNexSteuereinheit.Value, steuereinheitSwupdate.Updatedaten
            );
            steuereinheitRequest.RequestId = (swupdate is null) ? (ulong)transaktion.Id : 0; // Wenn es nur ein Firmware-Update gibt, kann hier direkt die Transaktion als beendet angesehen werden
            requests.Add( steuereinheitRequest );
        }

        if ( swupdate != null )
        {
            var firmwareRequest = ComTaskTapSyncRequestFactory.MakeUpdateFirmwareRequest( swupdate.Updatedaten );
            // Example: if there is no Steuereinheit update, this request takes the transaction id.
            // If there is one, it gets 0 even when the Steuereinheit request was skipped above.
            firmwareRequest.RequestId = (steuereinheitSwupdate is null) ? (ulong)transaktion.Id : 0; // Wenn es nur ein Firmware-Update gibt, kann hier direkt die Transaktion als beendet angesehen werden
            requests.Add( firmwareRequest );
        }

        // The list can still be empty here. That happens when only a Steuereinheit update exists
        // but the component lacks the Steuereinheit link or address. An empty list is then
        // returned without ReadComponentInfo.
        if ( requests.Count > 0 )
        {
            requests.Add( cTmgr.MakeReadComponentInfoRequest() );
        }

        return Task.FromResult( new ComTaskTransaktionHandlerResult()
        {
            SyncRequests = requests.AsReadOnly()
        } );
    }

    private (Firmwareupdate? tuerkomponenteSwupdate, Firmwareupdate? steuereinheitSwupdate) GetFirmwareupdateToInstall( IApiEnvironment apiEnvironment, Transaktion transaktion, Tuerkomponente tuerkomponente )
    {
        var fwMgr = apiEnvironment.ResolveService<IFirmwareupdatesManager>();

        // The component's hardware and firmware versions are mandatory, and each one that fails to
        // parse throws its own exception type.
        if ( !VersionTriplet.TryParse( tuerkomponente.Hardwareversion, out var hwVer ) )
        {
            throw new HwVersionStringInvalid( $"Hardware version string '{tuerkomponente.Hardwareversion}' invalid" );
        }
        if ( !VersionTriplet.TryParse( tuerkomponente.Firmwareversion, out var fwVer ) )
        {
            throw new FwVersionStringInvalid( $"Firmware version string '{tuerkomponente.Firmwareversion}' invalid" );
        }

        VersionTriplet? hwCtrlVer = null;
        VersionTriplet? fwCtrlVer = null;

        // The Steuereinheit versions are optional: a null or empty string leaves the triplet null.
        // A non-empty string that fails to parse throws, as for the component versions.
        if ( !string.IsNullOrEmpty( tuerkomponente.HardwareversionSteuereinheit )
            && !VersionTriplet.TryParse( tuerkomponente.HardwareversionSteuereinheit, out hwCtrlVer )
        ){
            throw new HwVersionStringInvalid( $"Hardware version string '{tuerkomponente.HardwareversionSteuereinheit}' invalid" );
        }
        if ( !string.IsNullOrEmpty( tuerkomponente.FirmwareversionSteuereinheit )
            && !VersionTriplet.TryParse( tuerkomponente.FirmwareversionSteuereinheit, out fwCtrlVer )
        ){
            throw new FwVersionStringInvalid( $"Firmware version string '{tuerkomponente.FirmwareversionSteuereinheit}' invalid" );
        }

        // Transaktion.Daten is read as an optional firmwareupdate id. For example, "42" gives 42,
        // while empty or non-numeric text passes null to the manager.
        long? latestTransactionFirmwareupdateId = long.TryParse( transaktion.Daten, out long firmwareId ) ? firmwareId : null;

        return fwMgr.FindLatestFirmwareupdatesToApplyInOrder( hwVer, fwVer, hwCtrlVer, fwCtrlVer, latestTransactionFirmwareupdateId );
    }
}

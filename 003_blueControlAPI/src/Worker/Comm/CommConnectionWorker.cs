/*
 * Asks a connection service which device answers at a network address, or which devices can be
 * reached over a BXP or programming-adapter connection, and turns the answers into the
 * application's DTOs. GetConnectedDeviceTypeAsync validates host and port, sends one request, maps
 * error kinds and device types to a GeraeteDTO and checks the licence through IAnlagenInfo for COM
 * servers and ZKZ devices. The connection-path checks come as overloads: those taking a Benutzer
 * or a stream connection id build the connection object and delegate to the overload that takes
 * it. That overload sends a CheckConnectionPathRequest with a search depth. A "no device found"
 * error yields null results instead of an exception, while other errors are thrown. Info entries
 * are then picked from the response by type and converted by GetCommInfoDto.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using blueControlAPI.WhComm.Connection;
using static blueControlAPI.WhComm.Connection.Connection;
using blueControlAPI.Worker.CommClient;

namespace blueControlAPI.Worker.Comm;
/// <inheritdoc cref="ICommConnectionWorker"/>
public sealed class CommConnectionWorker : CommBaseWorker, ICommConnectionWorker
{
    /// <summary>
    /// Resolved once in the constructor; every request method in this worker goes through this one
    /// client.
    /// </summary>
    private readonly ConnectionClient _connectionClient;

    /// <inheritdoc cref="ICommConnectionWorker"/>
    public CommConnectionWorker(IApiEnvironment apiEnvironment) : base(apiEnvironment)
    {
        _connectionClient = ApiEnvironment.ResolveService<ConnectionClient>();
    }

    /// <summary>
    /// expectedResponseOrError is copied into the request unchanged, so a null argument leaves that
    /// request field null.
    /// </summary>
    public async Task<GeraeteDTO> GetConnectedDeviceTypeAsync(
        string ipOrHostname,
        int port,
        GetConnectedDeviceTypeResponseOrError? expectedResponseOrError = null)
    {
        // Either an invalid port or an invalid host ends the call with
        // NoValidIpOrHostAndPortFormat before any request is sent, and only then is the port cast
        // to uint below.
        if (!NetworkAddressHelper.IsValidPort(port) || !NetworkAddressHelper.IsValidIpOrHostname(ipOrHostname))
        {
            throw new NoValidIpOrHostAndPortFormat();
        }

        var request = new GetConnectedDeviceTypeRequest()
        {
            ViaIp = new ConnectionViaIp()
            {
                Host = ipOrHostname,
                Port = (uint)port,
            },
            ExpectedResponseOrError = expectedResponseOrError,
        };

        var response = await _connectionClient.GetConnectedDeviceTypeAsync(request);

        // Errors are handled before Response is read, because a reply carries either an error or a
        // response.
        if (response.Error is not null)
        {
            // A missing device raises GeraetNotFound, the same exception the default branch uses
            // for a type this switch does not know.
            if (response.Error.NoDeviceFoundError is not null)
            {
                throw new GeraetNotFound();
            }

            // An unknown device type is not an exception here; the caller gets a DTO marked
            // Unbekannt for the given host and port.
            if (response.Error.DeviceTypeUnknownError is not null)
            {
                // Returns the same shape as the Unknown case, without a Lanbenex or a vendor.
                return new GeraeteDTO(1, null, GeraeteType.Unbekannt, null, "", ipOrHostname, port, null, null);
            }

            // Any other error kind is passed to ThrowError.
            response.Error.ThrowError();
        }

        // The licence service is resolved only after an error-free reply, and only the ComServer
        // and Zkz branches consult it.
        var anlagenInfo = ApiEnvironment.ResolveService<IAnlagenInfo>();

        // Every DTO built here has 1 as its first argument and null as its last two. Only Bxp and
        // Zkz take the Lanbenex from the reply and set a display name ("BXP", "BE ZKZ").
        switch (response.Response.Type)
        {
            case GetConnectedDeviceTypeResponse.Types.Type.Bxp:
                return new GeraeteDTO(1, response.Response.Lanbenex, GeraeteType.Bxp,
                    null, "BXP", ipOrHostname, port, null, null);

            case GetConnectedDeviceTypeResponse.Types.Type.Comserver:
                // When the installation reports a basic licence, a COM server is rejected with
                // LicenceAtLeastAdvancedBasislizenzRequired.
                if (await anlagenInfo.IsBasicLizenzAsync())
                {
                    throw new LicenceAtLeastAdvancedBasislizenzRequired();
                }

                // WiesemannUndTheis maps to WundT and Moxa to Moxa. Any other vendor value maps to
                // Unbekannt, so an unrecognised vendor still yields a COM server DTO.
                var serverHersteller = response.Response.Vendor.Equals(GetConnectedDeviceTypeResponse.Types.Vendor.WiesemannUndTheis) ? COMServerHersteller.WundT :
                    response.Response.Vendor.Equals(GetConnectedDeviceTypeResponse.Types.Vendor.Moxa) ? COMServerHersteller.Moxa :
                    COMServerHersteller.Unbekannt;

                return new GeraeteDTO(1, null, GeraeteType.ComServer, serverHersteller, "", ipOrHostname, port, null, null);

            case GetConnectedDeviceTypeResponse.Types.Type.Zkz:
                // The test here is negated: a ZKZ is accepted only when the ultimate licence is
                // present, and otherwise LicenceUltimateBasislizenzRequired is thrown.
                if (!await anlagenInfo.IsUltimateLizenzAsync())
                {
                    throw new LicenceUltimateBasislizenzRequired();
                }

                return new GeraeteDTO(1, response.Response.Lanbenex, GeraeteType.Zkz,
                    null, "BE ZKZ", ipOrHostname, port, null, null);

            case GetConnectedDeviceTypeResponse.Types.Type.UnknownType:
                return new GeraeteDTO(1, null, GeraeteType.Unbekannt, null, "", ipOrHostname, port, null, null);

            default:
                throw new GeraetNotFound();
        }
    }

    /// <summary>
    /// Builds the BXP connection for this user and optional session, then runs the same check as
    /// the BxpConnection overload.
    /// </summary>
    public async Task<(CommInfoDTO? eKernV2Info, CommInfoDTO? bxpInfo, CommInfoDTO? etbInfo)> CheckProgrammabilityConnectionPathsAsync(Benutzer benutzer, string? userSessionId = null)
    {
        var bxpConnection = await MakeBxpConnectionAsync(benutzer, userSessionId);

        var result = await CheckProgrammabilityConnectionPathsAsync(bxpConnection);
        return result;
    }

    /// <summary>
    /// Same check, starting from an existing stream connection id; building the connection needs no
    /// await here.
    /// </summary>
    public async Task<(CommInfoDTO? eKernV2Info, CommInfoDTO? bxpInfo, CommInfoDTO? etbInfo)> CheckProgrammabilityConnectionPathsAsync(string streamConnectionId)
    {
        var bxpConnection = MakeBxpConnection(streamConnectionId);

        var result = await CheckProgrammabilityConnectionPathsAsync(bxpConnection);
        return result;
    }

    /// <summary>
    /// A single request at Progadapt depth gives up to three infos. Each tuple element is null when
    /// the reply has no entry of its type, and all three are null when no device is found.
    /// </summary>
    public async Task<(CommInfoDTO? eKernV2Info, CommInfoDTO? bxpInfo, CommInfoDTO? etbInfo)> CheckProgrammabilityConnectionPathsAsync(BxpConnection bxpConnection)
    {
        var request = new CheckConnectionPathRequest
        {
            BxpConnection = bxpConnection,
            SearchDepth = CheckConnectionPathRequest.Types.SearchDepth.Progadapt,
        };

        var response = await _connectionClient.CheckConnectionPathAsync(request);
        if (response.Error is { } error)
        {
            if (error.InfoCase == WhComm.Common.ErrorResponse.InfoOneofCase.NoDeviceFoundError)
            {
                return (null, null, null);
            }

            error.ThrowError();
        }

        var eKernV2 = GetCommInfoDto(response, CheckConnectionPathResponse.Types.Typ.Bxp); // Hier sind die Typen etwas irreführend, EKernV2 wird als BXP bezeichnet.
        var bxp = GetCommInfoDto(response, CheckConnectionPathResponse.Types.Typ.Bxprffe); // Hier sind die Typen etwas irreführend, BXP wird als EKernV2 bezeichnet.
        var etb = GetCommInfoDto(response, CheckConnectionPathResponse.Types.Typ.Progadapt);

        return (eKernV2, bxp, etbInfo: etb);
    }

    /// <summary>
    /// Builds the programming-adapter connection for the user and session, then delegates to the
    /// ProgadaptConnection overload.
    /// </summary>
    public async Task<CommInfoDTO?> CheckProgrammieradapterConnectionPathAsync(Benutzer benutzer, string? userSessionId = null)
    {
        var progadaptConnection = await MakeProgadaptConnectionAsync(benutzer, userSessionId);

        var result = await CheckProgrammieradapterConnectionPathAsync(progadaptConnection);
        return result;
    }

    /// <summary>
    /// Same check, starting from an existing stream connection id.
    /// </summary>
    public async Task<CommInfoDTO?> CheckProgrammieradapterConnectionPathAsync(string streamConnectionId)
    {
        var progadaptConnection = MakeProgadaptConnection(streamConnectionId);

        var result = await CheckProgrammieradapterConnectionPathAsync(progadaptConnection);
        return result;
    }

    /// <summary>
    /// Searches only down to the programming adapter and returns just its Progadapt entry, or null
    /// when none is reported or no device is found.
    /// </summary>
    public async Task<CommInfoDTO?> CheckProgrammieradapterConnectionPathAsync(ProgadaptConnection progadaptConnection)
    {
        var request = new CheckConnectionPathRequest
        {
            ProgadaptConnection = progadaptConnection,
            SearchDepth = CheckConnectionPathRequest.Types.SearchDepth.Progadapt,
        };

        var result = await CheckSingleConnectionPathAsync(request, CheckConnectionPathResponse.Types.Typ.Progadapt);
        return result;
    }

    /// <summary>
    /// Uses Door depth, and only the Door entry of the reply is returned.
    /// </summary>
    public async Task<CommInfoDTO?> CheckDoorConnectionPathAsync(Benutzer benutzer, string? userSessionId = null)
    {
        var request = new CheckConnectionPathRequest
        {
            ProgadaptConnection = await MakeProgadaptConnectionAsync(benutzer, userSessionId),
            SearchDepth = CheckConnectionPathRequest.Types.SearchDepth.Door,
        };

        var result = await CheckSingleConnectionPathAsync(request, CheckConnectionPathResponse.Types.Typ.Door);
        return result;
    }

    /// <summary>
    /// Uses ControlOrEtbMotorUnit depth and returns the door info together with the unit that
    /// reached it.
    /// </summary>
    public async Task<(CommInfoDTO? DoorInfo, CommInfoDTO? CommUnitInfo)> CheckDoorWithControlOrEtbMotorUnitConnectionPathAsync(Benutzer benutzer, string? userSessionId = null)
    {
        var request = new CheckConnectionPathRequest
        {
            ProgadaptConnection = await MakeProgadaptConnectionAsync(benutzer, userSessionId),
            SearchDepth = CheckConnectionPathRequest.Types.SearchDepth.ControlOrEtbMotorUnit,
        };

        var response = await _connectionClient.CheckConnectionPathAsync(request);
        // A "no device found" error gives (null, null). Any other error goes to ThrowIfError,
        // which is called on the possibly null Error.
        if (response.Error is { } error && error.InfoCase == WhComm.Common.ErrorResponse.InfoOneofCase.NoDeviceFoundError)
        {
            return (null, null);
        }

        response.Error.ThrowIfError();

        var doorInfo = GetCommInfoDto(response, CheckConnectionPathResponse.Types.Typ.Door);

        // The control unit wins: when it is present, an ETB motor unit entry in the same reply is
        // ignored, and the motor unit is used only when no control unit is listed.
        var commUnitInfo = GetCommInfoDto(response, CheckConnectionPathResponse.Types.Typ.ControlUnit)
                  ?? GetCommInfoDto(response, CheckConnectionPathResponse.Types.Typ.EtbMotorUnit);

        return (DoorInfo: doorInfo, CommUnitInfo: commUnitInfo);
    }

    /// <summary>
    /// Shared by the single-result checks: "no device found" gives null, any other error is passed
    /// to ThrowError, and otherwise the entry of expectedTyp is converted.
    /// </summary>
    private async Task<CommInfoDTO?> CheckSingleConnectionPathAsync(CheckConnectionPathRequest checkConnectionPathRequest, CheckConnectionPathResponse.Types.Typ expectedTyp)
    {
        var response = await _connectionClient.CheckConnectionPathAsync(checkConnectionPathRequest);
        if (response.Error is { } error)
        {
            if (error.InfoCase == WhComm.Common.ErrorResponse.InfoOneofCase.NoDeviceFoundError)
            {
                return null;
            }

            error.ThrowError();
        }

        var result = GetCommInfoDto(response, expectedTyp);
        return result;
    }

    /// <summary>
    /// Reads result.Response directly, so callers pass a reply only after its error has been
    /// handled. When several entries share the type, the first one in InfoList wins.
    /// </summary>
    private static CommInfoDTO? GetCommInfoDto(CheckConnectionPathResponseOrError result, CheckConnectionPathResponse.Types.Typ expectedTyp)
    {
        var dto = result.Response.InfoList.FirstOrDefault(i => i.Typ == expectedTyp);

        if (dto is not null)
        {
            return new CommInfoDTO
            {
                FirmwareVersion = dto.FwVersion,
                BootloaderVersion = dto.BlVersion,
                HardwareVersion = dto.HwVersion,
                Lanbenex = dto.Lanbenex,
                SystemNumber = dto.SystemNumber,
                HardwareType = FromWhCommVersionHardwareType(dto.HwType),
                LatencyInMilliseconds = dto.LatencyMs,
            };
        }

        return null;
    }

    /// <summary>
    /// Maps each listed communication-layer hardware type to exactly one application HardwareTyp.
    /// Any unlisted value throws ArgumentOutOfRangeException carrying that value, instead of
    /// falling back to a default.
    /// </summary>
    internal static HardwareTyp FromWhCommVersionHardwareType(WhComm.Common.HardwareType hardwareType) => hardwareType switch
    {
        WhComm.Common.HardwareType.Zyl01 => HardwareTyp.EKern01,
        WhComm.Common.HardwareType.Zyl21 => HardwareTyp.EKern21,
        WhComm.Common.HardwareType.EtbIm => HardwareTyp.EtbIm,
        WhComm.Common.HardwareType.OfflineLeser => HardwareTyp.OfflineLeser,
        WhComm.Common.HardwareType.Be6X => HardwareTyp.BE6x,
        WhComm.Common.HardwareType.Be80 => HardwareTyp.BE80,
        WhComm.Common.HardwareType.EtbIr => HardwareTyp.EtbIr,
        WhComm.Common.HardwareType.Steuereinheit => HardwareTyp.Steuereinheit,
        WhComm.Common.HardwareType.Tt35 => HardwareTyp.TT35Anzeigedisplay,
        WhComm.Common.HardwareType.EtbMotoreinheit => HardwareTyp.EtbMotoreinheit,
        WhComm.Common.HardwareType.OfflineLeserSr => HardwareTyp.OfflineLeserSr,
        WhComm.Common.HardwareType.Zkz => HardwareTyp.ZKZ,
        WhComm.Common.HardwareType.Tap => HardwareTyp.TAP,
        WhComm.Common.HardwareType.OnlineLeser => HardwareTyp.OnlineLeser,
        WhComm.Common.HardwareType.TapSr => HardwareTyp.TapSr,
        WhComm.Common.HardwareType.OnlineLeserSr => HardwareTyp.OnlineLeserSr,
        WhComm.Common.HardwareType.ProgAdapterV0V1 => HardwareTyp.Programmieradapter,
        WhComm.Common.HardwareType.BxpRfFrontend => HardwareTyp.BxpRfFrontend,
        WhComm.Common.HardwareType.BxpLinuxTx28 => HardwareTyp.BxpLinuxTx28,
        WhComm.Common.HardwareType.ProgAdapterV3V4 => HardwareTyp.ProgrammieradapterLayoutV3,
        WhComm.Common.HardwareType.BxpLinuxTxmp => HardwareTyp.BxpLinuxTxmp,
        WhComm.Common.HardwareType.BxpLinuxTxmpYocto5 => HardwareTyp.BxpLinuxTxmpYocto5,
        WhComm.Common.HardwareType.Bea => HardwareTyp.BEA,
        WhComm.Common.HardwareType.BsBxpLinuxTx28 => HardwareTyp.BsBxpLinuxTx28,
        WhComm.Common.HardwareType.BsBxpLinuxTxmp => HardwareTyp.BsBxpLinuxTxmp,
        WhComm.Common.HardwareType.BsBxpLinuxTxmpYocto5 => HardwareTyp.BsBxpLinuxTxmpYocto5,
        _ => throw new ArgumentOutOfRangeException(nameof(hardwareType), hardwareType, null),
    };
}

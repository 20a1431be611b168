// Stand-in of the communication server (stubs/WhCommServer, see README): the services that reach door components,
// central units (Zkz), programming devices (Bxp), identification media and their adapters. No device is behind the
// stand-in: each call succeeds with an answer made from its request (Reply), and a write or update reports it finished.
using blueControlAPI.WhComm.Common;
using Grpc.Core;
using Google.Protobuf;
using Bxp = blueControlAPI.WhComm.Bxp;
using Connection = blueControlAPI.WhComm.Connection;
using Door = blueControlAPI.WhComm.Door;
using EtbMotoreinheit = blueControlAPI.WhComm.EtbMotoreinheit;
using Progadapt = blueControlAPI.WhComm.Progadapt;
using Steuereinheit = blueControlAPI.WhComm.Steuereinheit;
using StreamComponentConnection = blueControlAPI.WhComm.StreamComponentConnection;
using Tap = blueControlAPI.WhComm.Tap;
using Transponder = blueControlAPI.WhComm.Transponder;
using Zkz = blueControlAPI.WhComm.Zkz;

namespace WhCommServer;

/// <summary>
/// Every method here answers at once, with nothing read from a device. Unary calls get Reply.Ok's
/// "response" case as an already completed task. Firmware updates write one message with its
/// "progress" case filled by Reply.With, and the door writes one "response" message; the server
/// stream closes when that write's task ends. Sync calls pass both streams and the call's
/// cancellation token to Reply.SyncAsync, which answers one request at a time until the client
/// stops sending. GetConnectedDeviceType returns the request's expected answer unchanged when the
/// request carries one.
/// </summary>
internal static class Answer
{
    public static Task<T> Ok<T>(IMessage request) where T : IMessage, new() => Task.FromResult(Reply.Ok<T>(request));

    public static Task Finished(IMessage request, IServerStreamWriter<UpdateFirmwareResponseOrError> responses) =>
        responses.WriteAsync(Reply.With<UpdateFirmwareResponseOrError>(request, "progress"));

    public static Task Written(IMessage request, IServerStreamWriter<Door.ComponentWriteProgressResponseOrError> responses) =>
        responses.WriteAsync(Reply.Ok<Door.ComponentWriteProgressResponseOrError>(request));
}

/// <summary>
/// Door components reached through a communication server (the API's communication tasks).
/// </summary>
public sealed class TapService : Tap.Tap.TapBase
{
    public override Task<OkResponseOrError> ResetComServer(Tap.ResetComServerRequest request, ServerCallContext context) =>
        Answer.Ok<OkResponseOrError>(request);

    public override Task Sync(IAsyncStreamReader<Tap.SyncRequest> requestStream, IServerStreamWriter<Tap.SyncResponse> responseStream, ServerCallContext context) =>
        Reply.SyncAsync(requestStream, responseStream, context.CancellationToken);
}

/// <summary>
/// Central units and their online readers (the API's communication tasks).
/// </summary>
public sealed class ZkzService : Zkz.Zkz.ZkzBase
{
    public override Task<Zkz.IdentifyResponseOrError> Identify(Zkz.IdentifyRequest request, ServerCallContext context) =>
        Answer.Ok<Zkz.IdentifyResponseOrError>(request);

    public override Task Sync(IAsyncStreamReader<Zkz.SyncRequest> requestStream, IServerStreamWriter<Zkz.SyncResponse> responseStream, ServerCallContext context) =>
        Reply.SyncAsync(requestStream, responseStream, context.CancellationToken);
}

/// <summary>
/// Programming devices. No USB device is attached to the stand-in.
/// </summary>
public sealed class BxpService : Bxp.Bxp.BxpBase
{
    public override Task Sync(IAsyncStreamReader<Bxp.SyncBxpRequest> requestStream, IServerStreamWriter<Bxp.SyncBxpResponse> responseStream, ServerCallContext context) =>
        Reply.SyncAsync(requestStream, responseStream, context.CancellationToken);

    public override Task<Bxp.ChangeSystemAndInitializeResponseOrError> ChangeSystemAndInitialize(Bxp.ChangeSystemAndInitializeRequest request, ServerCallContext context) =>
        Answer.Ok<Bxp.ChangeSystemAndInitializeResponseOrError>(request);

    public override Task<Bxp.ReadBxpResponseOrError> ReadBxp(Bxp.ReadBxpRequest request, ServerCallContext context) =>
        Answer.Ok<Bxp.ReadBxpResponseOrError>(request);

    public override Task<Bxp.IdentifyResponseOrError> Identify(Bxp.IdentifyRequest request, ServerCallContext context) =>
        Answer.Ok<Bxp.IdentifyResponseOrError>(request);

    public override Task<Connection.DiscoverUsbDevicesResponseOrError> DiscoverUsbBxps(Connection.DiscoverUsbDevicesRequest request, ServerCallContext context) =>
        Answer.Ok<Connection.DiscoverUsbDevicesResponseOrError>(request);

    public override Task<OkResponseOrError> UpdateNetworkConfig(Bxp.UpdateNetworkConfigRequest request, ServerCallContext context) =>
        Answer.Ok<OkResponseOrError>(request);

    public override Task<OkResponseOrError> UpdateSystemConfig(Bxp.UpdateSystemConfigRequest request, ServerCallContext context) =>
        Answer.Ok<OkResponseOrError>(request);

    public override Task<Bxp.UpdateTimeConfigResponseOrError> UpdateTimeConfig(Bxp.UpdateTimeConfigRequest request, ServerCallContext context) =>
        Answer.Ok<Bxp.UpdateTimeConfigResponseOrError>(request);

    public override Task UpdateBxpLinux(Bxp.UpdateFirmwareRequest request, IServerStreamWriter<UpdateFirmwareResponseOrError> responseStream, ServerCallContext context) =>
        Answer.Finished(request, responseStream);

    public override Task UpdateBxpFrontend(Bxp.UpdateFirmwareRequest request, IServerStreamWriter<UpdateFirmwareResponseOrError> responseStream, ServerCallContext context) =>
        Answer.Finished(request, responseStream);
}

/// <summary>
/// Identification media on a programming device or adapter.
/// </summary>
public sealed class TransponderService : Transponder.Transponder.TransponderBase
{
    public override Task Sync(IAsyncStreamReader<Transponder.SyncRequest> requestStream, IServerStreamWriter<Transponder.SyncResponse> responseStream, ServerCallContext context) =>
        Reply.SyncAsync(requestStream, responseStream, context.CancellationToken);

    public override Task<Transponder.AuthenticateWithCardResponseOrError> AuthenticateWithCard(Transponder.AuthenticateWithCardRequest request, ServerCallContext context) =>
        Answer.Ok<Transponder.AuthenticateWithCardResponseOrError>(request);

    public override Task<Transponder.ReadBauformResponseOrError> ReadBauform(Transponder.ReadBauformRequest request, ServerCallContext context) =>
        Answer.Ok<Transponder.ReadBauformResponseOrError>(request);

    public override Task<Transponder.ReadActivationCardAndImportActFileResponseOrError> ReadActivationCardAndImportActFile(Transponder.ReadActivationCardAndImportActFileRequest request, ServerCallContext context) =>
        Answer.Ok<Transponder.ReadActivationCardAndImportActFileResponseOrError>(request);

    public override Task<Transponder.CalculateCommandListSizeResponseOrError> CalculateCommandListSize(Transponder.CalculateCommandListSizeRequest request, ServerCallContext context) =>
        Answer.Ok<Transponder.CalculateCommandListSizeResponseOrError>(request);
}

/// <summary>
/// Offline door components on a programming device or adapter.
/// </summary>
public sealed class DoorService : Door.Door.DoorBase
{
    public override Task<Door.ReadComponentResponseOrError> ReadComponent(Door.ReadComponentRequest request, ServerCallContext context) =>
        Answer.Ok<Door.ReadComponentResponseOrError>(request);

    public override Task ContinueIncompleteChangeSystem(Door.ContinueIncompleteChangeSystemRequest request, IServerStreamWriter<Door.ComponentWriteProgressResponseOrError> responseStream, ServerCallContext context) =>
        Answer.Written(request, responseStream);

    public override Task WipeComponent(Door.WipeComponentRequest request, IServerStreamWriter<Door.ComponentWriteProgressResponseOrError> responseStream, ServerCallContext context) =>
        Answer.Written(request, responseStream);

    public override Task InitializeComponent(Door.InitializeComponentRequest request, IServerStreamWriter<Door.ComponentWriteProgressResponseOrError> responseStream, ServerCallContext context) =>
        Answer.Written(request, responseStream);

    public override Task UpdateComponentPermission(Door.UpdateComponentPermissionRequest request, IServerStreamWriter<Door.ComponentWriteProgressResponseOrError> responseStream, ServerCallContext context) =>
        Answer.Written(request, responseStream);

    public override Task UpdateComponentParameter(Door.UpdateComponentParameterRequest request, IServerStreamWriter<Door.ComponentWriteProgressResponseOrError> responseStream, ServerCallContext context) =>
        Answer.Written(request, responseStream);

    public override Task UpdateFirmware(Door.UpdateFirmwareRequest request, IServerStreamWriter<UpdateFirmwareResponseOrError> responseStream, ServerCallContext context) =>
        Answer.Finished(request, responseStream);

    public override Task<Door.GetActorDefaultConfigResponseOrError> GetActorDefaultConfig(Door.GetActorDefaultConfigRequest request, ServerCallContext context) =>
        Answer.Ok<Door.GetActorDefaultConfigResponseOrError>(request);
}

/// <summary>
/// What answers at an address: the device type the request expects there, if it names one.
/// </summary>
public sealed class ConnectionService : Connection.Connection.ConnectionBase
{
    public override Task<Connection.GetConnectedDeviceTypeResponseOrError> GetConnectedDeviceType(Connection.GetConnectedDeviceTypeRequest request, ServerCallContext context) =>
        request.ExpectedResponseOrError is { } expected ? Task.FromResult(expected) : Answer.Ok<Connection.GetConnectedDeviceTypeResponseOrError>(request);

    public override Task<Connection.CheckConnectionPathResponseOrError> CheckConnectionPath(Connection.CheckConnectionPathRequest request, ServerCallContext context) =>
        Answer.Ok<Connection.CheckConnectionPathResponseOrError>(request);
}

public sealed class ProgadaptService : Progadapt.Progadapt.ProgadaptBase
{
    public override Task UpdateFirmware(Progadapt.UpdateFirmwareRequest request, IServerStreamWriter<UpdateFirmwareResponseOrError> responseStream, ServerCallContext context) =>
        Answer.Finished(request, responseStream);
}

public sealed class SteuereinheitService : Steuereinheit.Steuereinheit.SteuereinheitBase
{
    public override Task UpdateFirmware(Steuereinheit.UpdateFirmwareRequest request, IServerStreamWriter<UpdateFirmwareResponseOrError> responseStream, ServerCallContext context) =>
        Answer.Finished(request, responseStream);
}

public sealed class EtbMotoreinheitService : EtbMotoreinheit.EtbMotoreinheit.EtbMotoreinheitBase
{
    public override Task UpdateFirmware(EtbMotoreinheit.UpdateFirmwareRequest request, IServerStreamWriter<UpdateFirmwareResponseOrError> responseStream, ServerCallContext context) =>
        Answer.Finished(request, responseStream);
}

/// <summary>
/// A component on the browser's serial port (web serial): the stand-in speaks no component protocol, so it takes the
/// bytes the API passes on until the API ends the stream and sends none back.
/// </summary>
public sealed class StreamComponentConnectionService : StreamComponentConnection.StreamComponentConnection.StreamComponentConnectionBase
{
    public override async Task Stream(IAsyncStreamReader<StreamComponentConnection.BytesReceived> requestStream, IServerStreamWriter<StreamComponentConnection.TransmitBytes> responseStream, ServerCallContext context)
    {
        await foreach (var _ in requestStream.ReadAllAsync(context.CancellationToken)) { }
    }
}

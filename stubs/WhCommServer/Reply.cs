// Stand-in of the communication server (stubs/WhCommServer, see README): builds the answers to the calls that would
// reach a component or device. No device is behind the stand-in, so an answer holds what its request names (an
// identify also the hardware type of the device its service names) and is otherwise empty.
using blueControlAPI.WhComm.Common;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using ReadBxpRequest = blueControlAPI.WhComm.Bxp.ReadBxpRequest;
using SystemDaten = blueControlAPI.WhComm.Bxp.SystemDaten;
using Version = blueControlAPI.WhComm.Common.Version;

namespace WhCommServer;

internal static class Reply
{
    /// <summary>
    /// Result cases of a Sync stream whose name is not the command's own (or the command's with "_response").
    /// </summary>
    private static readonly Dictionary<string, string> SyncResults = new()
    {
        ["identify"] = "component_info",
        ["read_component_info"] = "component_info",
        ["read_events"] = "event",
        ["update_firmware_command"] = "firmware_update_progress",
        ["update_attached_component_firmware_command"] = "firmware_update_progress",
        ["attach_pin_terminal"] = "pinterminal",
        ["get_expert_mode_onlineleser_parameters"] = "get_expert_mode_parameters",
        ["get_expert_mode_tt35_parameters"] = "get_expert_mode_parameters",
    };

    /// <summary>
    /// The hardware type of the device kind whose version an identify's field holds: its service's (a central unit for
    /// Zkz, a TAP for Tap) or, on a programming device (Bxp), the part's its field names (Linux board, RF frontend).
    /// </summary>
    private static readonly Dictionary<string, HardwareType> Kinds = new()
    {
        ["whcomm_zkz.IdentifyResponse.version"] = HardwareType.Zkz,
        ["whcomm_tap.ReadComponentInfo.version"] = HardwareType.Tap,
        ["whcomm_bxp.IdentifyResponse.version_bxp"] = HardwareType.BxpLinuxTx28,
        ["whcomm_bxp.IdentifyResponse.version_bxprffe"] = HardwareType.BxpRfFrontend,
    };

    /// <summary>
    /// The "response" case of a ...ResponseOrError, made from the request.
    /// </summary>
    public static T Ok<T>(IMessage request) where T : IMessage, new() => With<T>(request, "response");

    /// <summary>
    /// A reply whose own fields (request id, component id) and whose case <paramref name="result"/> are made from the
    /// request.
    /// </summary>
    public static T With<T>(IMessage request, string result) where T : IMessage, new()
    {
        var reply = (T)Fill(new T().Descriptor, request, 0);
        var field = reply.Descriptor.FindFieldByName(result);
        field.Accessor.SetValue(reply, Fill(field.MessageType, request, 1));
        return reply;
    }

    /// <summary>
    /// Answers each request of a Sync stream in turn with the result case the API's handler for its command waits for:
    /// the case of the command's name (or with "_response"), the one named in <see cref="SyncResults"/>, "ok", else the
    /// case with the command's field number.
    /// </summary>
    public static async Task SyncAsync<TRequest, TResponse>(IAsyncStreamReader<TRequest> requests,
        IServerStreamWriter<TResponse> responses, CancellationToken cancellationToken)
        where TRequest : IMessage where TResponse : IMessage, new()
    {
        var replyType = new TResponse().Descriptor;
        await foreach (var request in requests.ReadAllAsync(cancellationToken))
        {
            var command = request.Descriptor.Oneofs.Single(o => o.Name == "command").Accessor.GetCaseFieldDescriptor(request);
            var name = command?.Name ?? "";
            var result = new[] { name, name + "_response", SyncResults.GetValueOrDefault(name, ""), "ok" }
                             .FirstOrDefault(n => replyType.FindFieldByName(n) != null)
                         ?? replyType.FindFieldByNumber(command!.FieldNumber).Name;
            await responses.WriteAsync(With<TResponse>(request, result), cancellationToken);
        }
    }

    /// <summary>
    /// A message of the type whose fields take the request's field of the same name (or "expected_" name), searched
    /// through the request's sub-messages; a sub-message the request does not name is empty, a time is now, a progress
    /// is finished, a version of a device <paramref name="kind"/> (<see cref="Kinds"/>) has its hardware type, also as the
    /// type part of its hardware version (system.type.iteration), where the API reads a programming device's, and a
    /// programming device read over USB reports USB as its interface.
    /// </summary>
    private static IMessage Fill(MessageDescriptor type, IMessage request, int depth, HardwareType kind = default)
    {
        if (type.ClrType == typeof(Timestamp)) return Timestamp.FromDateTime(DateTime.UtcNow);
        var message = (IMessage)Activator.CreateInstance(type.ClrType)!;
        foreach (var field in type.Fields.InFieldNumberOrder().Where(f => !f.IsRepeated))
        {
            if (Find(request, field) is { } value)
                field.Accessor.SetValue(message, value);
            else if (field.FieldType == FieldType.Message && field.RealContainingOneof == null && depth < 4)
                field.Accessor.SetValue(message, Fill(field.MessageType, request, depth + 1, Kinds.GetValueOrDefault(field.FullName)));
        }
        switch (message)
        {
            case ProgressResponse progress: progress.Finished = true; break;
            case FirmwareUpdateProgress firmware: firmware.Step = FirmwareUpdateProgress.Types.Step.Done; break;
            case Version version when kind != default && version.HwType == default:
                (version.HwType, version.HwVersion) = (kind, $"0.{(int)kind}.0");
                break;
            case SystemDaten daten when request is ReadBxpRequest { BxpConnection.ConnectionToTryFirst.ViaUsb: not null }:
                daten.Interface = SystemDaten.Types.Interface.Usb;
                break;
        }
        return message;
    }

    private static object? Find(IMessage request, FieldDescriptor wanted)
    {
        foreach (var field in request.Descriptor.Fields.InFieldNumberOrder().Where(f => !f.IsRepeated))
        {
            var value = field.Accessor.GetValue(request);
            if ((field.Name == wanted.Name || field.Name == "expected_" + wanted.Name)
                && field.FieldType == wanted.FieldType
                && (field.FieldType != FieldType.Message || field.MessageType == wanted.MessageType)
                && (field.FieldType != FieldType.Enum || field.EnumType == wanted.EnumType) && IsSet(field, request, value))
                return value is IMessage message ? message.Descriptor.Parser.ParseFrom(message.ToByteString()) : value;
            if (value is IMessage sub && Find(sub, wanted) is { } found) return found;
        }
        return null;
    }

    private static bool IsSet(FieldDescriptor field, IMessage message, object value) => field.HasPresence
        ? field.Accessor.HasValue(message)
        : value switch
        {
            string text => text.Length > 0,
            ByteString bytes => !bytes.IsEmpty,
            bool flag => flag,
            _ => Convert.ToDouble(value) != 0,
        };
}

#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace blueControlAPI.WhComm.Door {
  /// <summary>
  /// Holds no instance state; every member is a static field or method. Static field initializers
  /// run in textual order. Each marshaller and __ServiceName must therefore appear above the Method
  /// fields that read them; otherwise those descriptors would capture null.
  /// </summary>
  public static class Door
  {
    /// <summary>
    /// The protobuf service name that each Method descriptor carries. gRPC joins it with a method
    /// name into the request path, for example "/whcomm_door.Door/ReadComponent". It has to match
    /// the server's registration exactly, or calls fail with an unimplemented status.
    /// </summary>
    static readonly string __ServiceName = "whcomm_door.Door";

    /// <summary>
    /// The single serializer that every marshaller in this class shares. Messages that implement
    /// IBufferMessage are written directly into the context's buffer writer without an intermediate
    /// array. Any other message is copied whole into a new byte array.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // This check runs on every call against the runtime type of the message. Deserialization, by
      // contrast, caches the same test once per generic type.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // Announces the exact encoded size, computed from the message, before any bytes are
        // written to the buffer writer.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Finishes the payload once the writer holds the whole message.
        context.Complete();
        // Returning here stops the fallback below from completing the context a second time.
        return;
      }
      // Fallback: ToByteArray allocates an array of the full encoded size, and Complete receives
      // the finished payload in one piece.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// A static generic class gets one copy of its fields for each closed type T. The reflection
    /// test therefore runs only once per message type, on first use.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// True when T itself implements IBufferMessage. The test looks at the type, not at an
      /// instance, so it is fixed for the lifetime of the process.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// The shared deserializer. Each marshaller passes in the parser for its own message type,
    /// which is why one generic method serves every message in the service.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // Reads the cached per-type flag instead of testing the message, since no instance exists
      // yet before parsing.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Parses straight from the payload as a read-only sequence, so the bytes are never copied
        // into one contiguous array.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // PayloadAsNewBuffer allocates a fresh array holding the entire payload, and the parser
      // reads from that array.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// The lambda binds the ReadComponentRequest parser, so this marshaller can only decode that
    /// message type. The ReadComponent descriptor below uses it as its request marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::blueControlAPI.WhComm.Door.ReadComponentRequest> __Marshaller_teltetix_door_ReadComponentRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::blueControlAPI.WhComm.Door.ReadComponentRequest.Parser));
    /// <summary>
    /// Decodes and encodes the ReadComponent reply. The client's blocking and async ReadComponent
    /// calls both hand back this type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::blueControlAPI.WhComm.Door.ReadComponentResponseOrError> __Marshaller_teltetix_door_ReadComponentResponseOrError = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::blueControlAPI.WhComm.Door.ReadComponentResponseOrError.Parser));
    /// <summary>
    /// Request marshaller for ContinueIncompleteChangeSystem, which is a server-streaming method.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::blueControlAPI.WhComm.Door.ContinueIncompleteChangeSystemRequest> __Marshaller_teltetix_door_ContinueIncompleteChangeSystemRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::blueControlAPI.WhComm.Door.ContinueIncompleteChangeSystemRequest.Parser));
    /// <summary>
    /// The reply marshaller for five streaming methods: ContinueIncompleteChangeSystem,
    /// WipeComponent, InitializeComponent, UpdateComponentPermission and UpdateComponentParameter.
    /// Changing this message changes the reply stream of all five.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponseOrError> __Marshaller_teltetix_door_ComponentWriteProgressResponseOrError = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponseOrError.Parser));
    /// <summary>
    /// Request marshaller for WipeComponent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::blueControlAPI.WhComm.Door.WipeComponentRequest> __Marshaller_teltetix_door_WipeComponentRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::blueControlAPI.WhComm.Door.WipeComponentRequest.Parser));
    /// <summary>
    /// Request marshaller for InitializeComponent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::blueControlAPI.WhComm.Door.InitializeComponentRequest> __Marshaller_teltetix_door_InitializeComponentRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::blueControlAPI.WhComm.Door.InitializeComponentRequest.Parser));
    /// <summary>
    /// Request marshaller for UpdateComponentPermission.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::blueControlAPI.WhComm.Door.UpdateComponentPermissionRequest> __Marshaller_teltetix_door_UpdateComponentPermissionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::blueControlAPI.WhComm.Door.UpdateComponentPermissionRequest.Parser));
    /// <summary>
    /// Request marshaller for UpdateComponentParameter.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::blueControlAPI.WhComm.Door.UpdateComponentParameterRequest> __Marshaller_teltetix_door_UpdateComponentParameterRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::blueControlAPI.WhComm.Door.UpdateComponentParameterRequest.Parser));
    /// <summary>
    /// Request marshaller for UpdateFirmware. Its reply marshaller, declared next, uses a message
    /// type from another namespace.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::blueControlAPI.WhComm.Door.UpdateFirmwareRequest> __Marshaller_teltetix_door_UpdateFirmwareRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::blueControlAPI.WhComm.Door.UpdateFirmwareRequest.Parser));
    /// <summary>
    /// The firmware response type comes from the Common namespace, not the Door namespace, so its
    /// marshaller name carries no teltetix_door prefix. A change to that shared message changes
    /// this service's wire format too.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::blueControlAPI.WhComm.Common.UpdateFirmwareResponseOrError> __Marshaller_UpdateFirmwareResponseOrError = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::blueControlAPI.WhComm.Common.UpdateFirmwareResponseOrError.Parser));
    /// <summary>
    /// Request marshaller for GetActorDefaultConfig, one of the two unary methods.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::blueControlAPI.WhComm.Door.GetActorDefaultConfigRequest> __Marshaller_teltetix_door_GetActorDefaultConfigRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::blueControlAPI.WhComm.Door.GetActorDefaultConfigRequest.Parser));
    /// <summary>
    /// Reply marshaller for GetActorDefaultConfig, decoded either by the blocking call or by the
    /// async one.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::blueControlAPI.WhComm.Door.GetActorDefaultConfigResponseOrError> __Marshaller_teltetix_door_GetActorDefaultConfigResponseOrError = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::blueControlAPI.WhComm.Door.GetActorDefaultConfigResponseOrError.Parser));

    /// <summary>
    /// Unary: the client sends one ReadComponentRequest and gets exactly one
    /// ReadComponentResponseOrError, or an error status.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::blueControlAPI.WhComm.Door.ReadComponentRequest, global::blueControlAPI.WhComm.Door.ReadComponentResponseOrError> __Method_ReadComponent = new grpc::Method<global::blueControlAPI.WhComm.Door.ReadComponentRequest, global::blueControlAPI.WhComm.Door.ReadComponentResponseOrError>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadComponent",
        __Marshaller_teltetix_door_ReadComponentRequest,
        __Marshaller_teltetix_door_ReadComponentResponseOrError);

    /// <summary>
    /// Server streaming: one request goes out, and the server may then send any number of progress
    /// replies before it closes the stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::blueControlAPI.WhComm.Door.ContinueIncompleteChangeSystemRequest, global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponseOrError> __Method_ContinueIncompleteChangeSystem = new grpc::Method<global::blueControlAPI.WhComm.Door.ContinueIncompleteChangeSystemRequest, global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponseOrError>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "ContinueIncompleteChangeSystem",
        __Marshaller_teltetix_door_ContinueIncompleteChangeSystemRequest,
        __Marshaller_teltetix_door_ComponentWriteProgressResponseOrError);

    /// <summary>
    /// Shares its reply marshaller and reply type with the other progress-streaming methods. The
    /// code that reads those streams can therefore be written once for all of them.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::blueControlAPI.WhComm.Door.WipeComponentRequest, global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponseOrError> __Method_WipeComponent = new grpc::Method<global::blueControlAPI.WhComm.Door.WipeComponentRequest, global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponseOrError>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "WipeComponent",
        __Marshaller_teltetix_door_WipeComponentRequest,
        __Marshaller_teltetix_door_ComponentWriteProgressResponseOrError);

    /// <summary>
    /// Same shape as WipeComponent: one request in, and a stream of
    /// ComponentWriteProgressResponseOrError messages back.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::blueControlAPI.WhComm.Door.InitializeComponentRequest, global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponseOrError> __Method_InitializeComponent = new grpc::Method<global::blueControlAPI.WhComm.Door.InitializeComponentRequest, global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponseOrError>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "InitializeComponent",
        __Marshaller_teltetix_door_InitializeComponentRequest,
        __Marshaller_teltetix_door_ComponentWriteProgressResponseOrError);

    /// <summary>
    /// Another progress stream. Only the request type and the method name differ from the
    /// descriptors around it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::blueControlAPI.WhComm.Door.UpdateComponentPermissionRequest, global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponseOrError> __Method_UpdateComponentPermission = new grpc::Method<global::blueControlAPI.WhComm.Door.UpdateComponentPermissionRequest, global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponseOrError>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "UpdateComponentPermission",
        __Marshaller_teltetix_door_UpdateComponentPermissionRequest,
        __Marshaller_teltetix_door_ComponentWriteProgressResponseOrError);

    /// <summary>
    /// Progress stream for parameter updates, with the same reply type as the other write
    /// operations.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::blueControlAPI.WhComm.Door.UpdateComponentParameterRequest, global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponseOrError> __Method_UpdateComponentParameter = new grpc::Method<global::blueControlAPI.WhComm.Door.UpdateComponentParameterRequest, global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponseOrError>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "UpdateComponentParameter",
        __Marshaller_teltetix_door_UpdateComponentParameterRequest,
        __Marshaller_teltetix_door_ComponentWriteProgressResponseOrError);

    /// <summary>
    /// The only streaming method whose reply is not the progress message: each streamed item is the
    /// Common firmware reply type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::blueControlAPI.WhComm.Door.UpdateFirmwareRequest, global::blueControlAPI.WhComm.Common.UpdateFirmwareResponseOrError> __Method_UpdateFirmware = new grpc::Method<global::blueControlAPI.WhComm.Door.UpdateFirmwareRequest, global::blueControlAPI.WhComm.Common.UpdateFirmwareResponseOrError>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "UpdateFirmware",
        __Marshaller_teltetix_door_UpdateFirmwareRequest,
        __Marshaller_UpdateFirmwareResponseOrError);

    /// <summary>
    /// The second unary method, paired with the GetActorDefaultConfig marshallers declared above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::blueControlAPI.WhComm.Door.GetActorDefaultConfigRequest, global::blueControlAPI.WhComm.Door.GetActorDefaultConfigResponseOrError> __Method_GetActorDefaultConfig = new grpc::Method<global::blueControlAPI.WhComm.Door.GetActorDefaultConfigRequest, global::blueControlAPI.WhComm.Door.GetActorDefaultConfigResponseOrError>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetActorDefaultConfig",
        __Marshaller_teltetix_door_GetActorDefaultConfigRequest,
        __Marshaller_teltetix_door_GetActorDefaultConfigResponseOrError);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 0 takes the first service in the file descriptor that TeltetixDoorReflection
      // exposes. If another service were declared ahead of Door in that file, this would return
      // the wrong descriptor.
      get { return global::blueControlAPI.WhComm.Door.TeltetixDoorReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for client</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public class DoorClient : grpc::ClientBase<DoorClient>
    {
      /// <summary>Creates a new client for Door</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public DoorClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for Door that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public DoorClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected DoorClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected DoorClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Convenience overload that packs its optional arguments into CallOptions. Null headers send
      /// no extra metadata, a null deadline means no time limit, and the default token never
      /// cancels.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::blueControlAPI.WhComm.Door.ReadComponentResponseOrError ReadComponent(global::blueControlAPI.WhComm.Door.ReadComponentRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates to the CallOptions overload, so a subclass or test double only needs to
        // override that one.
        return ReadComponent(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Virtual so that test doubles built with the protected parameterless constructor can return
      /// canned replies without a channel.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::blueControlAPI.WhComm.Door.ReadComponentResponseOrError ReadComponent(global::blueControlAPI.WhComm.Door.ReadComponentRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the reply arrives or the call fails; a failure surfaces
        // as an RpcException. The null host argument leaves the target up to the invoker's
        // channel.
        return CallInvoker.BlockingUnaryCall(__Method_ReadComponent, null, options, request);
      }
      /// <summary>
      /// Non-blocking counterpart of ReadComponent, with the same defaults for headers, deadline
      /// and cancellation.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::blueControlAPI.WhComm.Door.ReadComponentResponseOrError> ReadComponentAsync(global::blueControlAPI.WhComm.Door.ReadComponentRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds the CallOptions and forwards them to the overload below.
        return ReadComponentAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The returned call can be awaited for the reply. Its response headers, status and trailers
      /// can also be read once it has finished.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::blueControlAPI.WhComm.Door.ReadComponentResponseOrError> ReadComponentAsync(global::blueControlAPI.WhComm.Door.ReadComponentRequest request, grpc::CallOptions options)
      {
        // Starts the call and returns at once; errors show up when the reply is awaited, not here.
        return CallInvoker.AsyncUnaryCall(__Method_ReadComponent, null, options, request);
      }
      /// <summary>
      /// Returns as soon as the call starts. The caller pulls progress messages from ResponseStream
      /// until MoveNext returns false.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponseOrError> ContinueIncompleteChangeSystem(global::blueControlAPI.WhComm.Door.ContinueIncompleteChangeSystemRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload, in the same way as every convenience overload in
        // this client.
        return ContinueIncompleteChangeSystem(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Disposing the returned call before the stream ends cancels the call on the client side.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponseOrError> ContinueIncompleteChangeSystem(global::blueControlAPI.WhComm.Door.ContinueIncompleteChangeSystemRequest request, grpc::CallOptions options)
      {
        // Sends the single request and opens the reply stream. The deadline in options bounds the
        // whole stream, not each message.
        return CallInvoker.AsyncServerStreamingCall(__Method_ContinueIncompleteChangeSystem, null, options, request);
      }
      /// <summary>
      /// Streams progress for the wipe operation. A default cancellation token means only the
      /// deadline or disposal can end the call early.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponseOrError> WipeComponent(global::blueControlAPI.WhComm.Door.WipeComponentRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Wraps headers, deadline and token into CallOptions.
        return WipeComponent(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Overridable entry point that the convenience overload above routes into.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponseOrError> WipeComponent(global::blueControlAPI.WhComm.Door.WipeComponentRequest request, grpc::CallOptions options)
      {
        // Uses the WipeComponent descriptor, which shares its reply marshaller with four other
        // streaming methods.
        return CallInvoker.AsyncServerStreamingCall(__Method_WipeComponent, null, options, request);
      }
      /// <summary>
      /// Starts the initialize operation and returns a stream of progress replies.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponseOrError> InitializeComponent(global::blueControlAPI.WhComm.Door.InitializeComponentRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitializeComponent(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// CallOptions overload that the convenience overload forwards to.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponseOrError> InitializeComponent(global::blueControlAPI.WhComm.Door.InitializeComponentRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncServerStreamingCall(__Method_InitializeComponent, null, options, request);
      }
      /// <summary>
      /// Streams progress for a permission update. It has the same reply handling as the other
      /// write operations.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponseOrError> UpdateComponentPermission(global::blueControlAPI.WhComm.Door.UpdateComponentPermissionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the optional arguments into CallOptions and forwards them.
        return UpdateComponentPermission(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Overridable form, taking ready-made CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponseOrError> UpdateComponentPermission(global::blueControlAPI.WhComm.Door.UpdateComponentPermissionRequest request, grpc::CallOptions options)
      {
        // Sends the permission request once and keeps the reply stream open until the server ends
        // it.
        return CallInvoker.AsyncServerStreamingCall(__Method_UpdateComponentPermission, null, options, request);
      }
      /// <summary>
      /// Streams progress for a parameter update.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponseOrError> UpdateComponentParameter(global::blueControlAPI.WhComm.Door.UpdateComponentParameterRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload.
        return UpdateComponentParameter(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Overridable form, taking ready-made CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponseOrError> UpdateComponentParameter(global::blueControlAPI.WhComm.Door.UpdateComponentParameterRequest request, grpc::CallOptions options)
      {
        // Opens a server stream with the UpdateComponentParameter descriptor.
        return CallInvoker.AsyncServerStreamingCall(__Method_UpdateComponentParameter, null, options, request);
      }
      /// <summary>
      /// Streams firmware replies of the Common type, not the Door progress message. The code that
      /// reads them must handle that other type.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::blueControlAPI.WhComm.Common.UpdateFirmwareResponseOrError> UpdateFirmware(global::blueControlAPI.WhComm.Door.UpdateFirmwareRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs headers, deadline and token into CallOptions.
        return UpdateFirmware(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Overridable form, taking ready-made CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::blueControlAPI.WhComm.Common.UpdateFirmwareResponseOrError> UpdateFirmware(global::blueControlAPI.WhComm.Door.UpdateFirmwareRequest request, grpc::CallOptions options)
      {
        // Opens the firmware stream. Setting a deadline in options limits the whole transfer.
        return CallInvoker.AsyncServerStreamingCall(__Method_UpdateFirmware, null, options, request);
      }
      /// <summary>
      /// Blocking unary call that waits for the default configuration reply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::blueControlAPI.WhComm.Door.GetActorDefaultConfigResponseOrError GetActorDefaultConfig(global::blueControlAPI.WhComm.Door.GetActorDefaultConfigRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload.
        return GetActorDefaultConfig(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Virtual so that test doubles can supply a configuration without a server.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::blueControlAPI.WhComm.Door.GetActorDefaultConfigResponseOrError GetActorDefaultConfig(global::blueControlAPI.WhComm.Door.GetActorDefaultConfigRequest request, grpc::CallOptions options)
      {
        // Blocks until the single reply arrives; a failure surfaces as an RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_GetActorDefaultConfig, null, options, request);
      }
      /// <summary>
      /// Non-blocking form of GetActorDefaultConfig.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::blueControlAPI.WhComm.Door.GetActorDefaultConfigResponseOrError> GetActorDefaultConfigAsync(global::blueControlAPI.WhComm.Door.GetActorDefaultConfigRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds CallOptions from the optional arguments.
        return GetActorDefaultConfigAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The returned call can be awaited for the reply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::blueControlAPI.WhComm.Door.GetActorDefaultConfigResponseOrError> GetActorDefaultConfigAsync(global::blueControlAPI.WhComm.Door.GetActorDefaultConfigRequest request, grpc::CallOptions options)
      {
        // Starts the unary call and returns without waiting.
        return CallInvoker.AsyncUnaryCall(__Method_GetActorDefaultConfig, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override DoorClient NewInstance(ClientBaseConfiguration configuration)
      {
        // The ClientBase base class calls this when it needs a copy of the client with a different
        // configuration. The override makes that copy a DoorClient rather than a plain base-class
        // instance.
        return new DoorClient(configuration);
      }
    }

  }
}
#endregion

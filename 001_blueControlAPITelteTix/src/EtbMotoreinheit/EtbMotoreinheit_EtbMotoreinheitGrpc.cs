/*
 * Provides client stubs for a remote ETB motor unit service with two calls: Identify, which sends
 * one request and gets one reply, and UpdateFirmware, which sends one request and gets a stream of
 * replies. Each message type gets a marshaller built from one shared serializer and a
 * type-specific parser. Each call is described by a Method object that combines the service name,
 * the call name and the two marshallers. The client methods turn their arguments into CallOptions
 * and hand the Method object to the CallInvoker supplied at construction.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace blueControlAPI.WhComm.EtbMotoreinheit {
  /// <summary>
  ///** Defines a gRPC service for an ETB motor unit.
  /// </summary>
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
  public static partial class EtbMotoreinheit {
    /// <summary>
    /// Must match the package and service name the server registers. Together with a method name it
    /// forms the call path, e.g. "/teltetix_etb_motoreinheit.EtbMotoreinheit/UpdateFirmware".
    /// Changing either side alone makes every call fail as unimplemented.
    /// </summary>
    static readonly string __ServiceName = "whcomm_etb_motoreinheit.EtbMotoreinheit";

    /// <summary>
    /// Writes one message into the outgoing gRPC payload, using either a zero-copy path or a
    /// byte-array path depending on what the message type supports.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // Messages that implement IBufferMessage can write straight into the transport's buffer,
      // which avoids building an intermediate byte array.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The payload length has to be set before GetBufferWriter is used, so that the writer can
        // size its buffer. The parameterless Complete then finalises what was written into that
        // buffer.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        context.Complete();
        return;
      }
      // This is the fallback for messages without buffer support: the whole message is copied into
      // a new array, and that array is passed to Complete as the payload.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// Because the class is static and generic, the reflection check below runs once for each
    /// message type T, not once per call. Every later lookup reads a cached boolean.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Reads an incoming payload into a message of type T, using the same buffer-or-array split as
    /// the serializer.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // This parses from a read-only sequence over the received data, so no new array is
        // created.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // PayloadAsNewBuffer allocates a fresh array holding the payload, and the parser then reads
      // from that array.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Each marshaller pairs the shared serializer with the parser of one concrete type. The Method
    /// objects below use these marshallers to convert requests and replies.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::blueControlAPI.WhComm.EtbMotoreinheit.IdentifyRequest> __Marshaller_teltetix_etb_motoreinheit_IdentifyRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::blueControlAPI.WhComm.EtbMotoreinheit.IdentifyRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::blueControlAPI.WhComm.EtbMotoreinheit.IdentifyResponseOrError> __Marshaller_teltetix_etb_motoreinheit_IdentifyResponseOrError = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::blueControlAPI.WhComm.EtbMotoreinheit.IdentifyResponseOrError.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::blueControlAPI.WhComm.EtbMotoreinheit.UpdateFirmwareRequest> __Marshaller_teltetix_etb_motoreinheit_UpdateFirmwareRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::blueControlAPI.WhComm.EtbMotoreinheit.UpdateFirmwareRequest.Parser));
    /// <summary>
    /// The firmware reply type lives in the Common namespace rather than this service's namespace.
    /// It is still serialized through the same helpers as the other messages.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::blueControlAPI.WhComm.Common.UpdateFirmwareResponseOrError> __Marshaller_UpdateFirmwareResponseOrError = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::blueControlAPI.WhComm.Common.UpdateFirmwareResponseOrError.Parser));

    /// <summary>
    /// The method is unary, so exactly one request goes out and one reply comes back. Its full path
    /// is built from __ServiceName and "Identify".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::blueControlAPI.WhComm.EtbMotoreinheit.IdentifyRequest, global::blueControlAPI.WhComm.EtbMotoreinheit.IdentifyResponseOrError> __Method_Identify = new grpc::Method<global::blueControlAPI.WhComm.EtbMotoreinheit.IdentifyRequest, global::blueControlAPI.WhComm.EtbMotoreinheit.IdentifyResponseOrError>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Identify",
        __Marshaller_teltetix_etb_motoreinheit_IdentifyRequest,
        __Marshaller_teltetix_etb_motoreinheit_IdentifyResponseOrError);

    /// <summary>
    /// The method is server-streaming: one request goes out, and the server can send any number of
    /// replies before the call ends.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::blueControlAPI.WhComm.EtbMotoreinheit.UpdateFirmwareRequest, global::blueControlAPI.WhComm.Common.UpdateFirmwareResponseOrError> __Method_UpdateFirmware = new grpc::Method<global::blueControlAPI.WhComm.EtbMotoreinheit.UpdateFirmwareRequest, global::blueControlAPI.WhComm.Common.UpdateFirmwareResponseOrError>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "UpdateFirmware",
        __Marshaller_teltetix_etb_motoreinheit_UpdateFirmwareRequest,
        __Marshaller_UpdateFirmwareResponseOrError);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // This takes the service at index 0 from the file-level reflection descriptor.
      get { return global::blueControlAPI.WhComm.EtbMotoreinheit.TeltetixEtbMotoreinheitReflection.Descriptor.Services[0]; }
    }

    /// <summary>Client for EtbMotoreinheit</summary>
    public partial class EtbMotoreinheitClient : grpc::ClientBase<EtbMotoreinheitClient>
    {
      /// <summary>Creates a new client for EtbMotoreinheit</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public EtbMotoreinheitClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for EtbMotoreinheit that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public EtbMotoreinheitClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected EtbMotoreinheitClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected EtbMotoreinheitClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// This convenience overload packs the headers, deadline and token into a CallOptions and
      /// forwards to the options overload. A null headers or deadline argument means none is set.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::blueControlAPI.WhComm.EtbMotoreinheit.IdentifyResponseOrError Identify(global::blueControlAPI.WhComm.EtbMotoreinheit.IdentifyRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Identify(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::blueControlAPI.WhComm.EtbMotoreinheit.IdentifyResponseOrError Identify(global::blueControlAPI.WhComm.EtbMotoreinheit.IdentifyRequest request, grpc::CallOptions options)
      {
        // This call blocks the current thread until the reply arrives or the call fails. In
        // Grpc.Core, failures surface as an RpcException. The null argument leaves the host unset.
        return CallInvoker.BlockingUnaryCall(__Method_Identify, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::blueControlAPI.WhComm.EtbMotoreinheit.IdentifyResponseOrError> IdentifyAsync(global::blueControlAPI.WhComm.EtbMotoreinheit.IdentifyRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return IdentifyAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::blueControlAPI.WhComm.EtbMotoreinheit.IdentifyResponseOrError> IdentifyAsync(global::blueControlAPI.WhComm.EtbMotoreinheit.IdentifyRequest request, grpc::CallOptions options)
      {
        // This returns at once. The reply is obtained by awaiting ResponseAsync on the returned
        // call, and the call object should be disposed after use.
        return CallInvoker.AsyncUnaryCall(__Method_Identify, null, options, request);
      }
      /// <summary>
      ///* Update the firmware of the ETB motor unit.
      ///</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::blueControlAPI.WhComm.Common.UpdateFirmwareResponseOrError> UpdateFirmware(global::blueControlAPI.WhComm.EtbMotoreinheit.UpdateFirmwareRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The arguments are wrapped into CallOptions in the same way as the Identify overloads.
        return UpdateFirmware(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///* Update the firmware of the ETB motor unit.
      ///</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::blueControlAPI.WhComm.Common.UpdateFirmwareResponseOrError> UpdateFirmware(global::blueControlAPI.WhComm.EtbMotoreinheit.UpdateFirmwareRequest request, grpc::CallOptions options)
      {
        // The caller reads replies by calling MoveNext on the call's ResponseStream until it
        // returns false. Disposing the returned call before the stream ends cancels the call.
        return CallInvoker.AsyncServerStreamingCall(__Method_UpdateFirmware, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override EtbMotoreinheitClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase uses this method when it creates a copy of the client with changed
        // configuration, for example through WithHost. The new copy therefore keeps this client
        // type and its virtual methods.
        return new EtbMotoreinheitClient(configuration);
      }
    }

  }
}
#endregion

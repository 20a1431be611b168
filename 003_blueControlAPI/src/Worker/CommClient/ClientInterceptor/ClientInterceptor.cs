/*
 * Wraps outgoing gRPC client calls. One interceptor turns an Unavailable status into a
 * CommNotReachableError for all five client call kinds. The other logs the service and method name
 * before async unary calls. Each override hands the call on to its continuation, so the two can be
 * chained on a call invoker, and neither keeps per-call state.
 */
using Grpc.Core;
using Grpc.Core.Interceptors;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.Worker.CommClient.ClientInterceptor;

/// <summary>
/// Interceptoren für das Client-Verhalten hinzufügen
/// </summary>
public class ExceptionInterceptor : Interceptor
{
    /// <inheritdoc />
    public override AsyncUnaryCall<TResponse> AsyncUnaryCall<TRequest, TResponse>(
            TRequest request,
            ClientInterceptorContext<TRequest, TResponse> context,
            AsyncUnaryCallContinuation<TRequest, TResponse> continuation)
    {
        // The exception filter checks the status before anything is unwound, so every other status
        // code and every non-RPC exception propagates unchanged.
        try
        {
            // The base implementation just invokes the continuation, so the next interceptor or
            // the channel starts the call here.
            return base.AsyncUnaryCall(request, context, continuation);
        }
        catch (RpcException ex) when (ex.StatusCode == StatusCode.Unavailable)
        {
            throw new CommNotReachableError(ex, ex.Message);
        }
    }

    /// <inheritdoc />
    public override AsyncClientStreamingCall<TRequest, TResponse> AsyncClientStreamingCall<TRequest, TResponse>(
        ClientInterceptorContext<TRequest, TResponse> context,
        AsyncClientStreamingCallContinuation<TRequest, TResponse> continuation)
    {
        try
        {
            return base.AsyncClientStreamingCall(context, continuation);
        }
        catch (RpcException ex) when (ex.StatusCode == StatusCode.Unavailable)
        {
            throw new CommNotReachableError(ex, ex.Message);
        }
    }

    /// <inheritdoc />
    public override AsyncDuplexStreamingCall<TRequest, TResponse> AsyncDuplexStreamingCall<TRequest, TResponse>(
            ClientInterceptorContext<TRequest, TResponse> context,
            AsyncDuplexStreamingCallContinuation<TRequest, TResponse> continuation)
    {
        try
        {
            return base.AsyncDuplexStreamingCall(context, continuation);
        }
        catch (RpcException ex) when (ex.StatusCode == StatusCode.Unavailable)
        {
            throw new CommNotReachableError(ex, ex.Message);
        }
    }

    /// <inheritdoc />
    public override AsyncServerStreamingCall<TResponse> AsyncServerStreamingCall<TRequest, TResponse>(
        TRequest request,
        ClientInterceptorContext<TRequest, TResponse> context,
        AsyncServerStreamingCallContinuation<TRequest, TResponse> continuation)
    {
        try
        {
            return base.AsyncServerStreamingCall(request, context, continuation);
        }
        catch (RpcException ex) when (ex.StatusCode == StatusCode.Unavailable)
        {
            throw new CommNotReachableError(ex, ex.Message);
        }
    }

    /// <inheritdoc />
    public override TResponse BlockingUnaryCall<TRequest, TResponse>(
            TRequest request,
            ClientInterceptorContext<TRequest, TResponse> context,
            BlockingUnaryCallContinuation<TRequest, TResponse> continuation)
    {
        // For the blocking call the continuation runs the whole request, so an Unavailable status
        // raised while waiting for the response is translated here as well.
        try
        {
            return base.BlockingUnaryCall(request, context, continuation);
        }
        catch (RpcException ex) when (ex.StatusCode == StatusCode.Unavailable)
        {
            throw new CommNotReachableError(ex, ex.Message);
        }
    }
}

/// <summary>
/// Interceptoren für das Client-Verhalten hinzufügen
/// </summary>
public class RequestLoggerInterceptor : Interceptor
{
    /// <summary>
    /// The injected logger is the only state and is only read after construction.
    /// </summary>
    private ILogger<RequestLoggerInterceptor> _logger;

    public RequestLoggerInterceptor(ILogger<RequestLoggerInterceptor> logger) {
        _logger = logger;
    } 

    /// <inheritdoc />
    public override AsyncUnaryCall<TResponse> AsyncUnaryCall<TRequest, TResponse>(
            TRequest request,
            ClientInterceptorContext<TRequest, TResponse> context,
            AsyncUnaryCallContinuation<TRequest, TResponse> continuation) {
        // Logged at Debug level with the structured placeholders grpc_servicename and grpc_method
        // before the call starts, so nothing about its outcome or duration is recorded.
        _logger.LogDebug("Start gRPC-Call. Service: {grpc_servicename} Method: {grpc_method}",
            context.Method.ServiceName, context.Method.Name);
        // Only async unary calls are logged; every other call kind falls through to the base
        // pass-through overrides.
        return continuation(request, context);
    }
}

/*
 * Runs a bidirectional gRPC streaming call as a series of steps. The client-level
 * RunAutomatonAsync opens the call and runs the step loop on it. It then half-closes the request
 * stream and requires the server to send nothing more. In each loop pass a step may write one
 * request. If the step also has a successor, one response is read, passed to errorCheck, and
 * handed to that successor to produce the next step. The remaining helpers read a required next
 * response or unwrap the expected case of a one-of response.
 */
using blueControlAPI.Worker.CommClient;
using blueControlAPI.WhComm;
using Grpc.Core;

namespace blueControlAPI.Helper.Grpc;

internal static class GrpcExtensionMethods
{
  public static async Task RunAutomatonAsync<TClient, TRequest, TResponse, TContext>(this TClient client,
    Func<TClient, CallOptions, AsyncDuplexStreamingCall<TRequest, TResponse>> callFactory,
    TContext context,
    Func<StreamingCallAutomaton.StepFactory<TRequest, TResponse, TContext>, TContext, Task<StreamingCallAutomaton.Step<TRequest, TResponse, TContext>>> firstStep,
    Func<TResponse, Task> errorCheck,
    CancellationToken cancellationToken = default)
    where TClient : ClientBase
    where TResponse : class
  {
    // The call is disposed when this method exits, after the closing handshake in the finally
    // block has run.
    using var call = callFactory(client, new CallOptions(cancellationToken: cancellationToken));
    var success = false;
    try
    {
      await call.RunAutomatonAsync(context, firstStep, errorCheck, cancellationToken);
      success = true;
    }
    finally
    {
      // Errors from closing are swallowed only when the step loop already failed, so its exception
      // is the one that propagates; after a successful loop, closing errors surface.
      try
      {
        await call.CompleteWriteAsync(cancellationToken);
      }
      catch when (!success) { }
    }
  }

  public static async Task WriteAsync<TRequest, TResponse>(
    this AsyncDuplexStreamingCall<TRequest, TResponse> streamingCall, TRequest request,
    CancellationToken cancellationToken = default)
    where TResponse : class =>
    await streamingCall.RequestStream.WriteAsync(request, cancellationToken);

  public static async Task<TResponse> GetNextResponseOrThrowAsync<TRequest, TResponse>(
    this AsyncDuplexStreamingCall<TRequest, TResponse> streamingCall,
    CancellationToken cancellationToken = default)
    where TResponse : class
  {
    var responseStreamMoved = await streamingCall.ResponseStream.MoveNext(cancellationToken);
    if (!responseStreamMoved)
    {
      // The server ended the response stream while a response was still expected.
      throw new ObjectNotFound("Vorzeitiges Ende des Streams");
    }

    return streamingCall.ResponseStream.Current;
  }

  public static async Task CompleteWriteAsync<TRequest, TResponse>(
    this AsyncDuplexStreamingCall<TRequest, TResponse> streamingCall,
    CancellationToken cancellationToken = default)
    where TResponse : class
  {
    await streamingCall.RequestStream.CompleteAsync();
    // Acts as an if: after the half-close, any further message from the server is an error, and a
    // cleanly ended stream simply returns.
    while (await streamingCall.ResponseStream.MoveNext(cancellationToken))
    {
      throw new CommGeneralError("Unexpected server response on a to-be-closed gRPC-connection");
    }
  }

  public static async Task RunAutomatonAsync<TRequest, TResponse, TContext>(
    this AsyncDuplexStreamingCall<TRequest, TResponse> streamingCall,
    TContext context,
    Func<StreamingCallAutomaton.StepFactory<TRequest, TResponse, TContext>, TContext, Task<StreamingCallAutomaton.Step<TRequest, TResponse, TContext>>> firstStep,
    Func<TResponse, Task> errorCheck,
    CancellationToken cancellationToken = default)
    where TResponse : class
  {
    var stepFactory = new StreamingCallAutomaton.StepFactory<TRequest, TResponse, TContext>();
    var step = await firstStep(stepFactory, context);
    // A step with neither a request nor a successor ends the exchange.
    while (step.NextRequest is not null || step.NextStep is not null)
    {
      if (step.NextRequest is not null)
      {
        var request = await step.NextRequest(context);
        await streamingCall.WriteAsync(request, cancellationToken);
      }

      // A step that only writes a request ends the loop without waiting for a response.
      if (step.NextStep is not { } nextStep)
      {
        break;
      }

      var response = await streamingCall.GetNextResponseOrThrowAsync(cancellationToken);
      await errorCheck(response);

      step = await nextStep(stepFactory, context, response);
    }
  }

  public static async Task<TResult> GetExpectedResultAsync<TRequest, TResponse, TResult>(
    this AsyncDuplexStreamingCall<TRequest, TResponse> streamingCall,
    Func<TResponse, TResult?> resultSelector)
    where TResponse : class, IOneOfResult
    where TResult : class
  {
    var response = await streamingCall.GetNextResponseOrThrowAsync();
    return response.AssertExpectedResultCase(resultSelector);
  }

  public static TResult AssertExpectedResultCase<TResponse, TResult>(
    this TResponse response,
    Func<TResponse, TResult?> resultSelector)
    where TResponse : IOneOfResult
    where TResult : class
  {
    // A null selector result means the response carries a different case; an error the response
    // carries is thrown first, otherwise ObjectIsInvalid names the case that arrived.
    if (resultSelector(response) is not { } result)
    {
      response.Error.ThrowIfError();
      throw new ObjectIsInvalid("Unexpected response with result-type " + response.ResultCaseName);
    }

    return result;
  }
}

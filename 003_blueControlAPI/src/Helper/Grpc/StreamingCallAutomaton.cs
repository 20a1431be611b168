/*
 * Builds the steps that drive a streaming request/response exchange as a chain of handlers over a
 * shared context. Each Step pairs an optional function that makes the next request from the
 * context with an optional handler that takes the response and returns the following step. Each
 * handler gets a StepFactory, whose methods wrap common step shapes in completed tasks and which
 * keeps a queue of steps to resume later.
 */
namespace blueControlAPI.Helper.Grpc;

public static class StreamingCallAutomaton
{
    /// <summary>
    /// Either member may be null: Stop leaves both out, SendRequestThenStop leaves out the handler,
    /// and ProcessNext leaves out the request.
    /// </summary>
    public record Step<TRequest, TResponse, TContext>(
        NextRequestAsync<TRequest, TContext>? NextRequest,
        ProcessResponseAsync<TRequest, TResponse, TContext>? NextStep)
        where TResponse : class;

    public delegate Task<TRequest?> NextRequestAsync<TRequest, in TContext>(TContext context);
    public delegate TRequest? NextRequest<out TRequest, in TContext>(TContext context);

    /// <summary>
    /// The response parameter is nullable, so a handler has to cope with receiving null.
    /// </summary>
    public delegate Task<Step<TRequest, TResponse, TContext>?> ProcessResponseAsync<TRequest, TResponse, TContext>(
        StepFactory<TRequest, TResponse, TContext> stepFactory,
        TContext context,
        TResponse? response)
        where TResponse : class;

    public sealed class StepFactory<TRequest, TResponse, TContext>
        where TResponse : class
    {
        /// <summary>
        /// A linked list lets steps be added at either end and taken from the front in constant
        /// time.
        /// </summary>
        private readonly LinkedList<Step<TRequest, TResponse, TContext>> _queuedSteps = [];
        public IReadOnlyCollection<Step<TRequest, TResponse, TContext>> QueuedSteps => _queuedSteps;

        public StepFactory<TRequest, TResponse, TContext> Queue(Step<TRequest, TResponse, TContext> step)
        {
            _queuedSteps.AddLast(step);
            return this;
        }

        public StepFactory<TRequest, TResponse, TContext> QueueInFront(Step<TRequest, TResponse, TContext> step)
        {
            _queuedSteps.AddFirst(step);
            return this;
        }

        /// <summary>
        /// Steps come out first-in first-out, but a QueueInFront step jumps ahead: queue A, then
        /// front-queue B, and B comes out before A. When the queue is empty, this returns the
        /// both-null step from Stop.
        /// </summary>
        public async Task<Step<TRequest, TResponse, TContext>?> NextFromQueueOrStop()
        {
            var node = _queuedSteps.First;
            if (node is not null)
            {
                _queuedSteps.Remove(node);
                return node.Value;
            }
            return await Stop();
        }
        
        public Task<Step<TRequest, TResponse, TContext>?> Stop()
            => Task.FromResult<Step<TRequest, TResponse, TContext>?>(new(null, null));
        
        public Task<Step<TRequest, TResponse, TContext>?> SendRequestThenStop(
            NextRequestAsync<TRequest, TContext> nextRequestAsync)
            => Task.FromResult<Step<TRequest, TResponse, TContext>?>(new(nextRequestAsync, null));
        
        /// <summary>
        /// The same captured request object is returned on every call of the wrapped function,
        /// whatever the context.
        /// </summary>
        public Task<Step<TRequest, TResponse, TContext>?> SendRequestThenProcess(TRequest nextRequest,
            ProcessResponseAsync<TRequest, TResponse, TContext> processResponseAsync)
            => Task.FromResult<Step<TRequest, TResponse, TContext>?>(new(
                _ => Task.FromResult<TRequest?>(nextRequest),
                processResponseAsync));
        
        /// <summary>
        /// Adapts a synchronous request builder by wrapping its result in a completed task.
        /// </summary>
        public Task<Step<TRequest, TResponse, TContext>?> SendRequestThenProcess(
            NextRequest<TRequest, TContext> nextRequest,
            ProcessResponseAsync<TRequest, TResponse, TContext> processResponseAsync)
            => Task.FromResult<Step<TRequest, TResponse, TContext>?>(new(
                context => Task.FromResult(nextRequest(context))!,
                processResponseAsync));
        
        public Task<Step<TRequest, TResponse, TContext>?> SendRequestThenProcess(
            NextRequestAsync<TRequest, TContext> nextRequest,
            ProcessResponseAsync<TRequest, TResponse, TContext> processResponseAsync)
            => Task.FromResult<Step<TRequest, TResponse, TContext>?>(new(nextRequest, processResponseAsync));
        
        public Task<Step<TRequest, TResponse, TContext>?> ProcessNext(
            ProcessResponseAsync<TRequest, TResponse, TContext> processResponseAsync)
            => Task.FromResult<Step<TRequest, TResponse, TContext>?>(new(null, processResponseAsync));
    }
}

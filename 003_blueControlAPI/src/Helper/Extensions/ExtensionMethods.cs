/*
 * Static extension helpers used across the API: they read uploaded form files as text, prefix
 * owned-entity column names, hand work to the background task queue, and read streams, channels
 * and async queues in convenient shapes. The awaitable enqueue methods wrap a delegate so that its
 * outcome lands in a TaskCompletionSource. They then either queue the wrapped item, when the queue
 * reports it is running, or execute it inline, so callers await the same completion task either
 * way.
 */
using AutoMapper;
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.HostedServices.BackgroundTaskQueue;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Worker.UpdateSettersSinks;
using Google.Protobuf;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.VisualStudio.Threading;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;


namespace blueControlAPI.Helper.Extensions
{
	public static class ExtensionMethods
	{
		/// <summary>
		/// Uses the charset from the first Content-Type header value when it yields an encoding.
		/// Otherwise it reads with the given fallback, or UTF-8 when none is given, and a byte
		/// order mark overrides that choice. The returned reader wraps the form's read stream.
		/// </summary>
		public static StreamReader OpenAsTextReader(this IFormFile formFile, Encoding fallback = null)
		{
			var headerContentType = formFile.Headers?.ContentType;
			if (headerContentType.HasValue && headerContentType.Value.Count >= 1)
			{
				var contentType = headerContentType.Value[0];
				if (!string.IsNullOrEmpty(contentType))
				{
					var encoding = Microsoft.AspNetCore.Mvc.Formatters.MediaType.GetEncoding(contentType);
					if (encoding != null)
						return new StreamReader(formFile.OpenReadStream(), encoding);
				}
			}

			return new StreamReader(formFile.OpenReadStream(), fallback ?? Encoding.UTF8, detectEncodingFromByteOrderMarks: true);
		}


		/// <summary>
		/// Prepends the prefix to the column name of each public instance property of the owned
		/// type, and skips shadow properties. For example, prefix "Addr_" turns column "Street"
		/// into "Addr_Street".
		/// </summary>
		public static OwnedNavigationBuilder<TEntity, TOwnedEntity> PrefixColumnNamesWith<TEntity, TOwnedEntity>(this OwnedNavigationBuilder<TEntity, TOwnedEntity> builder, string prefix)
			where TEntity : class where TOwnedEntity : class
		{
			var properties = typeof(TOwnedEntity).GetProperties(BindingFlags.Instance | BindingFlags.Public);
			foreach (var propertyInfo in properties)
			{
				var propertyBuilder = builder.Property(propertyInfo.Name).Metadata;
				if (propertyBuilder.IsShadowProperty())
					continue;


				var columnName = propertyBuilder.GetColumnName();
				propertyBuilder.SetColumnName($"{prefix}{columnName}");
			}

			return builder;
		}


		/// <summary>
		/// Queues the action as an item bound to the environment's current Anlage and returns
		/// without waiting, so the action's outcome is not reported back to the caller.
		/// </summary>
		public static void EnqueueActionOnCurrentAnlage(this IApiEnvironment apiEnvironment,
			Func<IApiEnvironment, CancellationToken, Task> actionAsync, string taskName)
		{
			var asqService = apiEnvironment.ResolveService<IBackgroundTaskQueue>();
			var anlage = apiEnvironment.GetAnlage();

			var backgroundTaskItem = new AnlageDelegateBackgroundTaskItem(anlage, actionAsync, taskName);
			asqService.Enqueue(backgroundTaskItem);
		}

		/// <summary>
		/// The wrapper catches every exception and forwards success or failure into the completion
		/// source, whose task is what the caller awaits.
		/// </summary>
		public static Task<T> EnqueueAwaitableAction<T>(this IApiEnvironment apiEnvironment,
			Func<IServiceScopeFactory, CancellationToken, Task<T>> actionAsync, string taskName)
		{
			var taskCompletionSource = new TaskCompletionSource<T>();
			var backgroundTaskItem = new DelegateBackgroundTaskItem(async (serviceScopeFactory, cancellationToken) =>
			{
				try
				{
					var result = await actionAsync(serviceScopeFactory, cancellationToken);
					taskCompletionSource.SetResult(result);
				}
				catch (Exception e)
				{
					taskCompletionSource.SetException(e);
				}
			}, taskName);

			return EnqueueOrRunAsync(apiEnvironment, backgroundTaskItem, taskCompletionSource);
		}

		/// <summary>
		/// Same wrapping and queue-or-inline logic as the generic method above, for actions that
		/// return no result.
		/// </summary>
		public static Task EnqueueAwaitableAction(this IApiEnvironment apiEnvironment,
			Func<IServiceScopeFactory, CancellationToken, Task> actionAsync, string taskName)
		{
			var taskCompletionSource = new TaskCompletionSource();
			var backgroundTaskItem = new DelegateBackgroundTaskItem(async (serviceScopeFactory, cancellationToken) =>
			{
				try
				{
					await actionAsync(serviceScopeFactory, cancellationToken);
					taskCompletionSource.SetResult();
				}
				catch (Exception e)
				{
					taskCompletionSource.SetException(e);
				}
			}, taskName);

			return EnqueueOrRunAsync(apiEnvironment, backgroundTaskItem, taskCompletionSource);
		}

		/// <summary>
		/// When the queue is running, the item is enqueued and the caller waits on the completion
		/// task. That wait ends as cancelled once the token returned by Enqueue is cancelled, even
		/// if the action is still pending. When the queue is not running, the item runs inline with
		/// no cancellation.
		/// </summary>
		private static Task<T> EnqueueOrRunAsync<T>(IServiceResolver serviceResolver, BackgroundTaskItem backgroundTaskItem, TaskCompletionSource<T> taskCompletionSource)
		{
			var backgroundTaskQueue = serviceResolver.ResolveService<IBackgroundTaskQueue>();
			if (backgroundTaskQueue.IsRunning)
			{
				var cancellationToken = backgroundTaskQueue.Enqueue(backgroundTaskItem);
				return taskCompletionSource.Task.WaitAsync(cancellationToken);
			}

			return RunAsync(serviceResolver, backgroundTaskItem, taskCompletionSource);
		}
		private static async Task<T> RunAsync<T>(IServiceResolver serviceResolver, BackgroundTaskItem backgroundTaskItem, TaskCompletionSource<T> taskCompletionSource)
		{
			var serviceScopeFactory = serviceResolver.ResolveService<IServiceScopeFactory>();
			// ExecuteAsync runs the wrapper, which has already completed the source, so awaiting
			// its task returns the result or rethrows the action's exception.
			await backgroundTaskItem.ExecuteAsync(serviceScopeFactory, CancellationToken.None);
			var result = await taskCompletionSource.Task;
			return result;
		}

		private static Task EnqueueOrRunAsync(IServiceResolver serviceResolver, BackgroundTaskItem backgroundTaskItem, TaskCompletionSource taskCompletionSource)
		{
			var backgroundTaskQueue = serviceResolver.ResolveService<IBackgroundTaskQueue>();
			if (backgroundTaskQueue.IsRunning)
			{
				var cancellationToken = backgroundTaskQueue.Enqueue(backgroundTaskItem);
				return taskCompletionSource.Task.WaitAsync(cancellationToken);
			}

			return RunAsync(serviceResolver, backgroundTaskItem, taskCompletionSource);
		}
		private static async Task RunAsync(IServiceResolver serviceResolver, BackgroundTaskItem backgroundTaskItem, TaskCompletionSource taskCompletionSource)
		{
			var serviceScopeFactory = serviceResolver.ResolveService<IServiceScopeFactory>();
			await backgroundTaskItem.ExecuteAsync(serviceScopeFactory, CancellationToken.None);
			await taskCompletionSource.Task;
		}


		/// <summary>
		/// Returns true only when an item is known to be buffered. It uses TryPeek where peeking is
		/// supported, otherwise Count where counting is supported, and returns false when the
		/// reader supports neither, even if items exist.
		/// </summary>
		public static bool DefinitelyHasItems<T>(this ChannelReader<T> channelReader)
		{
			if (channelReader.CanPeek)
				return channelReader.TryPeek(out var _);

			return channelReader.CanCount && channelReader.Count > 0;
		}


		/// <summary>
		/// Unlike ReadLine, keeps the terminator: "ab\r\ncd" yields "ab\r\n" and then "cd". It
		/// reads one char at a time so nothing past the line end is consumed. It returns null only
		/// when the reader is at its end and nothing was read.
		/// </summary>
		public static async Task<string> ReadLineWithLineBreakAsync(this TextReader reader)
		{
			StringBuilder sb = new StringBuilder();
			char[] nextChar = new char[1];

			while (await reader.ReadAsync(nextChar, 0, 1) > 0)
			{
				sb.Append(nextChar[0]);
				switch (nextChar[0])
				{
					case '\n':
						return sb.ToString();

					case '\r':
						// A lone '\r' also ends the line; peeking for a following '\n' returns a
						// CRLF pair as one line instead of leaving an empty line behind.
						if (reader.Peek() == '\n')
						{
							reader.Read();
							sb.Append('\n');
						}
						return sb.ToString();
				}
			}

			return sb.Length > 0 ? sb.ToString() : null;
		}


		/// <summary>
		/// Identity function that lets a call site fix the static type of a value, for example to
		/// upcast it to T.
		/// </summary>
		[return: NotNullIfNotNull("value")]
		public static T As<T>(this T value) => value;


		/// <summary>
		/// Gives the exception the current call site's stack trace without throwing it, so it can
		/// be stored or returned. StackTraceHidden keeps this helper out of that trace.
		/// </summary>
		[StackTraceHidden]
		public static TException SetCurrentStackTrace<TException>(this TException ex) where TException : Exception
		{
			ExceptionDispatchInfo.SetCurrentStackTrace(ex);
			return ex;
		}


		/// <summary>
		/// Returns the stream's own buffer without copying when it is exposed, else a copy. The
		/// segment covers all written bytes regardless of the current position.
		/// </summary>
		public static ArraySegment<byte> GetContents(this MemoryStream memoryStream)
		{
			if (!memoryStream.TryGetBuffer(out ArraySegment<byte> buffer))
			{
				buffer = new ArraySegment<byte>(memoryStream.ToArray());
			}
			return buffer;
		}

		/// <summary>
		/// Both paths copy the full content regardless of Position. The fallback rewinds to read
		/// from the start and restores the position afterwards, even if reading throws.
		/// </summary>
		public static ByteString ToByteString(this MemoryStream memoryStream)
		{
			if (memoryStream.TryGetBuffer(out ArraySegment<byte> buffer))
			{
				return ByteString.CopyFrom(buffer);
			}
			else
			{
				long originalPosition = memoryStream.Position;
				try
				{
					memoryStream.Position = 0;
					return ByteString.FromStream(memoryStream);
				}
				finally
				{
					memoryStream.Position = originalPosition;
				}
			}
		}

		/// <summary>
		/// Adds setters for the changing user's id and the change time to the sink, and returns the
		/// sink for chaining.
		/// </summary>
		internal static IUpdateSettersSink<TSource> SetGeaendertFelder<TSource>(this IUpdateSettersSink<TSource> sink, long? geaendertBenutzerId, DateTime? geaendert)
			where TSource : BaseDataFields
		{
			sink.SetProperty(e => e.GeaendertBenutzerId, geaendertBenutzerId);
			sink.SetProperty(e => e.Geaendert, geaendert);
			return sink;
		}

		/// <summary>
		/// Form taking the setters already chained on the sink; the changed fields are added to them.
		/// </summary>
		internal static IUpdateSettersSink<TSource> SetGeaendertFelder<TSource>(this IUpdateSettersSink<TSource> sink, IUpdateSettersSink<TSource> setters, long? geaendertBenutzerId, DateTime? geaendert)
			where TSource : BaseDataFields
			=> setters.SetGeaendertFelder(geaendertBenutzerId, geaendert);

		/// <summary>
		/// First drains the items already queued without awaiting, then awaits further items until
		/// the queue completes.
		/// </summary>
		internal static async IAsyncEnumerable<TSource> AsAsyncEnumerable<TSource>(this AsyncQueue<TSource> asyncQueue,
			[EnumeratorCancellation] CancellationToken cancellationToken = default)
		{
			while (asyncQueue.TryDequeue(out var item))
				yield return item;

			while (!asyncQueue.IsCompleted)
			{
				var dequeueTask = asyncQueue.DequeueAsync(cancellationToken);
				// Awaiting without throwing lets a cancelled dequeue end the sequence quietly. The
				// following await still rethrows any other fault.
				await dequeueTask.NoThrowAwaitable();
				if (dequeueTask.IsCanceled)
					yield break;

				yield return await dequeueTask;

				// Drains whatever arrived meanwhile before awaiting again.
				while (asyncQueue.TryDequeue(out var queuedItem))
					yield return queuedItem;
			}
		}
	}
}

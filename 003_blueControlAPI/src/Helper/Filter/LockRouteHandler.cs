using System;
using System.Collections.Concurrent;

namespace blueControlAPI.Helper.Filter
{
    /// Holds, per action id, until when the route stays locked for <see cref="LockRouteFilter"/>.
    public class LockRouteHandler
    {
        private readonly ConcurrentDictionary<string, DateTimeOffset> _lockedUntil = new();
        private readonly TimeProvider _timeProvider;

        public LockRouteHandler(TimeProvider timeProvider)
        {
            _timeProvider = timeProvider;
        }

        /// Milliseconds the route stays locked; 0 when it is not locked (any more).
        public int GetRemainingLockMsecs(string id)
        {
            if (!_lockedUntil.TryGetValue(id, out var until)) return 0;

            var remaining = until - _timeProvider.GetUtcNow();
            return remaining > TimeSpan.Zero ? (int)Math.Ceiling(remaining.TotalMilliseconds) : 0;
        }

        /// Locks the route for the given seconds from now.
        public void LockRoute(string id, int seconds)
        {
            _lockedUntil[id] = _timeProvider.GetUtcNow().AddSeconds(seconds);
        }
    }
}

/*
 * Computes an exponential login lockout from a user's consecutive failed attempts and the time of
 * the last failure. SetValuesFromBenutzer copies that state from a Benutzer. The instance methods
 * pass it on to the static calculations, which callers can also use directly. Both the lock end
 * and the remaining minutes build on CalculateLockedForMinutes.
 */
using System.Diagnostics.CodeAnalysis;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper.Extensions;
using static System.Math;

namespace blueControlAPI.Worker.Authentication;
public class LoginLock
{
    public const ushort AllowedFailedAttemptsWithoutLock = 3;
    public DateTimeOffset? LastFailedAttempt { get; set; } = null;
    public ushort FailedConsecutiveAttempts { get; set; } = 0;

    public void SetValuesFromBenutzer(Benutzer benutzer)
    {
        FailedConsecutiveAttempts = benutzer.FehlgeschlageneAnmeldungen;
        LastFailedAttempt = benutzer.LetzteFehlgeschlageneAnmeldung?.AssumeUtcKind();
    }

    public static ushort CalculateLockedForMinutes(ushort failedConsecutiveAttempts)
    {
        if (failedConsecutiveAttempts <= AllowedFailedAttemptsWithoutLock)
        {
            return 0;
        }
        // Shifts the count so that the fourth attempt, the first one that locks, gives exponent 0:
        // 4 attempts lock for 1 minute, 5 for 2, 6 for 4.
        failedConsecutiveAttempts -= AllowedFailedAttemptsWithoutLock + 1;
        // From 20 attempts on, 2^16 exceeds ushort, so the result clamps to 65535 minutes.
        var lockedForMinutes = ushort.CreateSaturating(Pow(2, failedConsecutiveAttempts)); // increases with 2^0, 2^1, 2^2, ... 
        return lockedForMinutes;
    }

    public static ushort CalculateLockedForMinutesRemaining(DateTimeOffset now, DateTimeOffset lastFailedAttempt, ushort failedConsecutiveAttempts)
    {
        var lockedUntil = CalculateLoginLockedUntil(now, lastFailedAttempt, failedConsecutiveAttempts)!.Value;
        // Rounds partial minutes up, so 90 seconds left reports 2. A lock end already in the past
        // gives a negative span, which saturates to 0.
        var lockedForMinutesRemaining = ushort.CreateSaturating(Ceiling((lockedUntil - now).TotalMinutes));
        return lockedForMinutesRemaining;
    }

    [return: NotNullIfNotNull(nameof(lastFailedAttempt))]
    public static DateTimeOffset? CalculateLoginLockedUntil(DateTimeOffset now, DateTimeOffset? lastFailedAttempt, ushort failedConsecutiveAttempts)
    {
        var lockedForMinutes = CalculateLockedForMinutes(failedConsecutiveAttempts);
        if (lockedForMinutes == 0) // no lock
        {
            return null;
        }
        // With no recorded failure, the lock is counted from now.
        lastFailedAttempt ??= now;
        return lastFailedAttempt.Value.AddMinutes(lockedForMinutes);
    }

    public ushort CalculateLockedForMinutes()
        => CalculateLockedForMinutes(FailedConsecutiveAttempts);

    public ushort CalculateLockedForMinutesRemaining(DateTimeOffset now)
        => CalculateLockedForMinutesRemaining(now, LastFailedAttempt ?? now, FailedConsecutiveAttempts);

    public DateTimeOffset? CalculateLoginLockedUntil(DateTimeOffset now)
        => CalculateLoginLockedUntil(now, LastFailedAttempt, FailedConsecutiveAttempts);
}

/*
 * Describes a component of type Tuerkomponente that adds AktorIds and an optional ZkzId to the
 * base identity. Equality and hashing are inherited unchanged, so two instances with the same Id
 * and LanbeNex compare equal even when their AktorIds or ZkzId differ.
 */
using System.Globalization;
using blueControlAPI.Helper.Extensions;

namespace blueControlAPI.ComTask.Component;

public class ComTaskTuerkomponente : ComTaskComponent
{
    public ComTaskTuerkomponente(
        long id,
        long lanbeNex,
        IReadOnlySet<long> aktorIds,
        long? zkzId,
        int readEventsPollingDelayMilliseconds = DefaultReadEventsPollingDelayMilliseconds,
        bool supportsSession = false,
        ushort? sessionInactivityTimeoutSeconds = null) :
        base(ComTaskComponentType.Tuerkomponente, id, lanbeNex, readEventsPollingDelayMilliseconds, supportsSession,
            sessionInactivityTimeoutSeconds)
    {
        AktorIds = aktorIds;
        ZkzId = zkzId;
    }

    public IReadOnlySet<long>? AktorIds { get; }

    public long? ZkzId { get; }

    public override string ToString()
    {
        // A null set and an empty set both print as empty brackets, so the output looks the same
        // for either case.
        var aktorIds = AktorIds is { Count: > 0 }
            ? AktorIds.ToStringWithSeparator(',')
            : string.Empty;

        return string.Create(CultureInfo.InvariantCulture,
            $"{nameof(Type)}: {Type}, {nameof(Id)}: {Id}, {nameof(LanbeNex)}: {LanbeNex}, {nameof(AktorIds)}: [{aktorIds}], {nameof(ZkzId)}: {ZkzId}, {nameof(SupportsSession)}: {SupportsSession}");
    }
}

using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace blueControlAPI.ComTask.Component;

/// <summary>
/// Represents a component that is able to communicate with the ECS via TCP/UDP.
/// This can be a ZKZ or a Tuerkomponente.
/// </summary>
public abstract class ComTaskComponent : IEquatable<ComTaskComponent>
{
    /// <summary>
    /// The default delay in milliseconds between polling the readEvents endpoint. The ECS does not send event
    /// notifications independently.
    /// </summary>
    public const int DefaultReadEventsPollingDelayMilliseconds = 500;

    /// <summary>
    /// The default inactivity timeout in seconds after which an unused session is automatically closed.
    /// </summary>
    public const ushort DefaultSessionInactivityTimeoutSeconds = 10;

    /// <summary>
    /// Sessions are off by default; SupportsSession and SessionInactivityTimeoutSeconds can still
    /// be changed later through their setters.
    /// </summary>
    protected ComTaskComponent(
        ComTaskComponentType type,
        long id,
        long lanbeNex,
        int readEventsPollingDelayMilliseconds = DefaultReadEventsPollingDelayMilliseconds,
        bool supportsSession = false,
        ushort? sessionInactivityTimeoutSeconds = null)
    {
        Type = type;
        Id = id;
        LanbeNex = lanbeNex;
        ReadEventsPollingDelayMilliseconds = readEventsPollingDelayMilliseconds;
        SupportsSession = supportsSession;
        SessionInactivityTimeoutSeconds = sessionInactivityTimeoutSeconds;
    }

    /// <summary>
    /// The type of the component.
    /// </summary>
    public ComTaskComponentType Type { get; }

    /// <summary>
    /// The special device id of the ECS.
    /// </summary>
    public long Id { get; }

    /// <summary>
    /// The Whomp Unique Id of the device. Not to be confused with the id (as the name suggests).
    /// </summary>
    public long LanbeNex { get; }

    /// <summary>
    /// ZKZ components only: The delay in milliseconds between polling the readEvents endpoint. The ECS does not send event
    /// notifications independently.
    /// </summary>
    public int ReadEventsPollingDelayMilliseconds { get; set; }

    /// <summary>
    /// Whether the component supports session-based communication via the session request wrapper.
    /// </summary>
    public bool SupportsSession { get; set; }

    /// <summary>
    /// The inactivity timeout in seconds for the session. If no request is sent within this time,
    /// the session is automatically closed. Only applicable if <see cref="SupportsSession"/> is true.
    /// </summary>
    public ushort? SessionInactivityTimeoutSeconds { get; set; }

    public bool Equals(ComTaskComponent? other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;

        // Identity is Type, Id and LanbeNex only; the mutable polling delay and session settings do
        // not affect equality or hashing.
        return Type == other.Type && Id == other.Id && LanbeNex == other.LanbeNex;
    }

    /// <summary>
    /// Combines exactly the fields compared in Equals so equal components hash alike.
    /// </summary>
    public override int GetHashCode() => HashCode.Combine(Type, Id, LanbeNex);


    public override bool Equals(object? obj)
    {
        return Equals(obj as ComTaskComponent);
    }

    public override string ToString() =>
        string.Create(CultureInfo.InvariantCulture,
            $"{nameof(Type)}: {Type}, {nameof(Id)}: {Id}, {nameof(LanbeNex)}: {LanbeNex}, {nameof(SupportsSession)}: {SupportsSession}");
}

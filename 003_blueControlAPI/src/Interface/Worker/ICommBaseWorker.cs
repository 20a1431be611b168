using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.WebSerial.Connection;
using blueControlAPI.WhComm.Connection;
using static blueControlAPI.WhComm.Connection.BxpConnection;

namespace blueControlAPI.Interface.Worker;

/// <summary>
/// Worker für Kommunikation mit der USB- oder WebSerial-Schnittstelle via Grpc.
/// </summary>
/// <remarks>
/// Stellt Methoden bereit um eine Verbindung (<see cref="BxpConnection"/>, <see cref="ProgadaptConnection"/>, ...)
/// mit der Schnittstelle aufzubauen/abzurufen.
/// </remarks>
public interface ICommBaseWorker
{
    #region BxpConnection
    /// <summary>
    /// With a null userSessionId, the connection is built from the user alone.
    /// </summary>
    Task<BxpConnection> MakeBxpConnectionAsync(Benutzer benutzer, string? userSessionId = null);

    /// <summary>
    /// zuErstVersuchen selects which configured access is tried first. A session id is mandatory in
    /// this overload.
    /// </summary>
    Task<BxpConnection> MakeBxpConnectionAsync(ProgrammiergeraetDTO programmiergeraetDto, string userSessionId, blueControlAPI.Helper.GlobalEnums.ProgrammiergeraetKonfigZugriff zuErstVersuchen);

    BxpConnection MakeBxpConnection(ProgrammiergeraetConnectionDTO connection, string? userSessionId = null);

    /// <summary>
    /// lanbenex is a uint here, while the stream-id overload expects a long.
    /// </summary>
    BxpConnection MakeBxpConnection(Types.Connection connection, uint? lanbenex = null);

    /// <param name="streamConnectionId">ID des WebSerial Streams</param>
    /// <param name="expectedLanbenex">null -> UID Prüfung wird nicht vorgenommen</param>
    BxpConnection MakeBxpConnection(string streamConnectionId, long? expectedLanbenex = null);
    #endregion

    #region ProgadaptConnection
    /// <summary>
    /// The Progadapt overloads mirror the Bxp ones. They can start from a user, an existing
    /// WebSerial stream, a stream id or an existing BxpConnection.
    /// </summary>
    Task<ProgadaptConnection> MakeProgadaptConnectionAsync(Benutzer benutzer, string? userSessionId = null);

    ProgadaptConnection MakeProgadaptConnection(WebSerialConnection streamConnection);

    /// <summary>
    /// Lets a Progadapt connection be derived from a BxpConnection that is already open, instead of
    /// opening a new one.
    /// </summary>
    ProgadaptConnection MakeProgadaptConnection(BxpConnection bxpConnection);

    /// <param name="streamConnectionId">ID des WebSerial Streams</param>
    ProgadaptConnection MakeProgadaptConnection(string streamConnectionId);
    #endregion

    /// <summary>
    /// Door connections can only be made from a user. There is no stream or synchronous variant.
    /// </summary>
    Task<DoorConnection> MakeDoorConnectionAsync(Benutzer benutzer, string? userSessionId = null);

    #region TranspConnection
    /// <summary>
    /// A null userSessionId is allowed, as with the other user-based overloads.
    /// </summary>
    Task<TranspConnection> MakeTranspConnectionAsync(Benutzer benutzer, string? userSessionId = null);

    /// <summary>
    /// This variant takes no expected UID, so no UID check can be requested.
    /// </summary>
    TranspConnection MakeTranspConnection(WebSerialConnection streamConnection);

    /// <param name="streamConnectionId">ID des WebSerial Streams</param>
    /// <param name="expectedLanbenex">null -> UID Prüfung wird nicht vorgenommen</param>
    TranspConnection MakeTranspConnection(string streamConnectionId, long? expectedLanbenex = null);
    #endregion
}

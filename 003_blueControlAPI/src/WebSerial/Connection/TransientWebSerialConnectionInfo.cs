/*
 * Immutable value record pairing an Anlage ID with a user ID.
 */
namespace blueControlAPI.WebSerial.Connection
{
    public record TransientWebSerialConnectionInfo(long AnlageId, long UserId);
}

/*
 * Reads a system's encryption settings from the first row of one table, using a SqlConnection the
 * caller supplies, which must already be open. GetSystemEncryptionInfoAsync runs a single query
 * and throws InvalidOperationException when the table is empty. The client owns the connection, so
 * disposing the client disposes the connection.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;

namespace evmeMex.Core.Licensing;
internal class SystemManagementDBClient(SqlConnection connection) : IDisposable
{
	private readonly SqlConnection _connection = connection ?? throw new ArgumentNullException(nameof(connection));

	public async Task<SystemEncryptionInfo> GetSystemEncryptionInfoAsync()
	{
		await using SqlCommand command = new("Select anlagennummer, dbkeyencryption, db_key, db_key_salt, db_key_store_initialized, tpm_handle_id FROM tblAnlagen;", _connection);
		await using SqlDataReader reader = await command.ExecuteReaderAsync();
		if (!await reader.ReadAsync())
		{
			throw new InvalidOperationException("Could not retrieve system encryption info.");
		}

		// The reads use column positions, so they must follow the SELECT order; the int64 handle
		// is narrowed with Convert.ToUInt32, which throws on negative or oversized values.
		return new SystemEncryptionInfo(
			reader.GetString(0),
			(DbKeyEncryptionType)reader.GetInt32(1),
			reader.GetString(2),
			(byte[])reader[3],
			reader.GetBoolean(4),
			Convert.ToUInt32(reader.GetInt64(5))
		);
	}

	public void Dispose() => _connection.Dispose();

	public record SystemEncryptionInfo(string AnlagenNummer, DbKeyEncryptionType Encryption, string DBKey, byte[] Salt, bool TPMInitialized, uint TPMHandleID);
}

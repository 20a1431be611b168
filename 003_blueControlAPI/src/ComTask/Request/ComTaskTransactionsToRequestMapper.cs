/*
 * Keeps a thread-safe map from sync request ids to the transaction ids they carry, and creates
 * random request ids for new requests.
 */
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Security.Cryptography;

namespace blueControlAPI.ComTask.Request;

public class ComTaskTransactionsToRequestMapper
{
    private readonly ConcurrentDictionary<ulong, IReadOnlyCollection<long>> _requestIdToTransactionIds = [];

    public IReadOnlyCollection<long> GetTransaktionIdsForRequestId(ulong requestId)
    {
 return _requestIdToTransactionIds.TryGetValue(requestId, out var value) ? value : [];
    }

    public bool HasOtherRequestsForTransaktionId(ulong requestId, long transaktionId)
    {
 // Scans every entry except the given request and returns true if any other request still carries
 // the transaction.
 return _requestIdToTransactionIds.Any(kvp => kvp.Key != requestId && kvp.Value.Contains(transaktionId));
    }

    public void StoreTransaktionenForRequestId(IReadOnlyCollection<long> transaktionIds, ulong requestId)
    {
 // Replaces any collection stored earlier under the same request id.
 _requestIdToTransactionIds[requestId] = transaktionIds;
    }

    public bool ClearTransaktionenForRequestId(ulong requestId)
    {
 return _requestIdToTransactionIds.TryRemove(requestId, out _);
    }

    /// <summary>
    /// The right shift leaves 63 random bits so the OR can set the top bit, which makes every id at
    /// least 0x8000000000000000.
    /// </summary>
    public ulong GenerateRequestId()
    {
 // MSB auf 1 setzen um sicherzustellen, dass unser RequestId nie mit dem aus dem anderen System kollidieren kann
 var requestId = 0x8000000000000000 | (BinaryPrimitives.ReadUInt64LittleEndian(RandomNumberGenerator.GetBytes(8)) >> 1);
 return requestId;
    }
}

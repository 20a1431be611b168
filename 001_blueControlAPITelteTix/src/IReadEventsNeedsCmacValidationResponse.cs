/*
 * Exposes two read-only lists of uint identifiers: one of transactions and one of components whose
 * events are held until their credentials are validated.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
namespace blueControlAPI.WhComm {

  /// <summary>
  /// Specifies which events are locked pending credential validation
  /// </summary>
  public interface IReadEventsNeedsCmacValidationResponse
  {
    /// <summary>
    /// Each list is a separate IReadOnlyList, so nothing here ties the element at index i in one
    /// list to the element at the same index in the other.
    /// </summary>
    global::System.Collections.Generic.IReadOnlyList<uint> TransactionIdList { get; }
    global::System.Collections.Generic.IReadOnlyList<uint> ComponentIdList { get; }
  }
}

#endregion Designer generated code

namespace blueControlAPI.WhComm.Common {

  public sealed partial class LocalRVnTransaction {
    /// <summary>
    /// The execution error code when the result is that case, else null.
    /// </summary>
    public uint? NullableExecutionErrorCode => ResultCase == ResultOneofCase.ExecutionErrorCode ? ExecutionErrorCode : null;

    /// <summary>
    /// The internal error code when the result is that case, else null.
    /// </summary>
    public uint? NullableInternalErrorCode => ResultCase == ResultOneofCase.InternalErrorCode ? InternalErrorCode : null;
  }
}

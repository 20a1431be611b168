// ReSharper disable once CheckNamespace
namespace blueControlAPI.Interface.Worker;

using blueControlAPI.WhComm.Simulator;

public interface ICommSimulatorWorker
{
    /// <summary>
    /// Each Offset and Max pair fixes the top byte and spans the low 24 bits, e.g. 0x8200_0000
    /// through 0x82FF_FFFF.
    /// </summary>
    public const uint BxpLanbenexOffset = 0x8200_0000;
    public const uint BxpLanbenexMax = 0x82FF_FFFF;
    public const uint ProgAdapterLanbenexOffset = 0x8000_0000;
    public const uint ProgAdapterLanbenexMax = 0x80FF_FFFF;
    public const uint ProgCardLanbenexOffset = 0xF400_0000;
    public const uint ProgCardLanbenexMax = 0xF4FF_FFFF;
    public const uint IdentmediumLanbenexOffset = 0xF100_0000;
    public const uint IdentmediumLanbenexMax = 0xF1FF_FFFF;
    public const uint DoorLanbenexOffset = 0xE000_0000;
    public const uint DoorLanbenexMax = 0xE0FF_FFFF;
    public const uint TapLanbenexOffset = 0x4100_0000;
    public const uint TapLanbenexMax = 0x41FF_FFFF;
    public const uint ZkzLanbenexOffset = 0x4000_0000;
    public const uint ZkzLanbenexMax = 0x40FF_FFFF;

    /// <summary>
    /// This is added to every id before NxpIdFromLong formats it.
    /// </summary>
    private const uint KeyCardNxpIdOffset = 0x0012_D687;

    /// <summary>
    /// The shifted id is written as decimal digits, their ASCII bytes fill a zero-padded 7-byte
    /// buffer, and the result is 14 hex characters; a sum of 1000000 gives "31303030303030". A sum
    /// longer than seven characters does not fit, and Array.Copy throws.
    /// </summary>
    public static string NxpIdFromLong(long nxpId)
    {
        string numString = (nxpId + KeyCardNxpIdOffset).ToString();
        var array = new byte[7];
        var bytes = System.Text.Encoding.ASCII.GetBytes(numString);
        System.Array.Copy(bytes, array, bytes.Length);
        return System.Convert.ToHexString(array);
    }

    Task<IsSimulatorActiveResponse> IsSimulatorActiveAsync();

    Task ResetAsync();

    Task<GetSimulatedWhuidsResponse> GetSimulatedWhuidsAsync();

    Task<GetNextAvailableWhuidsResponse> GetNextAvailableWhuidsAsync();

    Task CreateSimulatedComponentsAsync(CreateSimulatedComponentsRequest request);
}

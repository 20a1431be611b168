/*
 * Copies any IData value into a new byte array of its reported length.
 */
namespace blueControlAPI.Resources.ApiStructs
{
    public static class DataExtensions
    {
        public static byte[] ToArray(this IData data)
        {
            // The length must match exactly, because the fixed-size ToSpan methods throw
            // otherwise.
            var result = new byte[data.GetBinaryLength()];
            data.ToSpan(result);
            return result;
        }
    }
}

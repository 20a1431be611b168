using System.Numerics;

namespace blueControlAPI.Helper
{
    public static partial class StructHelper
    {
        /// <summary>
        /// Bitwise or of two values, so that a list of flags aggregates to one value
        /// (e.g. day bits 0x01 and 0x04 give 0x05).
        /// </summary>
        public static T Or<T>(T left, T right) where T : IBinaryInteger<T>
        {
            return left | right;
        }
    }
}

namespace blueControlAPI.Helper
{
    public static class BitHelper
    {
        /// <summary>
        /// A command code carries its group id in the high byte, shifted up by this many bits.
        /// </summary>
        public const int BitsPerByte = 8;
    }
}

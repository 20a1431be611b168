namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

partial class HardwareLeser
{
    /// <summary>
    /// Command: Tests the RTC on the reader
    /// </summary>
    partial class EmvTestRtc
    {
        /// <summary>
        /// Identifier of the command
        /// </summary>
        public const byte Id = 11;

        /// <summary>
        /// Code of the command
        /// </summary>
        public const ushort CmdCode = 33547;
    }
}

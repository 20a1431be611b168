namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

partial class HardwareLeser
{
    /// <summary>
    /// Command: Tests the SAM on the reader
    /// </summary>
    partial class EmvTestSam
    {
        /// <summary>
        /// Identifier of the command
        /// </summary>
        public const byte Id = 12;

        /// <summary>
        /// Code of the command
        /// </summary>
        public const ushort CmdCode = 33548;
    }
}

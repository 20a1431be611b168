namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

partial class HardwareLeser
{
    /// <summary>
    /// Command: Tests the external memory on the reader
    /// </summary>
    partial class EmvTestMemoryExtern
    {
        /// <summary>
        /// Identifier of the command
        /// </summary>
        public const byte Id = 13;

        /// <summary>
        /// Code of the command
        /// </summary>
        public const ushort CmdCode = 33549;
    }
}

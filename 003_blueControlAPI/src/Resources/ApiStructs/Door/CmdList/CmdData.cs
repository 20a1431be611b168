using blueControlAPI.Resources.ApiStructs.Door.Access;

using System.CodeDom.Compiler;
using static blueControlAPI.Helper.StructHelper;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

partial class HardwareLeser
{
    partial class EmvTestReader
    {
        /// <summary>
        // Command: Tests the EMV command on the reader</br>
        // CSV Command Name: EMV_Test_Reader</br>
        /// </summary>
        internal sealed partial record CmdData : IApiDoorCmdData<CmdData>
        {
        }
    }
}

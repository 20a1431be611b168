/*
 * Builds the text that the record's ToString shows, listing RXSlaveHigh and RXMasterHigh as name =
 * value pairs separated by a comma.
 */
using System.CodeDom.Compiler;
using System.Net.Http;
using System.Text;
using System.Runtime.CompilerServices;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using blueControlAPI.Resources.ApiStructs.Door.Access;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList
{
  partial class HardwareLeser
  {
    internal static partial class Rs485Test
    {
      //InheritDoc
      internal sealed partial record RespData : IApiDoorRespData<HardwareLeser.Rs485Test.RespData>
      {
        private bool PrintMembers(StringBuilder builder)
        {
          // Throws InsufficientExecutionStackException, rather than overflowing the stack, when
          // nested record printing recurses too deeply.
          RuntimeHelpers.EnsureSufficientExecutionStack();
          builder.Append("RXSlaveHigh = ");
          builder.Append(this.RXSlaveHigh.ToString());
          builder.Append(", RXMasterHigh = ");
          builder.Append(this.RXMasterHigh.ToString());
          // Returning true tells the record's ToString that members were written, so it adds a
          // space before the closing brace.
          return true;
        }
      }
    }
  }
}

/*
 * Gives this response record a text form that lists no members: ToString wraps the record name in
 * braces and asks PrintMembers whether anything was written, which here is never the case.
 */
#nullable disable
using System.Buffers;
using System.Buffers.Binary;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;

using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs;
using blueControlAPI.Resources.ApiStructs.Door.Access;

#pragma warning disable CS1591

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList
{
	internal static partial class MemoryExtern
    {
		internal static partial class ImagesFullWriteData
        {
            internal sealed partial record RespData : IApiDoorRespData<RespData>
            {
                
                
                /// <inheritdoc />
                public override string ToString()
                {
                    var sb = new System.Text.StringBuilder();
                    sb.Append("RespData");
                    sb.Append(" { ");
                    // The trailing space is added only when PrintMembers reports output, so here
                    // the result is exactly "RespData { }".
                    if (PrintMembers(sb))
                        sb.Append(' ');
                    sb.Append('}');
                    return sb.ToString();
                }
                /// <summary>
                /// Appends nothing and returns false, which tells ToString to skip the separating
                /// space.
                /// </summary>
                private bool PrintMembers(System.Text.StringBuilder builder)
                {
                    return false;
                }
            }
        }
    }
}

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door;
using blueControlAPI.Resources.ApiStructs.Door.Access;

/// <inheritdoc cref="blueControlAPI.Resources.Backend.Doors.HardwareBe80.Commands.ClkOutput"/>
internal static partial class HardwareBE80
{
    internal static partial class ClkOutput
    {
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            /// <inheritdoc cref="IData.BinarySize"/>
            public const int BinarySize = 0;

            /// <inheritdoc/>
            public ushort GetCmdCode()
            {
                return ClkOutput.CmdCode;
            }

            /// <inheritdoc/>
            public int GetBinaryLength()
            {
                return RespData.BinarySize;
            }

            /// <inheritdoc/>
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 0)
                {
                    throw new ConvertErrorInStructHelper();
                }
                return;
            }

            /// <inheritdoc cref="IApiDoorRespData{RespData}.FromSpan(ReadOnlySpan{byte}, out int)"/>
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 0)
                {
                    throw new ConvertErrorInStructHelper();
                }
                bytesRead = RespData.BinarySize;
                return RespData.FromSpan(span[..0]);
            }

            /// <inheritdoc/>
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != 0)
                {
                    throw new ConvertErrorInStructHelper();
                }
                return new RespData()
                {
                };
            }

            #region Equality definitions

            /// <inheritdoc/>
            public bool Equals(RespData other) =>
                other != null;

            /// <inheritdoc/>
            public override int GetHashCode()
            {
                HashCode hash = new HashCode();
                return hash.ToHashCode();
            }

            /// <inheritdoc/>
            public override string ToString()
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("RespData");
                stringBuilder.Append(" { ");
                if (this.PrintMembers(stringBuilder))
                {
                    stringBuilder.Append(' ');
                }
                stringBuilder.Append('}');
                return stringBuilder.ToString();
            }

            private bool PrintMembers(StringBuilder builder)
            {
                return false;
            }

            private RespData(RespData original)
            {
            }

            /// <inheritdoc cref="RespData(RespData)"/>
            public RespData()
            {
            }

            #endregion
        }
    }
}

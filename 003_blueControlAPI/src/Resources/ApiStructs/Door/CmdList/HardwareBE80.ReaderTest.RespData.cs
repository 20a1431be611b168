namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text;
using blueControlAPI.Helper;

/// <inheritdoc cref="blueControlAPI.Resources.Backend.Doors.HardwareBe80.Commands.ReaderTest"/>
internal static partial class HardwareBE80
{
    internal static partial class ReaderTest
    {
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            /// <inheritdoc cref="IData.BinarySize"/>
            public const int BinarySize = 4;

            private readonly ushort lpcdAdValue;

            /// <inheritdoc cref="blueControlAPI.Resources.Backend.Doors.HardwareBe80.Commands.ReaderTest.LpcdAdValue"/>
            public required ushort LpcdAdValue
            {
                get => this.lpcdAdValue;
                init => this.lpcdAdValue = value;
            }

            private readonly byte mfcrValueQ;

            /// <inheritdoc cref="blueControlAPI.Resources.Backend.Doors.HardwareBe80.Commands.ReaderTest.MfcrValueQ"/>
            public required byte MfcrValueQ
            {
                get => this.mfcrValueQ;
                init => this.mfcrValueQ = value;
            }

            private readonly byte mfcrValueI;

            /// <inheritdoc cref="blueControlAPI.Resources.Backend.Doors.HardwareBe80.Commands.ReaderTest.MfcrValueI"/>
            public required byte MfcrValueI
            {
                get => this.mfcrValueI;
                init => this.mfcrValueI = value;
            }

            /// <inheritdoc/>
            public ushort GetCmdCode()
            {
                return ReaderTest.CmdCode;
            }

            /// <inheritdoc/>
            public int GetBinaryLength()
            {
                return RespData.BinarySize;
            }

            /// <inheritdoc/>
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 4)
                {
                    throw new ConvertErrorInStructHelper();
                }
                StructHelper.WriteLittleEndian<ushort>(this.LpcdAdValue, span[..2]);
                StructHelper.WriteLittleEndian<byte>(this.MfcrValueQ, span[2..3]);
                StructHelper.WriteLittleEndian<byte>(this.MfcrValueI, span[3..4]);
            }

            /// <inheritdoc cref="IApiDoorRespData{RespData}.FromSpan(ReadOnlySpan{byte}, out int)"/>
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 4)
                {
                    throw new ConvertErrorInStructHelper();
                }
                bytesRead = RespData.BinarySize;
                return RespData.FromSpan(span[..4]);
            }

            /// <inheritdoc/>
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != 4)
                {
                    throw new ConvertErrorInStructHelper();
                }
                return new RespData()
                {
                    LpcdAdValue = StructHelper.ReadAsLittleEndian<ushort>(span[..2], true),
                    MfcrValueQ = StructHelper.ReadAsLittleEndian<byte>(span[2..3], true),
                    MfcrValueI = StructHelper.ReadAsLittleEndian<byte>(span[3..4], true)
                };
            }

            #region Equality definitions

            /// <inheritdoc/>
            public bool Equals(RespData other) =>
                other is not null && (ReferenceEquals(this, other) ||
                this.LpcdAdValue == other.LpcdAdValue &&
                this.MfcrValueQ == other.MfcrValueQ &&
                this.MfcrValueI == other.MfcrValueI);

            /// <inheritdoc/>
            public override int GetHashCode()
            {
                HashCode hash = new HashCode();
                hash.Add(this.LpcdAdValue);
                hash.Add(this.MfcrValueQ);
                hash.Add(this.MfcrValueI);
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
                RuntimeHelpers.EnsureSufficientExecutionStack();
                builder.Append("LpcdAdValue = ");
                builder.Append(this.LpcdAdValue.ToString());
                builder.Append(", MfcrValueQ = ");
                builder.Append(this.MfcrValueQ.ToString());
                builder.Append(", MfcrValueI = ");
                builder.Append(this.MfcrValueI.ToString());
                return true;
            }

            [SetsRequiredMembers]
            private RespData(RespData original)
            {
                this.lpcdAdValue = original.lpcdAdValue;
                this.mfcrValueQ = original.mfcrValueQ;
                this.mfcrValueI = original.mfcrValueI;
            }

            /// <inheritdoc cref="RespData(RespData)"/>
            public RespData()
            {
            }

            #endregion
        }
    }
}

#nullable enable
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;
using System.CodeDom.Compiler;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

internal static partial class General
{
    internal static partial class GetTkBatteryParameter
    {
        /// <summary>
        /// Cmd-Data einer API-Door-Nachricht.
        /// </summary>
        internal sealed partial record CmdData:
            IApiDoorCmdData<CmdData>
        {
            public override string ToString()
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("CmdData");
                stringBuilder.Append(" { ");
                if (PrintMembers(stringBuilder))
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
        }

        // -------------------------------------------------------------------------

        /// <summary>
        /// Resp-Data einer API-Door-Nachricht.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData:
            IApiDoorRespData<RespData>
        {
            /// <summary>
            /// The size of this Resp-Data as byte.
            /// </summary>
            public const int BinarySize = 88;
        
            /// <summary>
            /// HwTypeId of Battery-Board.
            /// </summary>
            public required byte HwTypeId
            {
                get;
                init;
            }
        
            /// <summary>
            /// HwIteration of Battery-Board.
            /// </summary>
            public required byte HwIteration
            {
                get;
                init;
            }
        
            /// <summary>
            /// ComponentType of Battery-Board.
            /// </summary>
            public required ushort ComponentType
            {
                get;
                init;
            }
        
            /// <summary>
            /// Reserviert.
            /// </summary>
            public required Array62 Reserve
            {
                get;
                init;
            }
        
            /// <summary>
            /// FW-Version major.
            /// </summary>
            public required byte FwVersionMajor
            {
                get;
                init;
            }
        
            /// <summary>
            /// FW-Version minor.
            /// </summary>
            public required byte FwVersionMinor
            {
                get;
                init;
            }
        
            /// <summary>
            /// FW-Version patch.
            /// </summary>
            public required byte FwVersionPatch
            {
                get;
                init;
            }
        
            /// <summary>
            /// BatteryTypeId.
            /// </summary>
            public required byte BatteryTypeId
            {
                get;
                init;
            }
        
            /// <summary>
            /// Type of the Battery in String.
            /// </summary>
            public required Array16 BatteryType
            {
                get;
                init;
            }
        
            /// <summary>
            /// TableVersion.
            /// </summary>
            public required ushort TableVersion
            {
                get;
                init;
            }
        
            public ushort GetCmdCode()
            {
                return 25;
            }

            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian<byte>(HwTypeId, span.Slice(0,1));
                StructHelper.WriteLittleEndian<byte>(HwIteration, span.Slice(1,1));
                StructHelper.WriteLittleEndian<ushort>(ComponentType, span.Slice(2,2));
                Reserve.ToSpan(span.Slice(4,62));
                StructHelper.WriteLittleEndian<byte>(FwVersionMajor, span.Slice(66,1));
                StructHelper.WriteLittleEndian<byte>(FwVersionMinor, span.Slice(67,1));
                StructHelper.WriteLittleEndian<byte>(FwVersionPatch, span.Slice(68,1));
                StructHelper.WriteLittleEndian<byte>(BatteryTypeId, span.Slice(69,1));
                BatteryType.ToSpan(span.Slice(70,16));
                StructHelper.WriteLittleEndian<ushort>(TableVersion, span.Slice(86,2));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
        
                bytesRead = BinarySize;
                var s = span.Slice(0, BinarySize);
                return FromSpan(s);
            }
        
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
        
                return new RespData()
                {
                    HwTypeId = StructHelper.ReadAsLittleEndian<byte>(span.Slice(0,1), true),
                    HwIteration = StructHelper.ReadAsLittleEndian<byte>(span.Slice(1,1), true),
                    ComponentType = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(2,2), true),
                    Reserve = Array62.FromSpan(span.Slice(4,62)),
                    FwVersionMajor = StructHelper.ReadAsLittleEndian<byte>(span.Slice(66,1), true),
                    FwVersionMinor = StructHelper.ReadAsLittleEndian<byte>(span.Slice(67,1), true),
                    FwVersionPatch = StructHelper.ReadAsLittleEndian<byte>(span.Slice(68,1), true),
                    BatteryTypeId = StructHelper.ReadAsLittleEndian<byte>(span.Slice(69,1), true),
                    BatteryType = Array16.FromSpan(span.Slice(70,16)),
                    TableVersion = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(86,2), true),
                };
            }

            public bool Equals(RespData? other)
            {
                if (other is null)
                {
                    return false;
                }

                if (ReferenceEquals(this, other))
                {
                    return true;
                }

                if (HwTypeId != other.HwTypeId)
                {
                    return false;
                }

                if (HwIteration != other.HwIteration)
                {
                    return false;
                }

                if (ComponentType != other.ComponentType)
                {
                    return false;
                }

                if (!Reserve.Equals(other.Reserve))
                {
                    return false;
                }

                if (FwVersionMajor != other.FwVersionMajor)
                {
                    return false;
                }

                if (FwVersionMinor != other.FwVersionMinor)
                {
                    return false;
                }

                if (FwVersionPatch != other.FwVersionPatch)
                {
                    return false;
                }

                if (BatteryTypeId != other.BatteryTypeId)
                {
                    return false;
                }

                if (!BatteryType.Equals(other.BatteryType))
                {
                    return false;
                }

                if (TableVersion != other.TableVersion)
                {
                    return false;
                }

                return true;
            }

            public override int GetHashCode()
            {
                HashCode hashCode = new HashCode();
                hashCode.Add<byte>(HwTypeId);
                hashCode.Add<byte>(HwIteration);
                hashCode.Add<ushort>(ComponentType);
                hashCode.Add<Array62>(Reserve);
                hashCode.Add<byte>(FwVersionMajor);
                hashCode.Add<byte>(FwVersionMinor);
                hashCode.Add<byte>(FwVersionPatch);
                hashCode.Add<byte>(BatteryTypeId);
                hashCode.Add<Array16>(BatteryType);
                hashCode.Add<ushort>(TableVersion);
                return hashCode.ToHashCode();
            }

            public override string ToString()
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("RespData");
                stringBuilder.Append(" { ");
                if (PrintMembers(stringBuilder))
                {
                    stringBuilder.Append(' ');
                }

                stringBuilder.Append('}');
                return stringBuilder.ToString();
            }

            private bool PrintMembers(StringBuilder builder)
            {
                RuntimeHelpers.EnsureSufficientExecutionStack();
                builder.Append("HwTypeId = ");
                builder.Append(HwTypeId.ToString());
                builder.Append(", HwIteration = ");
                builder.Append(HwIteration.ToString());
                builder.Append(", ComponentType = ");
                builder.Append(ComponentType.ToString());
                builder.Append(", Reserve = ");
                builder.Append(Reserve.ToString());
                builder.Append(", FwVersionMajor = ");
                builder.Append(FwVersionMajor.ToString());
                builder.Append(", FwVersionMinor = ");
                builder.Append(FwVersionMinor.ToString());
                builder.Append(", FwVersionPatch = ");
                builder.Append(FwVersionPatch.ToString());
                builder.Append(", BatteryTypeId = ");
                builder.Append(BatteryTypeId.ToString());
                builder.Append(", BatteryType = ");
                builder.Append(BatteryType.ToString());
                builder.Append(", TableVersion = ");
                builder.Append(TableVersion.ToString());
                return true;
            }

            [SetsRequiredMembers]
            private RespData(RespData original)
            {
                HwTypeId = original.HwTypeId;
                HwIteration = original.HwIteration;
                ComponentType = original.ComponentType;
                Reserve = original.Reserve;
                FwVersionMajor = original.FwVersionMajor;
                FwVersionMinor = original.FwVersionMinor;
                FwVersionPatch = original.FwVersionPatch;
                BatteryTypeId = original.BatteryTypeId;
                BatteryType = original.BatteryType;
                TableVersion = original.TableVersion;
            }
        }
    }
}

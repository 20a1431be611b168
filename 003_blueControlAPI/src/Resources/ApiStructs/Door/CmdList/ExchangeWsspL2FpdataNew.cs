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
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

internal static partial class General
{
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class ExchangeWsspL2FpdataNew
    {
        /// <summary>
        /// The Cmd-Id of this API-Door-Nachricht.
        /// </summary>
        public const byte Id = 26;

        /// <summary>
        /// Der Kommand-Code (16 Bits) des API-Door-Telegramms.
        /// </summary>
        public const ushort CmdCode = 26;

        /// <summary>
        /// Access beim Fertigungss-Server.
        /// </summary>
        // Verwende HashSet, da die Suche im HashSet grundsätzlich O(1) anstatt
        // O(n) wie bei einer Liste ist! (Auf Kosten von etwas Speicher.)
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.WriteAccess, AccessLevel.Adminlevel];

        /// <summary>
        /// Access beim RohlingsDrucker.
        /// </summary>
        // Verwende HashSet, da die Suche im HashSet grundsätzlich O(1) anstatt
        // O(n) wie bei einer Liste ist! (Auf Kosten von etwas Speicher.)
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.ServiceAccess, AccessLevel.WriteAccess, AccessLevel.ReadAccess];

        /// <summary>
        /// Access beim Kunden.
        /// </summary>
        // Verwende HashSet, da die Suche im HashSet grundsätzlich O(1) anstatt
        // O(n) wie bei einer Liste ist! (Auf Kosten von etwas Speicher.)
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.ReadAccess];

        /// <summary>
        /// Cmd-Data einer API-Door-Nachricht.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData:
            IApiDoorCmdData<CmdData>
        {
            /// <summary>
            /// The size of this Cmd-Data as byte without runtime-sized values.
            /// </summary>
            public const int BinarySize = 9;
        
            /// <summary>
            /// Zielgerät.
            /// </summary>
            public required uint SlaveAddress
            {
                get;
                init;
            }
        
            /// <summary>
            /// AddressType Root=&lt;Enum.0&gt;, Advanced=&lt;Enum.1&gt;.
            /// </summary>
            public required byte SlaveAddressType
            {
                get;
                init;
            }
        
            /// <summary>
            /// DruckTimeout im ms.
            /// </summary>
            public required uint FrameTimeout
            {
                get;
                init;
            }
        
            /// <summary>
            /// WSPPL2 Frame.
            /// </summary>
            public required byte[] Fpdata
            {
                get;
                init;
            }
        
            public ushort GetCmdCode()
            {
                return 26;
            }

            public int GetBinaryLength()
            {
                return BinarySize + Fpdata.Length;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != GetBinaryLength())
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian<uint>(SlaveAddress, span.Slice(0,4));
                StructHelper.WriteLittleEndian<byte>(SlaveAddressType, span.Slice(4,1));
                StructHelper.WriteLittleEndian<uint>(FrameTimeout, span.Slice(5,4));
                Fpdata.AsSpan().CopyTo(span.Slice(9));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
        
                bytesRead = span.Length;
                return FromSpan(span);
            }
        
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
        
                return new CmdData()
                {
                    SlaveAddress = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0,4), true),
                    SlaveAddressType = StructHelper.ReadAsLittleEndian<byte>(span.Slice(4,1), true),
                    FrameTimeout = StructHelper.ReadAsLittleEndian<uint>(span.Slice(5,4), true),
                    Fpdata = span.Slice(9).ToArray()
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
            }

            public bool Equals(CmdData? other)
            {
                return other is not null &&
                       (ReferenceEquals(this, other) ||
                        SlaveAddress == other.SlaveAddress &&
                        SlaveAddressType == other.SlaveAddressType &&
                        FrameTimeout == other.FrameTimeout &&
                        Fpdata.AsSpan().SequenceEqual(other.Fpdata));
            }

            public override int GetHashCode()
            {
                HashCode hashCode = new HashCode();
                hashCode.Add<uint>(SlaveAddress);
                hashCode.Add<byte>(SlaveAddressType);
                hashCode.Add<uint>(FrameTimeout);
                hashCode.AddBytes(Fpdata);
                return hashCode.ToHashCode();
            }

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
                RuntimeHelpers.EnsureSufficientExecutionStack();
                builder.Append("SlaveAddress = ");
                builder.Append(SlaveAddress.ToString());
                builder.Append(", SlaveAddressType = ");
                builder.Append(SlaveAddressType.ToString());
                builder.Append(", FrameTimeout = ");
                builder.Append(FrameTimeout.ToString());
                builder.Append(", Fpdata = ");
                builder.Append(Fpdata);
                return true;
            }

            [SetsRequiredMembers]
            private CmdData(CmdData original)
            {
                SlaveAddress = original.SlaveAddress;
                SlaveAddressType = original.SlaveAddressType;
                FrameTimeout = original.FrameTimeout;
                Fpdata = original.Fpdata;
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
            /// The size of this Resp-Data as byte without runtime-sized values.
            /// </summary>
            public const int BinarySize = 0;
        
            /// <summary>
            /// WSPPL2 Frame.
            /// </summary>
            public required byte[] Fpdata
            {
                get;
                init;
            }
        
            public ushort GetCmdCode()
            {
                return 26;
            }

            public int GetBinaryLength()
            {
                return Fpdata.Length;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != GetBinaryLength())
                {
                    throw new ConvertErrorInStructHelper();
                }

                Fpdata.AsSpan().CopyTo(span.Slice(0));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
        
                bytesRead = span.Length;
                return FromSpan(span);
            }
        
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
        
                return new RespData()
                {
                    Fpdata = span.Slice(0).ToArray()
                };
            }

            public bool Equals(RespData? other)
            {
                return other is not null &&
                       (ReferenceEquals(this, other) ||
                        Fpdata.AsSpan().SequenceEqual(other.Fpdata));
            }

            public override int GetHashCode()
            {
                HashCode hashCode = new HashCode();
                hashCode.AddBytes(Fpdata);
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
                builder.Append("Fpdata = ");
                builder.Append(Fpdata);
                return true;
            }

            [SetsRequiredMembers]
            private RespData(RespData original)
            {
                Fpdata = original.Fpdata;
            }
        }
    }
}

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

using System.CodeDom.Compiler;
using System.Collections.Immutable;

using Access;


using Helper;

using Types;

using static Access.ComponentState;
using static Access.AccessLevel;

internal static partial class HardwareZylinder21
{
    /// <summary>
    ///     Zylinder 21 Kommunikationszeit messen Machine 1
    /// </summary>
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class MessungRFKommzeit
    {
        public const byte             Id      = 14;
        public const ushort           CmdCode = 33038;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [FollowElekS];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage    = [FollowElekS];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage     = [FollowElekS];

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            /// <summary>
            ///     Data binary length 
            /// </summary>
            public const int BinarySize = 8;
#pragma warning restore CA1063
            public required byte AntennaSide { get; init; }

            public required ushort VcapWert { get; init; }

            public required byte DriverVoltage { get; init; }

            public required ushort TimeWaitMs { get; init; }

            public required short CompOffset { get; init; }

            /// <inheritdoc cref="IApiDoorCmdData.GetAccessLevelsFor(Access.ComponentState)" />
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(Access.ComponentState componentState)
                => componentState switch
                   {
                       ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                       ComponentState.RohlingAnlage    => AccessLevelsRohlingAnlage,
                       ComponentState.KundenAnlage     => AccessLevelsKundenAnlage,
                       _                => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                   };

            /// <inheritdoc/>
            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(Access.ComponentState componentState)
                => GetAccessLevelsFor(componentState);

            /// <inheritdoc/>
            public ushort GetCmdCode() => CmdCode;

            /// <inheritdoc/>
            public int GetBinaryLength() => BinarySize;

            /// <inheritdoc/>
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian<byte>(AntennaSide, span.Slice(0, 1));
                StructHelper.WriteLittleEndian<ushort>(VcapWert, span.Slice(1, 2));
                StructHelper.WriteLittleEndian<byte>(DriverVoltage, span.Slice(3, 1));
                StructHelper.WriteLittleEndian<ushort>(TimeWaitMs, span.Slice(4, 2));
                StructHelper.WriteLittleEndian<short>(CompOffset, span.Slice(6, 2));
            }

            /// <inheritdoc/>
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            /// <inheritdoc/>
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new CmdData
                       {
                           AntennaSide   = StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
                           VcapWert      = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(1, 2), true),
                           DriverVoltage = StructHelper.ReadAsLittleEndian<byte>(span.Slice(3, 1), true),
                           TimeWaitMs    = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(4, 2), true),
                           CompOffset    = StructHelper.ReadAsLittleEndian<short>(span.Slice(6, 2), false)
                       };
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed partial record RespData : IApiDoorRespData<RespData>
        {
            /// <summary>
            ///     Data binary length 
            /// </summary>
            public const int BinarySize = 20;
#pragma warning restore CA1063
            public required ushort AntennenspannungmV { get; init; }

            public required ushort KommzeitmS { get; init; }

            public required ushort CompSchwelle { get; init; }

            public required uint Status { get; init; }

            public required Array10 IsoUid { get; init; }

            /// <inheritdoc/>
            public ushort GetCmdCode() => CmdCode;

            /// <inheritdoc/>
            public int GetBinaryLength() => BinarySize;

            /// <inheritdoc/>
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian<ushort>(AntennenspannungmV, span.Slice(0, 2));
                StructHelper.WriteLittleEndian<ushort>(KommzeitmS, span.Slice(2, 2));
                StructHelper.WriteLittleEndian<ushort>(CompSchwelle, span.Slice(4, 2));
                StructHelper.WriteLittleEndian<uint>(Status, span.Slice(6, 4));
                IsoUid.ToSpan(span.Slice(10, 10));
            }

            /// <inheritdoc/>
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            /// <inheritdoc/>
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new RespData
                       {
                           AntennenspannungmV = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0, 2), true),
                           KommzeitmS         = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(2, 2), true),
                           CompSchwelle       = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(4, 2), true),
                           Status             = StructHelper.ReadAsLittleEndian<uint>(span.Slice(6, 4), true),
                           IsoUid             = Array10.FromSpan(span.Slice(10, 10))
                       };
            }
        }
    }
}

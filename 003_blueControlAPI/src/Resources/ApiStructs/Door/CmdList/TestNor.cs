namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

using System.CodeDom.Compiler;
using System.Collections.Immutable;

using Access;


using Helper;

using static Access.ComponentState;
using static Access.AccessLevel;

internal static partial class HardwareZylinder21
{
    /// <summary>
    ///     Testet den Speicher vom NOR Flash
    /// </summary>
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class TestNor
    {
        public const byte             Id      = 13;
        public const ushort           CmdCode = 33037;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [FollowElekS];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage    = [FollowElekS];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage     = [FollowElekS];

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            /// <summary>
            ///     Data binary length 
            /// </summary>
            public const int BinarySize = 0;
#pragma warning restore CA1063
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

                return new CmdData();
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            /// <summary>
            ///     Data binary length 
            /// </summary>
            public const int BinarySize = 4;
#pragma warning restore CA1063
            public required uint MeasurementResult { get; init; }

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

                StructHelper.WriteLittleEndian<uint>(MeasurementResult, span.Slice(0, 4));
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
                           MeasurementResult = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4), true)
                       };
            }
        }
    }
}

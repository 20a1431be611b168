using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using System.Collections.Immutable;
using System.CodeDom.Compiler;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

/// <summary>Contains all Authorisation functions</summary>
[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static class Authorisation
{
    /// <summary>Id of the Authorisation command group</summary>
    public const byte Id = 4;

    /// <summary>Authorisation.SetLockBit functions</summary>
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class SetLockBit
    {
        /// <summary>Id of the SetLockBit command</summary>
        public const byte Id = 1;

        /// <summary>Command code of the SetLockBit command</summary>
        public const ushort CmdCode = 0x0401;

        /// <summary>Has manufacturer only</summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(
            AccessLevel.Schreibrechte,
            AccessLevel.LeserechteLihb1,
            AccessLevel.Lesen
        );

        /// <summary>Has mixed access. manufacturer and light grid</summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(
            AccessLevel.Schreibrechte,
            AccessLevel.LeserechteLihb1,
            AccessLevel.LeserechteLihb4,
            AccessLevel.Lesen
        );

        /// <summary>Has customer only</summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(
            AccessLevel.Schreibrechte,
            AccessLevel.LeserechteLihb4,
            AccessLevel.Lesen
        );


        /// <summary>
        /// Command data
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData
            : IApiDoorCmdData<CmdData>
        {
            /// <summary>Gets the binary struct size</summary>
            public const int BinarySize = sizeof(uint);

            /// <summary>
            /// ID of the medim, which is used for setting the Access Lock Bit
            /// </summary>
            public required uint AccessMediumId { get; init; }

            /// <inheritdoc />
            public ushort GetCmdCode() => 0x0401;

            /// <inheritdoc />
            public int GetBinaryLength() => BinarySize;

            /// <inheritdoc />
            /// <exception cref="ConvertErrorInStructHelper"/>
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian(AccessMediumId, span[..4]);
            }

            /// <inheritdoc cref="FromSpan(ReadOnlySpan{byte})"/>
            /// <exception cref="ConvertErrorInStructHelper"/>
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            /// <inheritdoc cref="IRespData.FromSpan(ReadOnlySpan{byte})"/>
            public static CmdData FromSpan(scoped ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new()
                {
                    AccessMediumId = StructHelper.ReadAsLittleEndian<uint>(span[..4]),
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
            => GetAccessLevelsFor(componentState);

            /// <summary>Returns the needed AccessLevel by the current componentState</summary>
            /// <exception cref="ArgumentOutOfRangeException"/>
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            => componentState switch
            {
                ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                _ => throw new ArgumentOutOfRangeException(
                  nameof(componentState), componentState, "Unknown Component State"),
            };
        }

        /// <summary>
        /// Response data
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData
            : IApiDoorRespData<RespData>
        {
            /// <summary>Gets the binary struct size</summary>
            public const int BinarySize = 0;

            /// <inheritdoc />
            public ushort GetCmdCode() => 0x0401;

            /// <inheritdoc />
            public int GetBinaryLength() => BinarySize;

            /// <inheritdoc />
            /// <exception cref="ConvertErrorInStructHelper"/>
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
            }

            /// <inheritdoc cref="FromSpan(ReadOnlySpan{byte})"/>
            /// <exception cref="ConvertErrorInStructHelper"/>
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            /// <inheritdoc cref="IRespData.FromSpan(ReadOnlySpan{byte})"/>
            public static RespData FromSpan(scoped ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new();
            }
        }
    }
}

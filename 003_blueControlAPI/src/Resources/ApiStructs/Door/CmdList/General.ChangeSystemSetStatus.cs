using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Immutable;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

internal static partial class General
{
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
        "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class ChangeSystemSetStatus
    {
        public const byte Id = 34;
        public const ushort CmdCode = 34;

        public static readonly ImmutableHashSet<AccessLevel>
            AccessLevelsFertigungsAnlage =
                ImmutableHashSet.Create<AccessLevel>(AccessLevel.C, AccessLevel.T);

        public static readonly ImmutableHashSet<AccessLevel>
            AccessLevelsRohlingAnlage =
                ImmutableHashSet.Create<AccessLevel>(AccessLevel.C, AccessLevel.T);

        public static readonly ImmutableHashSet<AccessLevel>
            AccessLevelsKundenAnlage =
                ImmutableHashSet.Create<AccessLevel>(AccessLevel.C, AccessLevel.T);

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
            "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 1;

            public required byte ChangeSystemStatus { get; init; }

            public ushort GetCmdCode() => CmdCode;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                StructHelper.WriteLittleEndian<byte>(ChangeSystemStatus, span.Slice(0, 1));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();

                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                return new CmdData
                {
                    ChangeSystemStatus = StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true)
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) =>
                GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) =>
                componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState,
                        "Unknown Component State")
                };
        }

        /// <summary>
        ///     Not returning anything except headers so no Ack or Nack
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
            "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed partial record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 0;

            public ushort GetCmdCode() => CmdCode;
        }
    }
}

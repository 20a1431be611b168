namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

using System.Diagnostics.CodeAnalysis;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using System.CodeDom.Compiler;
using System.Collections.Immutable;

/// <inheritdoc cref="blueControlAPI.Resources.Backend.Doors.HardwareBe80.Commands.ReaderOn"/>
internal static partial class HardwareBE80
{
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class ReaderOn
    {
        /// <inheritdoc/>
        public const byte Id = 0x14;

        /// <inheritdoc/>
        public const ushort CmdCode = 0x8514;

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed partial record CmdData : IApiDoorCmdData<CmdData>
        {
            /// <inheritdoc cref="IData.BinarySize"/>
            public const int BinarySize = 8;

            private readonly byte vRegOn;

            private readonly byte mfOn;

            private readonly ushort timeRfOnUs;

            private readonly byte vReg18;

            private readonly ushort vCapDacValue;

            private readonly byte pclkDiv2;
        }

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet<AccessLevel>.Empty;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet<AccessLevel>.Empty;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet<AccessLevel>.Empty;
    }
}

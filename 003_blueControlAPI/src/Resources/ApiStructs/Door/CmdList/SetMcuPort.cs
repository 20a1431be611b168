namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

using System.CodeDom.Compiler;

using Access;


using static Access.ComponentState;
using static Access.AccessLevel;

internal static partial class HardwareZylinder21
{
    /// <summary>
    ///     Setzt Port in mcu
    /// </summary>
    internal static partial class SetMcuPort
    {
        internal sealed partial record CmdData : IApiDoorCmdData<CmdData>, ICmdData<CmdData>
        {
            /// <inheritdoc cref="IApiDoorCmdData.GetAccessLevelsFor(Access.ComponentState)" />
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(Access.ComponentState componentState)
                => componentState switch
                   {
                       ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                       ComponentState.RohlingAnlage    => AccessLevelsRohlingAnlage,
                       ComponentState.KundenAnlage     => AccessLevelsKundenAnlage,
                       _                => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                   };
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            /// <summary>
            ///     Data binary length 
            /// </summary>
            public const int BinarySize = 0;
#pragma warning restore CA1063

            /// <inheritdoc/>
            public ushort GetCmdCode() => 33036;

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

                return new RespData();
            }
        }
    }
}

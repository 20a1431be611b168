#nullable enable

using blueControlAPI.Resources.ApiStructs.BxpRfFe.Access;
using blueControlAPI.Helper;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.CmdList;

/// <summary>
/// CmdList for Power
/// </summary>
[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
static class Power
{
    /// <summary>
    /// Id für CmdList
    /// </summary>
    public const byte Id = 5;

    /// <summary>
    /// Power KillPower DTO Datei
    /// </summary>
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class KillPower
    {        
        /// <summary>
        /// Id der Struct
        /// </summary>
        public const byte Id = 0;

        /// <summary>
        /// CmdId der Struct
        /// </summary>
        public const ushort CmdCode = 1280;

        /// <inheritdoc/>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [
            AccessLevel.UserFullAccess,
            AccessLevel.UserProdAccess,
            AccessLevel.UserService,
];

        /// <inheritdoc/>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [
            AccessLevel.UserFullAccess,
            AccessLevel.UserDev,
            AccessLevel.UserService,
];

        /// <inheritdoc/>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [
            AccessLevel.UserFullAccess,
];

        /// <summary>
        /// CmdData Typ der KillPower Cmd
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData
            : IApiBxpRfFeCmdData<CmdData>
        {
            /// <summary>
            /// Die Anzahl von Bytes die diese Struktur im Binärformat belegt
            /// </summary>
            public const int BinarySize = 2;

            /// <summary>
            /// Verzögerung wird auf das µC settings Objekt gesetzt und dann die Settings dauerhaft gespeichert. Kann bis zu 30s dauern.
            /// </summary>
            required
            public ushort DelayMs { get; init; }

            /// <inheritdoc/>
            public ushort GetCmdCode()
                => KillPower.CmdCode;

            /// <inheritdoc/>
            public int GetBinaryLength()
                => BinarySize;

            /// <inheritdoc/>
            public void ToSpan(Span<byte> span)
            {
                if ((span.Length != BinarySize))
                {
                    throw new ConvertErrorInStructHelper();
                }

                int bytesWriten = 0;


                var bytesToWrite1 = 2;
                StructHelper.WriteLittleEndian(this.DelayMs, span.Slice(bytesWriten, bytesToWrite1));
                bytesWriten += bytesToWrite1;


  
            }

            System.Collections.Generic.IReadOnlySet<blueControlAPI.Resources.ApiStructs.BxpRfFe.Access.AccessLevel> blueControlAPI.Resources.ApiStructs.BxpRfFe.CmdList.IApiBxpRfFeCmdData.GetAccessLevelsFor(blueControlAPI.Resources.ApiStructs.BxpRfFe.Access.ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }
            public static System.Collections.Generic.IReadOnlySet<blueControlAPI.Resources.ApiStructs.BxpRfFe.Access.AccessLevel> GetAccessLevelsFor(blueControlAPI.Resources.ApiStructs.BxpRfFe.Access.ComponentState componentState)
            {
            	return componentState switch
            	{
            	    blueControlAPI.Resources.ApiStructs.BxpRfFe.Access.ComponentState.FertigungsAnlage => KillPower.AccessLevelsFertigungsAnlage,
            	    blueControlAPI.Resources.ApiStructs.BxpRfFe.Access.ComponentState.RohlingAnlage => KillPower.AccessLevelsRohlingAnlage,
            	    blueControlAPI.Resources.ApiStructs.BxpRfFe.Access.ComponentState.KundenAnlage => KillPower.AccessLevelsKundenAnlage,
            	    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
            	};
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


                var DelayMs_ = StructHelper.ReadAsLittleEndian<ushort>(span[0..2], true);


                return new CmdData
                {
                    DelayMs = DelayMs_,
                };
            }
        }

        /// <summary>
        /// Resp DTO der KillPower Cmd
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData
            : IApiBxpRfFeRespData<RespData>
        {
            /// <summary>
            /// Die Anzahl von Bytes die diese Struktur im Binärformat belegt
            /// </summary>
            public const int BinarySize = 0;


            /// <inheritdoc/>
            public ushort GetCmdCode()
                => KillPower.CmdCode;

            /// <inheritdoc/>
            public int GetBinaryLength()
                => BinarySize;

            /// <inheritdoc/>
            public void ToSpan(Span<byte> span)
            {
                if ((span.Length != BinarySize))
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



                return new RespData
                {
                };
            }
        }
    }
}

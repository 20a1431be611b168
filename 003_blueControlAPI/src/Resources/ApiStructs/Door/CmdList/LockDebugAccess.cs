/*
 * Describes door command 33290, whose command and response both carry an empty payload, so
 * encoding and decoding only check span lengths. CmdData and RespData report the same command
 * code. CmdData answers which access levels may send the command for each component state by
 * returning the sets this class takes from ReadDebugAccessLockStatus.
 */
using blueControlAPI.Resources.ApiStructs.Door.Access;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

internal static partial class HardwareETB
{
    /// <summary>
    ///     CMD 33290: Unverschlusselte Übertragung der Debugkommunikation (lock_manager -&gt; PC)
    /// </summary>
    internal static partial class LockDebugAccess
    {
        public const byte Id = 10;
        public const ushort CmdCode = 33290;

        /// <summary>
        /// These fields point at the sets of ReadDebugAccessLockStatus, so both commands allow the
        /// same access levels, and a change there changes this command too.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ReadDebugAccessLockStatus.AccessLevelsFertigungsAnlage;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ReadDebugAccessLockStatus.AccessLevelsRohlingAnlage;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ReadDebugAccessLockStatus.AccessLevelsKundenAnlage;

        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            /// <summary>
            /// A zero size means the command is only its code: ToSpan writes no bytes and FromSpan
            /// needs no input.
            /// </summary>
            public const int BinarySize = 0;

            public ushort GetCmdCode() => CmdCode;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                // Any non-empty span is rejected, so callers must size the buffer from
                // GetBinaryLength.
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                // Reports 0 consumed bytes, so when a longer buffer is parsed all of it stays for
                // whatever reads next.
                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new CmdData();
            }

            /// <summary>
            /// Calls through the interface forward to the static method, so both routes return the
            /// same set.
            /// </summary>
            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) =>
                GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) =>
                componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };
        }

        internal sealed partial record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 0;

            public ushort GetCmdCode() => CmdCode;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }
        }
    }
}

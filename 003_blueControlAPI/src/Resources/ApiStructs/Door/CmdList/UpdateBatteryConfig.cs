#nullable enable
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

internal static partial class General
{
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class UpdateBatteryConfig
    {
        /// <summary>
        /// The Cmd-Id of this API-Door-Nachricht.
        /// </summary>
        public const byte Id = 32;

        /// <summary>
        /// Der Kommand-Code (16 Bits) des API-Door-Telegramms.
        /// </summary>
        public const ushort CmdCode = 32;

        /// <summary>
        /// Access beim Fertigungss-Server.
        /// </summary>
        // Verwende HashSet, da die Suche im HashSet grundsätzlich O(1) anstatt
        // O(n) wie bei einer Liste ist! (Auf Kosten von etwas Speicher.)
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.ServiceAccess, AccessLevel.Adminlevel];

        /// <summary>
        /// Access beim RohlingsDrucker.
        /// </summary>
        // Verwende HashSet, da die Suche im HashSet grundsätzlich O(1) anstatt
        // O(n) wie bei einer Liste ist! (Auf Kosten von etwas Speicher.)
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.ServiceAccess];

        /// <summary>
        /// Access beim Kunden.
        /// </summary>
        // Verwende HashSet, da die Suche im HashSet grundsätzlich O(1) anstatt
        // O(n) wie bei einer Liste ist! (Auf Kosten von etwas Speicher.)
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.ServiceAccess];

        /// <summary>
        /// Cmd-Data einer API-Door-Nachricht.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed partial record CmdData:
            IApiDoorCmdData<CmdData>
        {
            /// <summary>
            /// The size of this Cmd-Data as byte.
            /// </summary>
            public const int BinarySize = 68;
        
            /// <summary>
            /// BatteryConfigData.
            /// </summary>
            public required Array68 BatteryConfigData
            {
                get;
                init;
            }
        
            public ushort GetCmdCode()
            {
                return 32;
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

                BatteryConfigData.ToSpan(span.Slice(0,68));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
        
                bytesRead = BinarySize;
                var s = span.Slice(0, BinarySize);
                return FromSpan(s);
            }
        
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
        
                return new CmdData()
                {
                    BatteryConfigData = Array68.FromSpan(span.Slice(0, BinarySize)),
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
                if (other is null)
                {
                    return false;
                }

                if (ReferenceEquals(this, other))
                {
                    return true;
                }

                if (!BatteryConfigData.Equals(other.BatteryConfigData))
                {
                    return false;
                }

                return true;
            }

            public override int GetHashCode()
            {
                HashCode hashCode = new HashCode();
                hashCode.Add<Array68>(BatteryConfigData);
                return hashCode.ToHashCode();
            }
        }
    }
}

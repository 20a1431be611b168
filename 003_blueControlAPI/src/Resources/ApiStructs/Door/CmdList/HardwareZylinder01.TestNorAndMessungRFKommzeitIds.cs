/*
 * Holds the identifiers and access-level sets for the TestNor and MessungRFKommzeit commands;
 * their CmdData and RespData records return CmdCode from GetCmdCode, and GetAccessLevelsFor picks
 * one of the three sets by ComponentState.
 */
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;
using System.Collections.Immutable;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

internal static partial class HardwareZylinder01
{
    internal static partial class TestNor
    {
        public const byte Id = 13;
        /// <summary>
        /// Shared by the command and response records of TestNor.
        /// </summary>
        public const ushort CmdCode = 32781;
        /// <summary>
        /// All three sets are empty, so GetAccessLevelsFor returns an empty set for each known
        /// state.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];
    }

    internal static partial class MessungRFKommzeit
    {
        public const byte Id = 14;
        /// <summary>
        /// Shared by the MessungRFKommzeit command and response records.
        /// </summary>
        public const ushort CmdCode = 32782;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];
    }
}

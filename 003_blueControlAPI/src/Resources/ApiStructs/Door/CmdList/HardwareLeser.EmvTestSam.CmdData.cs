using blueControlAPI.Resources.ApiStructs.Door.Access;

using System;
using System.Buffers;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Immutable;
using static blueControlAPI.Helper.StructHelper;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

partial class HardwareLeser
{
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class EmvTestSam
    {
        /// <summary>
        /// Access Levels for ComponentState FertigungsAnlage
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage =
            [AccessLevel.Sundb, AccessLevel.Audit, AccessLevel.Meister, AccessLevel.Engineer, AccessLevel.Supervisor];

        /// <summary>
        /// Access Levels for ComponentState RohlingAnlage
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage =
            [AccessLevel.Sundb, AccessLevel.Audit, AccessLevel.Meister, AccessLevel.Engineer, AccessLevel.Supervisor];

        /// <summary>
        /// Access Levels for ComponentState KundenAnlage
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage =
            [AccessLevel.Sundb, AccessLevel.Meister];

        /// <summary>
        // Command: Tests the SAM on the reader</br>
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed partial record CmdData : IApiDoorCmdData<CmdData>
        {
            /// <summary>
            /// Size of the binary representation in bytes
            /// </summary>
            public const int BinarySize = 3;

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) =>
                GetAccessLevelsFor(componentState);

            /// <summary>
            /// Gets the access levels for the given component state. <br />
            /// </summary> <param name="componentState">The component state to get the access levels for.</param>
            /// <returns>A set of access levels that are allowed for the given component state.</returns>
            /// <exception cref="ArgumentOutOfRangeException">Thrown when the component state is unknown.</exception>
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) =>
                componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };

            /// <summary>
            /// Number of Repetitions
            /// </summary>
            public required ushort Repetitions
            {
                get;
                init;
            }

            /// <summary>
            /// Key Number
            /// </summary>
            public required byte KeyNo
            {
                get;
                init;
            }

            public ushort GetCmdCode() => CmdCode;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                Helper.StructHelper.WriteLittleEndian<ushort>(Repetitions, span.Slice(0, 2));
                Helper.StructHelper.WriteLittleEndian<byte>(KeyNo, span.Slice(2, 1));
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
                    Repetitions = Helper.StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0, 2), true),
                    KeyNo = Helper.StructHelper.ReadAsLittleEndian<byte>(span.Slice(2, 1), true),
                };
            }

            public bool Equals(CmdData? other) =>
                other is not null
                && (ReferenceEquals(this, other) || (Repetitions == other.Repetitions && KeyNo == other.KeyNo));

            public override int GetHashCode()
            {
                var hash = new HashCode();
                hash.Add(Repetitions);
                hash.Add(KeyNo);
                return hash.ToHashCode();
            }
        }
    }
}

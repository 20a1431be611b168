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
    internal static partial class EmvTestMemoryExtern
    {
        /// <summary>
        /// Access Levels for ComponentState FertigungsAnlage
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage =
            [AccessLevel.Sundb, AccessLevel.Meister, AccessLevel.Engineer, AccessLevel.Supervisor];

        /// <summary>
        /// Access Levels for ComponentState RohlingAnlage
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage =
            [AccessLevel.Sundb, AccessLevel.Meister, AccessLevel.Engineer, AccessLevel.Supervisor];

        /// <summary>
        /// Access Levels for ComponentState KundenAnlage
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage =
            [AccessLevel.Sundb, AccessLevel.Meister];

        /// <summary>
        // Command: Tests the external memory on the reader</br>
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed partial record CmdData : IApiDoorCmdData<CmdData>
        {
            /// <summary>
            /// Size of the binary representation in bytes
            /// </summary>
            public const int BinarySize = 10;

            /// <summary>
            /// Number of Repetitions
            /// </summary>
            public required ushort Repetitions
            {
                get;
                init;
            }

            /// <summary>
            /// Byte offset to the startposition
            /// </summary>
            public required uint ByteOffset
            {
                get;
                init;
            }

            /// <summary>
            /// The amount of bytes to test.
            /// </summary>
            public required uint ByteCount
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
                Helper.StructHelper.WriteLittleEndian<uint>(ByteOffset, span.Slice(2, 4));
                Helper.StructHelper.WriteLittleEndian<uint>(ByteCount, span.Slice(6, 4));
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
                    ByteOffset = Helper.StructHelper.ReadAsLittleEndian<uint>(span.Slice(2, 4), true),
                    ByteCount = Helper.StructHelper.ReadAsLittleEndian<uint>(span.Slice(6, 4), true),
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) =>
                GetAccessLevelsFor(componentState);
        }
    }
}

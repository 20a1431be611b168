using System;
using System.CodeDom.Compiler;
using System.Collections.Immutable;
using blueControlAPI.Resources.ApiStructs.Progadapt.Access;
using blueControlAPI.Resources.ApiStructs.Progadapt.Types;

#pragma warning disable CA1805 // Member is explicitly initialized to its default value

namespace blueControlAPI.Resources.ApiStructs.Progadapt.MemoryIntern;

/// <summary>
/// Do not construct this class. It is only used as a namespace for the reserved types.
/// </summary>
[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static partial class DeviceDataProgrammieradapter
{
        private static readonly AccessLevel[] _AllAccessLevels = Enum.GetValues<AccessLevel>();

        internal static class Reserved
        {
            public const ushort _StartOffset = 0;
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsDefaultR = [ .. _AllAccessLevels ];
            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsDefaultW = [ .. _AllAccessLevels ];
            public const ushort Reserved_ = _StartOffset + 0;
            public const ushort Reserved__Length = 512;
            public const ushort _EndOffset = _Length;
            public const ushort _Length = Reserved__Length;

            public static Array512 GetReserved_From(ReadOnlySpan<byte> data, int dataStartsAt = 0) => Array512.FromSpan(data.Slice(Reserved_ - dataStartsAt, Reserved__Length));

        }
}

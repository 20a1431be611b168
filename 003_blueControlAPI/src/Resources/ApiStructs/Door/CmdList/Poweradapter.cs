using System.CodeDom.Compiler;
using System.Collections.Immutable;

using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

//HINWEIS: ApiIdentifier: 0x0a

//HINWEIS: Generated Code-File

[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static class Poweradapter
{
    public const byte Id = 0x0A;

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class CheckAccessApp
    {
        public const byte Id = 0x01;
        public const ushort CmdCode = Id | Poweradapter.Id << BitHelper.BitsPerByte;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(
            AccessLevel.Rnd,
            AccessLevel.Group,
            AccessLevel.Simulate);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(
            AccessLevel.Rnd,
            AccessLevel.Group,
            AccessLevel.Simulate);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(
            AccessLevel.User,
            AccessLevel.Rnd,
            AccessLevel.Group,
            AccessLevel.Simulate);

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            // Size of the struct on TCP connections
            /// <summary>
            /// Total binary size of this struct.
            /// </summary>
            public new const int BinarySize = 0;

            /// <summary>
            /// Returns the unique command code of this message (combining the codesize (first byte) and the identifier (second byte))
            /// </summary>
            public new ushort GetCmdCode()
            {
                return CmdCode;
            }

            /// <summary>
            /// This function returns the needed Lengths for allocation of a span for the function "ToSpan(Span<byte> span)".
            /// </summary>
            /// <returns>The number of bytes needed for the next call to Span.</returns>
            public new int GetBinaryLength()
            {
                return BinarySize;
            }

            /// <summary>
            /// Converts this struct to its binary representation and writes it to the provided span. (HINWEIS: Span.Length must be <see cref="BinarySize"/>)
            /// </summary>
            /// <param name="span">The span to write the binary data to. The length must be <see cref="BinarySize"/>.</param>
            public new void ToSpan(Span<byte> span)
            {
                if (span.Length != CmdData.BinarySize)
                    throw new ConvertErrorInStructHelper();

            }

            /// <summary>
            /// Allocates a new instance of this struct and fills it from the provided binary span.
            /// </summary>
            /// <param name="span">The source span containing the serialized struct. Must not be null.</param>
            /// <param name="bytesRead">Returns the number of bytes read from the span.</param>
            /// <returns>A new struct instance populated from the provided binary data.</returns>
            public static new CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < CmdData.BinarySize)
                    throw new ConvertErrorInStructHelper();

                bytesRead = CmdData.BinarySize;
                return CmdData.FromSpan(span.Slice(0, CmdData.BinarySize));
            }

            /// <summary>
            /// Allocates a new instance of this struct and fills it from the provided binary span.
            /// </summary>
            /// <param name="span">The source span containing the serialized struct. Must not be null.</param>
            /// <returns>A new struct instance populated from the provided binary data.</returns>
            public static new CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != CmdData.BinarySize)
                    throw new ConvertErrorInStructHelper();

                return new CmdData();
            }
            #region Implementation of Interface IApiCmdData<>

            /// <inheritdoc />
            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                var _ = GetAccessLevelsFor(componentState);
                return _;
            }

            /// <summary>
            /// Returns the set of access levels required for this ApiCmdData type for the given ApiComponent.
            /// </summary>
            /// <remarks>Use this method to determine which access levels are necessary to use a specific
            /// ApiCmdData type with a particular ApiComponent.</remarks>
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
            {
                ComponentState.FertigungsAnlage => CheckAccessApp.AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage => CheckAccessApp.AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage => CheckAccessApp.AccessLevelsKundenAnlage,
                _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
            };
            #endregion
        };
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            // Size of the struct on TCP connections
            /// <summary>
            /// Total binary size of this struct.
            /// </summary>
            public new const int BinarySize = 0;

            /// <summary>
            /// Returns the unique command code of this message (combining the codesize (first byte) and the identifier (second byte))
            /// </summary>
            public new ushort GetCmdCode()
            {
                return CmdCode;
            }

            /// <summary>
            /// This function returns the needed Lengths for allocation of a span for the function "ToSpan(Span<byte> span)".
            /// </summary>
            /// <returns>The number of bytes needed for the next call to Span.</returns>
            public new int GetBinaryLength()
            {
                return BinarySize;
            }

            /// <summary>
            /// Converts this struct to its binary representation and writes it to the provided span. (HINWEIS: Span.Length must be <see cref="BinarySize"/>)
            /// </summary>
            /// <param name="span">The span to write the binary data to. The length must be <see cref="BinarySize"/>.</param>
            public new void ToSpan(Span<byte> span)
            {
                if (span.Length != RespData.BinarySize)
                    throw new ConvertErrorInStructHelper();

            }

            /// <summary>
            /// Allocates a new instance of this struct and fills it from the provided binary span.
            /// </summary>
            /// <param name="span">The source span containing the serialized struct. Must not be null.</param>
            /// <param name="bytesRead">Returns the number of bytes read from the span.</param>
            /// <returns>A new struct instance populated from the provided binary data.</returns>
            public static new RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < RespData.BinarySize)
                    throw new ConvertErrorInStructHelper();

                bytesRead = RespData.BinarySize;
                return RespData.FromSpan(span.Slice(0, RespData.BinarySize));
            }

            /// <summary>
            /// Allocates a new instance of this struct and fills it from the provided binary span.
            /// </summary>
            /// <param name="span">The source span containing the serialized struct. Must not be null.</param>
            /// <returns>A new struct instance populated from the provided binary data.</returns>
            public static new RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != RespData.BinarySize)
                    throw new ConvertErrorInStructHelper();

                return new RespData();
            }
        };
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class GetActuatorStatus
    {
        public const byte Id = 0x02;
        public const ushort CmdCode = Id | Poweradapter.Id << BitHelper.BitsPerByte;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(
            AccessLevel.Rnd,
            AccessLevel.Group,
            AccessLevel.Simulate);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(
            AccessLevel.Rnd,
            AccessLevel.Group,
            AccessLevel.Simulate);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(
            AccessLevel.User,
            AccessLevel.Rnd,
            AccessLevel.Group,
            AccessLevel.Simulate);

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            // Size of the struct on TCP connections
            /// <summary>
            /// Total binary size of this struct.
            /// </summary>
            public new const int BinarySize = 0;

            /// <summary>
            /// Returns the unique command code of this message (combining the codesize (first byte) and the identifier (second byte))
            /// </summary>
            public new ushort GetCmdCode()
            {
                return CmdCode;
            }

            /// <summary>
            /// This function returns the needed Lengths for allocation of a span for the function "ToSpan(Span<byte> span)".
            /// </summary>
            /// <returns>The number of bytes needed for the next call to Span.</returns>
            public new int GetBinaryLength()
            {
                return BinarySize;
            }

            /// <summary>
            /// Converts this struct to its binary representation and writes it to the provided span. (HINWEIS: Span.Length must be <see cref="BinarySize"/>)
            /// </summary>
            /// <param name="span">The span to write the binary data to. The length must be <see cref="BinarySize"/>.</param>
            public new void ToSpan(Span<byte> span)
            {
                if (span.Length != CmdData.BinarySize)
                    throw new ConvertErrorInStructHelper();

            }

            /// <summary>
            /// Allocates a new instance of this struct and fills it from the provided binary span.
            /// </summary>
            /// <param name="span">The source span containing the serialized struct. Must not be null.</param>
            /// <param name="bytesRead">Returns the number of bytes read from the span.</param>
            /// <returns>A new struct instance populated from the provided binary data.</returns>
            public static new CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < CmdData.BinarySize)
                    throw new ConvertErrorInStructHelper();

                bytesRead = CmdData.BinarySize;
                return CmdData.FromSpan(span.Slice(0, CmdData.BinarySize));
            }

            /// <summary>
            /// Allocates a new instance of this struct and fills it from the provided binary span.
            /// </summary>
            /// <param name="span">The source span containing the serialized struct. Must not be null.</param>
            /// <returns>A new struct instance populated from the provided binary data.</returns>
            public static new CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != CmdData.BinarySize)
                    throw new ConvertErrorInStructHelper();

                return new CmdData();
            }
            #region Implementation of Interface IApiCmdData<>

            /// <inheritdoc />
            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                var _ = GetAccessLevelsFor(componentState);
                return _;
            }

            /// <summary>
            /// Returns the set of access levels required for this ApiCmdData type for the given ApiComponent.
            /// </summary>
            /// <remarks>Use this method to determine which access levels are necessary to use a specific
            /// ApiCmdData type with a particular ApiComponent.</remarks>
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
            {
                ComponentState.FertigungsAnlage => GetActuatorStatus.AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage => GetActuatorStatus.AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage => GetActuatorStatus.AccessLevelsKundenAnlage,
                _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
            };
            #endregion
        };
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            // Size of the struct on TCP connections
            /// <summary>
            /// Total binary size of this struct.
            /// </summary>
            public new const int BinarySize = 7;

            private readonly uint unlockTimeMs;
            private readonly byte minimumOneActuatorUnlocked;
            private readonly byte actuator1Unlocked;
            private readonly byte actuator2Unlocked;

            /// <summary>
            /// Gets the unlock time in milliseconds associated with this instance.
            /// </summary>
            public required uint UnlockTimeMs
            {
                get { return unlockTimeMs; }
                init { unlockTimeMs = value; }
            }
            /// <summary>
            /// Gets whether at least one actuator is unlocked.
            /// </summary>
            public required byte MininumOneActuatorUnlocked
            {
                get { return minimumOneActuatorUnlocked; }
                init { minimumOneActuatorUnlocked = value; }
            }
            /// <summary>
            /// Gets the unlock status of the first actuator.
            /// </summary>
            public required byte Actuator1Unlocked
            {
                get { return actuator1Unlocked; }
                init { actuator1Unlocked = value; }
            }
            /// <summary>
            /// Gets the unlock status of the second actuator.
            /// </summary>
            public required byte Actuator2Unlocked
            {
                get { return actuator2Unlocked; }
                init { actuator2Unlocked = value; }
            }

            /// <summary>
            /// Returns the unique command code of this message (combining the codesize (first byte) and the identifier (second byte))
            /// </summary>
            public new ushort GetCmdCode()
            {
                return CmdCode;
            }

            /// <summary>
            /// This function returns the needed Lengths for allocation of a span for the function "ToSpan(Span<byte> span)".
            /// </summary>
            /// <returns>The number of bytes needed for the next call to Span.</returns>
            public new int GetBinaryLength()
            {
                return BinarySize;
            }

            /// <summary>
            /// Converts this struct to its binary representation and writes it to the provided span. (HINWEIS: Span.Length must be <see cref="BinarySize"/>)
            /// </summary>
            /// <param name="span">The span to write the binary data to. The length must be <see cref="BinarySize"/>.</param>
            public new void ToSpan(Span<byte> span)
            {
                if (span.Length != RespData.BinarySize)
                    throw new ConvertErrorInStructHelper();

                StructHelper.WriteLittleEndian<uint>(this.UnlockTimeMs, span.Slice(0, 4));
                StructHelper.WriteLittleEndian<byte>(this.MininumOneActuatorUnlocked, span.Slice(4, 1));
                StructHelper.WriteLittleEndian<byte>(this.Actuator1Unlocked, span.Slice(5, 1));
                StructHelper.WriteLittleEndian<byte>(this.Actuator2Unlocked, span.Slice(6, 1));
            }

            /// <summary>
            /// Allocates a new instance of this struct and fills it from the provided binary span.
            /// </summary>
            /// <param name="span">The source span containing the serialized struct. Must not be null.</param>
            /// <param name="bytesRead">Returns the number of bytes read from the span.</param>
            /// <returns>A new struct instance populated from the provided binary data.</returns>
            public static new RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < RespData.BinarySize)
                    throw new ConvertErrorInStructHelper();

                bytesRead = RespData.BinarySize;
                return RespData.FromSpan(span.Slice(0, RespData.BinarySize));
            }

            /// <summary>
            /// Allocates a new instance of this struct and fills it from the provided binary span.
            /// </summary>
            /// <param name="span">The source span containing the serialized struct. Must not be null.</param>
            /// <returns>A new struct instance populated from the provided binary data.</returns>
            public static new RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != RespData.BinarySize)
                    throw new ConvertErrorInStructHelper();

                return new RespData()
                {
                    UnlockTimeMs = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4), true),
                    MininumOneActuatorUnlocked = StructHelper.ReadAsLittleEndian<byte>(span.Slice(4, 1), true),
                    Actuator1Unlocked = StructHelper.ReadAsLittleEndian<byte>(span.Slice(5, 1), true),
                    Actuator2Unlocked = StructHelper.ReadAsLittleEndian<byte>(span.Slice(6, 1), true)
                };
            }
        };
    }
}

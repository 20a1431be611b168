namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Collections.Immutable;

/// <inheritdoc cref="blueControlAPI.Resources.Backend.Doors.HardwareBe80.Commands.ClkOutput"/>
internal static partial class HardwareBE80
{
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class ClkOutput
    {
        /// <inheritdoc/>
        public const byte Id = 0x13;

        /// <inheritdoc/>
        public const ushort CmdCode = 0x8513;

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            /// <inheritdoc cref="IData.BinarySize"/>
            public const int BinarySize = 3;

            private readonly byte testPin;

            /// <inheritdoc cref="blueControlAPI.Resources.Backend.Doors.HardwareBe80.Commands.ClkOutput.TestPin"/>
            public required byte TestPin
            {
                get => this.testPin;
                init => this.testPin = value;
            }

            private readonly byte oscillator;

            /// <inheritdoc cref="blueControlAPI.Resources.Backend.Doors.HardwareBe80.Commands.ClkOutput.Oscillator"/>
            public required byte Oscillator
            {
                get => this.oscillator;
                init => this.oscillator = value;
            }

            private readonly byte oscOn;

            /// <inheritdoc cref="blueControlAPI.Resources.Backend.Doors.HardwareBe80.Commands.ClkOutput.OscOn"/>
            public required byte OscOn
            {
                get => this.oscOn;
                init => this.oscOn = value;
            }

            /// <inheritdoc/>
            public ushort GetCmdCode()
            {
                return ClkOutput.CmdCode;
            }

            /// <inheritdoc/>
            public int GetBinaryLength()
            {
                return CmdData.BinarySize;
            }

            /// <inheritdoc/>
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 3)
                {
                    throw new ConvertErrorInStructHelper();
                }
                StructHelper.WriteLittleEndian<byte>(this.TestPin, span[..1]);
                StructHelper.WriteLittleEndian<byte>(this.Oscillator, span[1..2]);
                StructHelper.WriteLittleEndian<byte>(this.OscOn, span[2..3]);
            }

            /// <inheritdoc cref="IApiDoorCmdData{CmdData}.FromSpan(ReadOnlySpan{byte}, out int)"/>
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 3)
                {
                    throw new ConvertErrorInStructHelper();
                }
                bytesRead = CmdData.BinarySize;
                return CmdData.FromSpan(span[..3]);
            }

            /// <inheritdoc/>
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != 3)
                {
                    throw new ConvertErrorInStructHelper();
                }
                return new CmdData()
                {
                    TestPin = StructHelper.ReadAsLittleEndian<byte>(span[..1], true),
                    Oscillator = StructHelper.ReadAsLittleEndian<byte>(span[1..2], true),
                    OscOn = StructHelper.ReadAsLittleEndian<byte>(span[2..3], true)
                };
            }

            #region IApiDoorCmdData Properties

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return CmdData.GetAccessLevelsFor(componentState);
            }

            /// <inheritdoc cref="IApiDoorCmdData.GetAccessLevelsFor(ComponentState)"/>
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => ClkOutput.AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => ClkOutput.AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => ClkOutput.AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
            }

            #endregion

            #region Equality definitions

            /// <inheritdoc/>
            public bool Equals(CmdData other) =>
                other is not null && (ReferenceEquals(this, other) ||
                this.TestPin == other.TestPin &&
                this.Oscillator == other.Oscillator &&
                this.OscOn == other.OscOn);

            /// <inheritdoc/>
            public override int GetHashCode()
            {
                HashCode hash = new HashCode();
                hash.Add(this.TestPin);
                hash.Add(this.Oscillator);
                hash.Add(this.OscOn);
                return hash.ToHashCode();
            }

            /// <inheritdoc/>
            public override string ToString()
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("CmdData");
                stringBuilder.Append(" { ");
                if (this.PrintMembers(stringBuilder))
                {
                    stringBuilder.Append(' ');
                }
                stringBuilder.Append('}');
                return stringBuilder.ToString();
            }

            private bool PrintMembers(StringBuilder builder)
            {
                RuntimeHelpers.EnsureSufficientExecutionStack();
                builder.Append("TestPin = ");
                builder.Append(this.TestPin.ToString());
                builder.Append(", Oscillator = ");
                builder.Append(this.Oscillator.ToString());
                builder.Append(", OscOn = ");
                builder.Append(this.OscOn.ToString());
                return true;
            }

            [SetsRequiredMembers]
            private CmdData(CmdData original)
            {
                this.testPin = original.testPin;
                this.oscillator = original.oscillator;
                this.oscOn = original.oscOn;
            }

            /// <inheritdoc cref="CmdData(CmdData)"/>
            public CmdData()
            {
            }

            #endregion
        }

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet<AccessLevel>.Empty
            .Add(AccessLevel.Allow);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet<AccessLevel>.Empty
            .Add(AccessLevel.Forbidden);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet<AccessLevel>.Empty
            .Add(AccessLevel.Forbidden);   
    }
}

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

/// <inheritdoc cref="blueControlAPI.Resources.Backend.Doors.HardwareBe80.Commands.ReaderTest"/>
internal static partial class HardwareBE80
{
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class ReaderTest
    {
        /// <inheritdoc/>
        public const byte Id = 0x12;

        /// <inheritdoc/>
        public const ushort CmdCode = 0x8512;

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            /// <inheritdoc cref="IData.BinarySize"/>
            public const int BinarySize = 6;

            private readonly Bool vRegOn;

            /// <inheritdoc cref="blueControlAPI.Resources.Backend.Doors.HardwareBe80.Commands.ReaderTest.VRegOn"/>
            public required Bool VRegOn
            {
                get => this.vRegOn;
                init => this.vRegOn = value;
            }

            private readonly Bool mfOn;

            /// <inheritdoc cref="blueControlAPI.Resources.Backend.Doors.HardwareBe80.Commands.ReaderTest.MfOn"/>
            public required Bool MfOn
            {
                get => this.mfOn;
                init => this.mfOn = value;
            }

            private readonly ushort timeRfOnUs;

            /// <inheritdoc cref="blueControlAPI.Resources.Backend.Doors.HardwareBe80.Commands.ReaderTest.TimeRfOnUs"/>
            public required ushort TimeRfOnUs
            {
                get => this.timeRfOnUs;
                init => this.timeRfOnUs = value;
            }

            private readonly ushort vCapDacValue;

            /// <inheritdoc cref="blueControlAPI.Resources.Backend.Doors.HardwareBe80.Commands.ReaderTest.VCapDacValue"/>
            public required ushort VCapDacValue
            {
                get => this.vCapDacValue;
                init => this.vCapDacValue = value;
            }

            /// <inheritdoc/>
            public ushort GetCmdCode()
            {
                return ReaderTest.CmdCode;
            }

            /// <inheritdoc/>
            public int GetBinaryLength()
            {
                return CmdData.BinarySize;
            }

            /// <inheritdoc/>
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 6)
                {
                    throw new ConvertErrorInStructHelper();
                }
                StructHelper.WriteLittleEndian<byte>((byte)this.VRegOn, span[..1]);
                StructHelper.WriteLittleEndian<byte>((byte)this.MfOn, span[1..2]);
                StructHelper.WriteLittleEndian<ushort>(this.TimeRfOnUs, span[2..4]);
                StructHelper.WriteLittleEndian<ushort>(this.VCapDacValue, span[4..6]);
            }

            /// <inheritdoc cref="IApiDoorCmdData{CmdData}.FromSpan(ReadOnlySpan{byte}, out int)"/>
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 6)
                {
                    throw new ConvertErrorInStructHelper();
                }
                bytesRead = CmdData.BinarySize;
                return CmdData.FromSpan(span[..6]);
            }

            /// <inheritdoc/>
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != 6)
                {
                    throw new ConvertErrorInStructHelper();
                }
                return new CmdData()
                {
                    VRegOn = (Bool)StructHelper.ReadAsLittleEndian<byte>(span[..1], true),
                    MfOn = (Bool)StructHelper.ReadAsLittleEndian<byte>(span[1..2], true),
                    TimeRfOnUs = StructHelper.ReadAsLittleEndian<ushort>(span[2..4], true),
                    VCapDacValue = StructHelper.ReadAsLittleEndian<ushort>(span[4..6], true)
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
                    ComponentState.FertigungsAnlage => ReaderTest.AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => ReaderTest.AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => ReaderTest.AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
            }

            #endregion

            #region Equality definitions

            /// <inheritdoc/>
            public bool Equals(CmdData other) =>
                other is not null && (ReferenceEquals(this, other) ||
                this.VRegOn == other.VRegOn &&
                this.MfOn == other.MfOn &&
                this.TimeRfOnUs == other.TimeRfOnUs &&
                this.VCapDacValue == other.VCapDacValue);

            /// <inheritdoc/>
            public override int GetHashCode()
            {
                HashCode hash = new HashCode();
                hash.Add(this.VRegOn);
                hash.Add(this.MfOn);
                hash.Add(this.TimeRfOnUs);
                hash.Add(this.VCapDacValue);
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
                builder.Append("VRegOn = ");
                builder.Append(this.VRegOn.ToString());
                builder.Append(", MfOn = ");
                builder.Append(this.MfOn.ToString());
                builder.Append(", TimeRfOnUs = ");
                builder.Append(this.TimeRfOnUs.ToString());
                builder.Append(", VCapDacValue = ");
                builder.Append(this.VCapDacValue.ToString());
                return true;
            }

            [SetsRequiredMembers]
            private CmdData(CmdData original)
            {
                this.vRegOn = original.vRegOn;
                this.mfOn = original.mfOn;
                this.timeRfOnUs = original.timeRfOnUs;
                this.vCapDacValue = original.vCapDacValue;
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

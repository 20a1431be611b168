using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Access;

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.CmdList;

[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static partial class DoorCtrl
{
    public const byte Id = 0x03;

    /// <summary>
    /// [0h] DoorCtrl.StartDoorConnection <br />
    /// Starts the communication with a door.
    /// </summary>
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class StartDoorConnection
    {
        public const byte Id = 0x00;
        public const ushort CmdCode = 0x300;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [
            AccessLevel.Admin,
            AccessLevel.Techniker,
            AccessLevel.Elektriker,
            AccessLevel.Mechaniker,
            AccessLevel.Abfuller,
            AccessLevel.Wascher,
        ];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [
            AccessLevel.Admin,
            AccessLevel.Techniker,
            AccessLevel.Elektriker,
            AccessLevel.Mechaniker,
            AccessLevel.Abfuller,
            AccessLevel.Wascher,
        ];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [
            AccessLevel.Admin,
            AccessLevel.Techniker,
            AccessLevel.Elektriker,
            AccessLevel.Mechaniker,
            AccessLevel.Wascher,
        ];

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiBxpRfFeCmdData<StartDoorConnection.CmdData>
        {
            public const int BinarySize = 0;

            public ushort GetCmdCode() => 0x300;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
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

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                CmdData structId = new();

                return structId;
            }

            IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
            {
                ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
            };



            /// <inheritdoc />
            public bool Equals(CmdData? other)
            {
                if (ReferenceEquals(this, other))
                {
                    return true;
                }

                if (other is null)
                {
                    return false;
                }

                return true;
            }

            /// <inheritdoc />
            public override int GetHashCode()
            {
                HashCode hash = new HashCode();

                return hash.ToHashCode();
            }



            /// <inheritdoc />
            public override string ToString()
            {
                StringBuilder builder = new();
                builder.Append("CmdData");
                builder.Append(" { ");
                if (PrintMembers(builder))
                {
                    builder.Append(' ');
                }
                builder.Append('}');

                return builder.ToString();
            }

            private bool PrintMembers(StringBuilder builder)
            {
                return false;
            }


            /// <inheritdoc />
            private CmdData(CmdData original) {  }

            public CmdData() {  }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiBxpRfFeRespData<StartDoorConnection.RespData>
        {
            public const int BinarySize = 0;

            public ushort GetCmdCode() => 0x300;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                RespData structId = new();

                return structId;
            }

            /// <inheritdoc />
            public bool Equals(RespData? other)
            {
                if (ReferenceEquals(this, other))
                {
                    return true;
                }

                if (other is null)
                {
                    return false;
                }

                return true;
            }

            /// <inheritdoc />
            public override int GetHashCode()
            {
                HashCode hash = new HashCode();

                return hash.ToHashCode();
            }



            /// <inheritdoc />
            public override string ToString()
            {
                StringBuilder builder = new();
                builder.Append("RespData");
                builder.Append(" { ");
                if (PrintMembers(builder))
                {
                    builder.Append(' ');
                }
                builder.Append('}');

                return builder.ToString();
            }

            private bool PrintMembers(StringBuilder builder)
            {
                return false;
            }


            /// <inheritdoc />
            private RespData(RespData original) {  }

            public RespData() {  }
        }
    }

    /// <summary>
    /// [1h] DoorCtrl.StopDoorConnection <br />
    /// Stops the communication with a door.
    /// </summary>
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class StopDoorConnection
    {
        public const byte Id = 0x01;
        public const ushort CmdCode = 0x301;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [
            AccessLevel.Admin,
            AccessLevel.Techniker,
            AccessLevel.Elektriker,
            AccessLevel.Mechaniker,
            AccessLevel.Abfuller,
            AccessLevel.Wascher,
        ];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [
            AccessLevel.Admin,
            AccessLevel.Techniker,
            AccessLevel.Elektriker,
            AccessLevel.Mechaniker,
            AccessLevel.Abfuller,
            AccessLevel.Wascher,
        ];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [
            AccessLevel.Admin,
            AccessLevel.Techniker,
            AccessLevel.Elektriker,
            AccessLevel.Mechaniker,
            AccessLevel.Wascher,
        ];

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiBxpRfFeCmdData<StopDoorConnection.CmdData>
        {
            public const int BinarySize = 0;

            public ushort GetCmdCode() => 0x301;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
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

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                CmdData structId = new();

                return structId;
            }

            IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
            {
                ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
            };



            /// <inheritdoc />
            public bool Equals(CmdData? other)
            {
                if (ReferenceEquals(this, other))
                {
                    return true;
                }

                if (other is null)
                {
                    return false;
                }

                return true;
            }

            /// <inheritdoc />
            public override int GetHashCode()
            {
                HashCode hash = new HashCode();

                return hash.ToHashCode();
            }



            /// <inheritdoc />
            public override string ToString()
            {
                StringBuilder builder = new();
                builder.Append("CmdData");
                builder.Append(" { ");
                if (PrintMembers(builder))
                {
                    builder.Append(' ');
                }
                builder.Append('}');

                return builder.ToString();
            }

            private bool PrintMembers(StringBuilder builder)
            {
                return false;
            }


            /// <inheritdoc />
            private CmdData(CmdData original) {  }

            public CmdData() {  }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiBxpRfFeRespData<StopDoorConnection.RespData>
        {
            public const int BinarySize = 0;

            public ushort GetCmdCode() => 0x301;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                RespData structId = new();

                return structId;
            }

            /// <inheritdoc />
            public bool Equals(RespData? other)
            {
                if (ReferenceEquals(this, other))
                {
                    return true;
                }

                if (other is null)
                {
                    return false;
                }

                return true;
            }

            /// <inheritdoc />
            public override int GetHashCode()
            {
                HashCode hash = new HashCode();

                return hash.ToHashCode();
            }



            /// <inheritdoc />
            public override string ToString()
            {
                StringBuilder builder = new();
                builder.Append("RespData");
                builder.Append(" { ");
                if (PrintMembers(builder))
                {
                    builder.Append(' ');
                }
                builder.Append('}');

                return builder.ToString();
            }

            private bool PrintMembers(StringBuilder builder)
            {
                return false;
            }


            /// <inheritdoc />
            private RespData(RespData original) {  }

            public RespData() {  }
        }
    }

    /// <summary>
    /// [2h] DoorCtrl.StartDoorConnectionPoweradapter <br />
    /// Starts the communication with a door.
    /// </summary>
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class StartDoorConnectionPoweradapter
    {
        public const byte Id = 0x02;
        public const ushort CmdCode = 0x302;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [
            AccessLevel.Admin,
            AccessLevel.Techniker,
            AccessLevel.Elektriker,
            AccessLevel.Mechaniker,
            AccessLevel.Abfuller,
            AccessLevel.Wascher,
        ];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [
            AccessLevel.Admin,
            AccessLevel.Techniker,
            AccessLevel.Elektriker,
            AccessLevel.Mechaniker,
            AccessLevel.Abfuller,
            AccessLevel.Wascher,
        ];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [
            AccessLevel.Admin,
            AccessLevel.Techniker,
            AccessLevel.Elektriker,
            AccessLevel.Mechaniker,
            AccessLevel.Wascher,
        ];

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiBxpRfFeCmdData<StartDoorConnectionPoweradapter.CmdData>
        {
            public const int BinarySize = 0;

            public ushort GetCmdCode() => 0x302;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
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

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                CmdData structId = new();

                return structId;
            }

            IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
            {
                ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
            };



            /// <inheritdoc />
            public bool Equals(CmdData? other)
            {
                if (ReferenceEquals(this, other))
                {
                    return true;
                }

                if (other is null)
                {
                    return false;
                }

                return true;
            }

            /// <inheritdoc />
            public override int GetHashCode()
            {
                HashCode hash = new HashCode();

                return hash.ToHashCode();
            }



            /// <inheritdoc />
            public override string ToString()
            {
                StringBuilder builder = new();
                builder.Append("CmdData");
                builder.Append(" { ");
                if (PrintMembers(builder))
                {
                    builder.Append(' ');
                }
                builder.Append('}');

                return builder.ToString();
            }

            private bool PrintMembers(StringBuilder builder)
            {
                return false;
            }


            /// <inheritdoc />
            private CmdData(CmdData original) {  }

            public CmdData() {  }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiBxpRfFeRespData<StartDoorConnectionPoweradapter.RespData>
        {
            public const int BinarySize = 0;

            public ushort GetCmdCode() => 0x302;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                RespData structId = new();

                return structId;
            }

            /// <inheritdoc />
            public bool Equals(RespData? other)
            {
                if (ReferenceEquals(this, other))
                {
                    return true;
                }

                if (other is null)
                {
                    return false;
                }

                return true;
            }

            /// <inheritdoc />
            public override int GetHashCode()
            {
                HashCode hash = new HashCode();

                return hash.ToHashCode();
            }



            /// <inheritdoc />
            public override string ToString()
            {
                StringBuilder builder = new();
                builder.Append("RespData");
                builder.Append(" { ");
                if (PrintMembers(builder))
                {
                    builder.Append(' ');
                }
                builder.Append('}');

                return builder.ToString();
            }

            private bool PrintMembers(StringBuilder builder)
            {
                return false;
            }


            /// <inheritdoc />
            private RespData(RespData original) {  }

            public RespData() {  }
        }
    }

    /// <summary>
    /// [10h] DoorCtrl.SetDoorTime <br />
    /// Sets the time of the door.
    /// </summary>
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class SetDoorTime
    {
        public const byte Id = 0x10;
        public const ushort CmdCode = 0x310;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [
            AccessLevel.Admin,
            AccessLevel.Techniker,
            AccessLevel.Elektriker,
            AccessLevel.Mechaniker,
            AccessLevel.Abfuller,
            AccessLevel.Wascher,
        ];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [
            AccessLevel.Admin,
            AccessLevel.Techniker,
            AccessLevel.Elektriker,
            AccessLevel.Mechaniker,
            AccessLevel.Abfuller,
            AccessLevel.Wascher,
        ];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [
            AccessLevel.Admin,
            AccessLevel.Techniker,
            AccessLevel.Elektriker,
            AccessLevel.Mechaniker,
            AccessLevel.Wascher,
        ];

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiBxpRfFeCmdData<SetDoorTime.CmdData>
        {
            public const int BinarySize = 0;

            public ushort GetCmdCode() => 0x310;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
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

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                CmdData structId = new();

                return structId;
            }

            IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
            {
                ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
            };



            /// <inheritdoc />
            public bool Equals(CmdData? other)
            {
                if (ReferenceEquals(this, other))
                {
                    return true;
                }

                if (other is null)
                {
                    return false;
                }

                return true;
            }

            /// <inheritdoc />
            public override int GetHashCode()
            {
                HashCode hash = new HashCode();

                return hash.ToHashCode();
            }



            /// <inheritdoc />
            public override string ToString()
            {
                StringBuilder builder = new();
                builder.Append("CmdData");
                builder.Append(" { ");
                if (PrintMembers(builder))
                {
                    builder.Append(' ');
                }
                builder.Append('}');

                return builder.ToString();
            }

            private bool PrintMembers(StringBuilder builder)
            {
                return false;
            }


            /// <inheritdoc />
            private CmdData(CmdData original) {  }

            public CmdData() {  }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed partial record RespData : IApiBxpRfFeRespData<SetDoorTime.RespData>
        {
            public const int BinarySize = 0;

            public ushort GetCmdCode() => 0x310;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new RespData();
            }
        }
    }
}

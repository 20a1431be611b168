using System.Collections.Immutable;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static class Security
{
    public const byte Id = 0x07;

    /// <summary>Get the Key versions</summary>
    /// <typeparam name="AccessLevelsFertigungsAnlage"><c>TC=a</c>, <c>Maxlength=1</c>, <c>Constant</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsRohlingAnlage"><c>TC=a</c>, <c>Maxlength=1</c>, <c>Constant</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsKundenAnlage"><c>TC=a</c>, <c>Maxlength=1</c>, <c>Constant</c>, <c>Order=A</c></typeparam>
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class GetKeyVersions_MainKs
    {
        /// <summary>Absolute command identifier</summary>
        /// <remarks>0x07 (7) with offset 0x0100 (256)</remarks>
        public const byte Id = 0x10;

        /// <summary><c>Id</c> with <c>Id</c> offset</summary>
        public const ushort CmdCode = 1808;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(AccessLevel.UCR3);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(AccessLevel.UCR5);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(AccessLevel.UCR6);

        /// <summary>Get the Key versions for cfkz MainKs (16)</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData
        : IApiDoorCmdData<CmdData>
        {
            /// <summary>Binary protocol length: 1 byte</summary>
            public const int BinarySize = 1;

            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Constant</c>, <c>Requires Order B Access</c></summary>
            private readonly KeyMainKs cfkz;

            /// <summary>MainKs Key: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cfKz" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required KeyMainKs Key
            {
                get => this.cfkz;
                init => this.cfkz = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian<byte>((byte)this.Key, span[0..1]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new CmdData
                {
                    Key = (KeyMainKs)StructHelper.ReadAsLittleEndian<byte>(span[0..1], true)
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                => componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
        }

        /// <summary>Key versions response for cfkz MainKs (16)</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData
        : IApiDoorRespData<RespData>
        {
            /// <summary>Binary protocol length: 3 bytes</summary>
            public const int BinarySize = 3;

            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Constant</c></summary>
            private readonly byte cflb;
            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Constant</c></summary>
            private readonly byte cflc;
            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Constant</c></summary>
            private readonly byte cfld;

            /// <summary>version reference for mainKs.key-A: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cflB" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required byte KeyVersionA
            {
                get => this.cflb;
                init => this.cflb = value;
            }

            /// <summary>version reference for mainKs.key-B: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cflC" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required byte KeyVersionB
            {
                get => this.cflc;
                init => this.cflc = value;
            }

            /// <summary>version reference for mainKs.key-C: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cflD" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required byte KeyVersionC
            {
                get => this.cfld;
                init => this.cfld = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian(this.KeyVersionA, span[0..1]);
                StructHelper.WriteLittleEndian(this.KeyVersionB, span[1..2]);
                StructHelper.WriteLittleEndian(this.KeyVersionC, span[2..3]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new RespData
                {
                    KeyVersionA = StructHelper.ReadAsLittleEndian<byte>(span[0..1], true),
                    KeyVersionB = StructHelper.ReadAsLittleEndian<byte>(span[1..2], true),
                    KeyVersionC = StructHelper.ReadAsLittleEndian<byte>(span[2..3], true)
                };
            }
        }
    }

    /// <summary>Calculate the maximum Key version</summary>
    /// <typeparam name="AccessLevelsFertigungsAnlage"><c>TC=a</c>, <c>Maxlength=1</c>, <c>Constant</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsRohlingAnlage"><c>TC=a</c>, <c>Maxlength=1</c>, <c>Constant</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsKundenAnlage"><c>TC=a</c>, <c>Maxlength=1</c>, <c>Constant</c>, <c>Order=A</c></typeparam>
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class GetKeyVersionMax_MainKs
    {
        /// <summary>Absolute command identifier</summary>
        /// <remarks>0x07 (7) with offset 0x0100 (256)</remarks>
        public const byte Id = 0x11;

        /// <summary><c>Id</c> with <c>Id</c> offset</summary>
        public const ushort CmdCode = 1809;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(AccessLevel.UCR3);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(AccessLevel.UCR5);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(AccessLevel.UCR6);

        /// <summary>Calculate the maximum Key version for cfkz MainKs (17)</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData
        : IApiDoorCmdData<CmdData>
        {
            /// <summary>Binary protocol length: 1 byte</summary>
            public const int BinarySize = 1;

            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Constant</c>, <c>Requires Order B Access</c></summary>
            private readonly KeyMainKs cflf;

            /// <summary>MainKs Key: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cflF" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required KeyMainKs Key
            {
                get => this.cflf;
                init => this.cflf = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian<byte>((byte)this.Key, span[0..1]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new CmdData
                {
                    Key = (KeyMainKs)StructHelper.ReadAsLittleEndian<byte>(span[0..1], true)
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                => componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
        }

        /// <summary>Maximum Key version response for cfkz MainKs (17)</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData
        : IApiDoorRespData<RespData>
        {
            /// <summary>Binary protocol length: 1 byte</summary>
            public const int BinarySize = 1;

            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Constant</c></summary>
            private readonly byte cflh;

            /// <summary>version reference for mainKs.key-max: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cflH" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required byte KeyVersionMax
            {
                get => this.cflh;
                init => this.cflh = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian(this.KeyVersionMax, span[0..1]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new RespData
                {
                    KeyVersionMax = StructHelper.ReadAsLittleEndian<byte>(span[0..1], true)
                };
            }
        }
    }

    /// <summary>Secure offline key change of SE keys for MainKs (Old SAM Key)</summary>
    /// <typeparam name="AccessLevelsFertigungsAnlage"><c>TC=a</c>, <c>Maxlength=90</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsRohlingAnlage"><c>TC=a</c>, <c>Maxlength=90</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsKundenAnlage"><c>TC=a</c>, <c>Maxlength=90</c>, <c>Order=A</c></typeparam>
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class OfflineKeyChange_MainKs
    {
        /// <summary>Absolute command identifier</summary>
        /// <remarks>0x07 (7) with offset 0x0100 (256)</remarks>
        public const byte Id = 0x1B;

        /// <summary><c>Id</c> with <c>Id</c> offset</summary>
        public const ushort CmdCode = 1819;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(AccessLevel.UCR3, AccessLevel.IPR4);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(AccessLevel.UCR5);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(AccessLevel.UCR6);

        /// <summary>Secure offline key change of SE keys for MainKs (Old SAM Key) (27)
        /// Binary data CmdCode 1819/0x071B</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData
        : IApiDoorCmdData<CmdData>
        {
            /// <summary>Binary protocol length: 91 bytes</summary>
            public const int BinarySize = 1 + 90;

            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Requires Order B Access</c></summary>
            private readonly KeyMainKs cflj;
            /// <summary><c>TC=n</c>, <c>Maxlength=90</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array90 cflk;

            /// <summary>MainKs New SAM Key: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cflJ" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required KeyMainKs Key
            {
                get => this.cflj;
                init => this.cflj = value;
            }

            /// <summary>Cryptogram: BYTE[90]</summary>
            /// <remarks><c>DIAG-NAME="Cryptogram" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array90 Cryptogram
            {
                get => this.cflk;
                init => this.cflk = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian<byte>((byte)this.Key, span[0..1]);
                this.Cryptogram.ToSpan(span[1..91]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new CmdData
                {
                    Key = (KeyMainKs)StructHelper.ReadAsLittleEndian<byte>(span[0..1], true),
                    Cryptogram = Types.Array90.FromSpan(span[1..91])
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                => componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
        }

        /// <summary>OfflineKeyChange_MainKs.RespData Binary data CmdCode 1819/0x071B</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData
        : IApiDoorRespData<RespData>
        {
            /// <summary>Binary protocol length: 15 bytes</summary>
            public const int BinarySize = 7 + 8;

            /// <summary><c>TC=n</c>, <c>Maxlength=7</c></summary>
            private readonly Types.Array7 cflm;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 cfln;

            /// <summary>samUid: BYTE[7]</summary>
            /// <remarks><c>DIAG-NAME="samUid" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array7 SamUid
            {
                get => this.cflm;
                init => this.cflm = value;
            }

            /// <summary>Acknowlegment: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="Acknowlegment" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 Acknowlegment
            {
                get => this.cfln;
                init => this.cfln = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                this.SamUid.ToSpan(span[0..7]);
                this.Acknowlegment.ToSpan(span[7..15]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new RespData
                {
                    SamUid = Types.Array7.FromSpan(span[0..7]),
                    Acknowlegment = Types.Array8.FromSpan(span[7..15])
                };
            }
        }
    }

    /// <summary>Get the Key versions</summary>
    /// <typeparam name="AccessLevelsFertigungsAnlage"><c>TC=a</c>, <c>Maxlength=1</c>, <c>Constant</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsRohlingAnlage"><c>TC=a</c>, <c>Maxlength=1</c>, <c>Constant</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsKundenAnlage"><c>TC=a</c>, <c>Maxlength=1</c>, <c>Constant</c>, <c>Order=A</c></typeparam>
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class GetKeyVersions_McuKs
    {
        /// <summary>Absolute command identifier</summary>
        /// <remarks>0x07 (7) with offset 0x0100 (256)</remarks>
        public const byte Id = 0x20;

        /// <summary><c>Id</c> with <c>Id</c> offset</summary>
        public const ushort CmdCode = 1824;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(AccessLevel.UCR3);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(AccessLevel.UCR5);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(AccessLevel.UCR6);

        /// <summary>Get the Key versions for cfkz McuKs (32)</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData
        : IApiDoorCmdData<CmdData>
        {
            /// <summary>Binary protocol length: 1 byte</summary>
            public const int BinarySize = 1;

            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Constant</c>, <c>Requires Order B Access</c></summary>
            private readonly KeyMcuKs cflp;

            /// <summary>McuKs Key: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cflP" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required KeyMcuKs Key
            {
                get => this.cflp;
                init => this.cflp = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian<byte>((byte)this.Key, span[0..1]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new CmdData
                {
                    Key = (KeyMcuKs)StructHelper.ReadAsLittleEndian<byte>(span[0..1], true)
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                => componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
        }

        /// <summary>Key versions response for cfkz McuKs (32)</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData
        : IApiDoorRespData<RespData>
        {
            /// <summary>Binary protocol length: 3 bytes</summary>
            public const int BinarySize = 3;

            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Constant</c></summary>
            private readonly byte cflr;
            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Constant</c></summary>
            private readonly byte cfls;
            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Constant</c></summary>
            private readonly byte cflt;

            /// <summary>version reference for mcuKs.key-A: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cflR" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required byte KeyVersionA
            {
                get => this.cflr;
                init => this.cflr = value;
            }

            /// <summary>version reference for mcuKs.key-B: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cflS" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required byte KeyVersionB
            {
                get => this.cfls;
                init => this.cfls = value;
            }

            /// <summary>version reference for mcuKs.key-C: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cflT" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required byte KeyVersionC
            {
                get => this.cflt;
                init => this.cflt = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian(this.KeyVersionA, span[0..1]);
                StructHelper.WriteLittleEndian(this.KeyVersionB, span[1..2]);
                StructHelper.WriteLittleEndian(this.KeyVersionC, span[2..3]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new RespData
                {
                    KeyVersionA = StructHelper.ReadAsLittleEndian<byte>(span[0..1], true),
                    KeyVersionB = StructHelper.ReadAsLittleEndian<byte>(span[1..2], true),
                    KeyVersionC = StructHelper.ReadAsLittleEndian<byte>(span[2..3], true)
                };
            }
        }
    }

    /// <summary>Calculate the maximum Key version</summary>
    /// <typeparam name="AccessLevelsFertigungsAnlage"><c>TC=a</c>, <c>Maxlength=1</c>, <c>Constant</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsRohlingAnlage"><c>TC=a</c>, <c>Maxlength=1</c>, <c>Constant</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsKundenAnlage"><c>TC=a</c>, <c>Maxlength=1</c>, <c>Constant</c>, <c>Order=A</c></typeparam>
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class GetKeyVersionMax_McuKs
    {
        /// <summary>Absolute command identifier</summary>
        /// <remarks>0x07 (7) with offset 0x0100 (256)</remarks>
        public const byte Id = 0x21;

        /// <summary><c>Id</c> with <c>Id</c> offset</summary>
        public const ushort CmdCode = 1825;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(AccessLevel.UCR3);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(AccessLevel.UCR5);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(AccessLevel.UCR6);

        /// <summary>Calculate the maximum Key version for cfkz McuKs (33)</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData
        : IApiDoorCmdData<CmdData>
        {
            /// <summary>Binary protocol length: 1 byte</summary>
            public const int BinarySize = 1;

            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Constant</c>, <c>Requires Order B Access</c></summary>
            private readonly KeyMcuKs cflv;

            /// <summary>McuKs Key: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cflV" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required KeyMcuKs Key
            {
                get => this.cflv;
                init => this.cflv = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian<byte>((byte)this.Key, span[0..1]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new CmdData
                {
                    Key = (KeyMcuKs)StructHelper.ReadAsLittleEndian<byte>(span[0..1], true)
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                => componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
        }

        /// <summary>Maximum Key version response for cfkz McuKs (33)</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData
        : IApiDoorRespData<RespData>
        {
            /// <summary>Binary protocol length: 1 byte</summary>
            public const int BinarySize = 1;

            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Constant</c></summary>
            private readonly byte cflx;

            /// <summary>version reference for mcuKs.key-max: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cflX" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required byte KeyVersionMax
            {
                get => this.cflx;
                init => this.cflx = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian(this.KeyVersionMax, span[0..1]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new RespData
                {
                    KeyVersionMax = StructHelper.ReadAsLittleEndian<byte>(span[0..1], true)
                };
            }
        }
    }

    /// <summary>Secure offline key change of SE keys for McuKs (Old SAM Key)</summary>
    /// <typeparam name="AccessLevelsFertigungsAnlage"><c>TC=a</c>, <c>Maxlength=90</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsRohlingAnlage"><c>TC=a</c>, <c>Maxlength=90</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsKundenAnlage"><c>TC=a</c>, <c>Maxlength=90</c>, <c>Order=A</c></typeparam>
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class OfflineKeyChange_McuKs
    {
        /// <summary>Absolute command identifier</summary>
        /// <remarks>0x07 (7) with offset 0x0100 (256)</remarks>
        public const byte Id = 0x24;

        /// <summary><c>Id</c> with <c>Id</c> offset</summary>
        public const ushort CmdCode = 1828;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(AccessLevel.UCR3, AccessLevel.IPR4);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(AccessLevel.UCR5);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(AccessLevel.UCR6);

        /// <summary>Secure offline key change of SE keys for McuKs (Old SAM Key) (36)
        /// Binary data CmdCode 1828/0x0724</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData
        : IApiDoorCmdData<CmdData>
        {
            /// <summary>Binary protocol length: 91 bytes</summary>
            public const int BinarySize = 1 + 90;

            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Requires Order B Access</c></summary>
            private readonly KeyMcuKs cflz;
            /// <summary><c>TC=n</c>, <c>Maxlength=90</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array90 cfma;

            /// <summary>McuKs New SAM Key: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cflZ" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required KeyMcuKs Key
            {
                get => this.cflz;
                init => this.cflz = value;
            }

            /// <summary>Cryptogram: BYTE[90]</summary>
            /// <remarks><c>DIAG-NAME="Cryptogram" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array90 Cryptogram
            {
                get => this.cfma;
                init => this.cfma = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian<byte>((byte)this.Key, span[0..1]);
                this.Cryptogram.ToSpan(span[1..91]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new CmdData
                {
                    Key = (KeyMcuKs)StructHelper.ReadAsLittleEndian<byte>(span[0..1], true),
                    Cryptogram = Types.Array90.FromSpan(span[1..91])
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                => componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
        }

        /// <summary>OfflineKeyChange_McuKs.RespData Binary data CmdCode 1828/0x0724</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData
        : IApiDoorRespData<RespData>
        {
            /// <summary>Binary protocol length: 8 bytes</summary>
            public const int BinarySize = 8;

            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 cfmc;

            /// <summary>Acknowlegment: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="Acknowlegment" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 Acknowlegment
            {
                get => this.cfmc;
                init => this.cfmc = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                this.Acknowlegment.ToSpan(span[0..8]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new RespData
                {
                    Acknowlegment = Types.Array8.FromSpan(span[0..8])
                };
            }
        }
    }

    /// <summary>Change SE-Keys for MainKsSe and McuKs (Old SAM Keys) secure offline</summary>
    /// <typeparam name="AccessLevelsFertigungsAnlage"><c>TC=a</c>, <c>Maxlength=90</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsRohlingAnlage"><c>TC=a</c>, <c>Maxlength=90</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsKundenAnlage"><c>TC=a</c>, <c>Maxlength=90</c>, <c>Order=A</c></typeparam>
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class OfflineKeyChange_DivTkAMcuSamKey
    {
        /// <summary>Absolute command identifier</summary>
        /// <remarks>0x07 (7) with offset 0x0100 (256)</remarks>
        public const byte Id = 0x30;

        /// <summary><c>Id</c> with <c>Id</c> offset</summary>
        public const ushort CmdCode = 1840;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(AccessLevel.UCR3, AccessLevel.IPR4);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(AccessLevel.UCR5);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(AccessLevel.UCR6);

        /// <summary>Secure offline key change of SE keys for the DivTkAMcuSamKeys command-class (48)
        /// Binary data CmdCode 1840/0x0730</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData
        : IApiDoorCmdData<CmdData>
        {
            /// <summary>Binary protocol length: 270 bytes</summary>
            public const int BinarySize = 90 + 90 + 90;

            /// <summary><c>TC=n</c>, <c>Maxlength=90</c>, <c>Constant</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array90 cfme;
            /// <summary><c>TC=n</c>, <c>Maxlength=90</c>, <c>Constant</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array90 cfmf;
            /// <summary><c>TC=n</c>, <c>Maxlength=90</c>, <c>Constant</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array90 cfmg;

            /// <summary>Cryptogram main_ks: BYTE[90]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramMainKs" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array90 CryptogramMainKs
            {
                get => this.cfme;
                init => this.cfme = value;
            }

            /// <summary>Cryptogram main_ks_OCHelper: BYTE[90]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramMainKsOcHelper" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array90 CryptogramMainKsOcHelper
            {
                get => this.cfmf;
                init => this.cfmf = value;
            }

            /// <summary>Cryptogram mcu_ks: BYTE[90]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramMcuKs" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array90 CryptogramMcuKs
            {
                get => this.cfmg;
                init => this.cfmg = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                this.CryptogramMainKs.ToSpan(span[0..90]);
                this.CryptogramMainKsOcHelper.ToSpan(span[90..180]);
                this.CryptogramMcuKs.ToSpan(span[180..270]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new CmdData
                {
                    CryptogramMainKs = Types.Array90.FromSpan(span[0..90]),
                    CryptogramMainKsOcHelper = Types.Array90.FromSpan(span[90..180]),
                    CryptogramMcuKs = Types.Array90.FromSpan(span[180..270])
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                => componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
        }

        /// <summary>OfflineKeyChange_DivTkAMcuSamKey.RespData Binary data CmdCode 1840/0x0730</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData
        : IApiDoorRespData<RespData>
        {
            /// <summary>Binary protocol length: 31 bytes</summary>
            public const int BinarySize = 7 + 8 + 8 + 8;

            /// <summary><c>TC=n</c>, <c>Maxlength=7</c></summary>
            private readonly Types.Array7 cfmi;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 cfmj;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 cfmk;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 cfml;

            /// <summary>samUid: BYTE[7]</summary>
            /// <remarks><c>DIAG-NAME="samUid" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array7 SamUid
            {
                get => this.cfmi;
                init => this.cfmi = value;
            }

            /// <summary>Acknowlegment main_ks: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentMainKs" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentMainKs
            {
                get => this.cfmj;
                init => this.cfmj = value;
            }

            /// <summary>Acknowlegment main_ks_OCHelper: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentMainKsOcHelper" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentMainKsOcHelper
            {
                get => this.cfmk;
                init => this.cfmk = value;
            }

            /// <summary>Acknowlegment mcu_ks: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentMcuKs" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentMcuKs
            {
                get => this.cfml;
                init => this.cfml = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                this.SamUid.ToSpan(span[0..7]);
                this.AcknowlegmentMainKs.ToSpan(span[7..15]);
                this.AcknowlegmentMainKsOcHelper.ToSpan(span[15..23]);
                this.AcknowlegmentMcuKs.ToSpan(span[23..31]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new RespData
                {
                    SamUid = Types.Array7.FromSpan(span[0..7]),
                    AcknowlegmentMainKs = Types.Array8.FromSpan(span[7..15]),
                    AcknowlegmentMainKsOcHelper = Types.Array8.FromSpan(span[15..23]),
                    AcknowlegmentMcuKs = Types.Array8.FromSpan(span[23..31])
                };
            }
        }
    }

    /// <summary>Secure change of TR Keys for MainKs and McuKs (Old SAM Keys)</summary>
    /// <typeparam name="AccessLevelsFertigungsAnlage"><c>TC=a</c>, <c>Maxlength=90</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsRohlingAnlage"><c>TC=a</c>, <c>Maxlength=90</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsKundenAnlage"><c>TC=a</c>, <c>Maxlength=90</c>, <c>Order=A</c></typeparam>
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class OfflineKeyChange_TrATkXAKey
    {
        /// <summary>Absolute command identifier</summary>
        /// <remarks>0x07 (7) with offset 0x0100 (256)</remarks>
        public const byte Id = 0x31;

        /// <summary><c>Id</c> with <c>Id</c> offset</summary>
        public const ushort CmdCode = 1841;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(AccessLevel.UCR3, AccessLevel.IPR4);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(AccessLevel.UCR5);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(AccessLevel.UCR6);

        /// <summary>Secure offline key change of TR key for the cluster TR/TK/XA for the route and access control key (49) Binary data CmdCode 1841/0x0731</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData
        : IApiDoorCmdData<CmdData>
        {
            /// <summary>Binary protocol length: 183 bytes</summary>
            public const int BinarySize = 1 + 1 + 1 + 90 + 90;

            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>1 = TK, 2 = Route</c>, <c>Requires Order B Access</c></summary>
            private readonly byte cfmn;
            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Requires Order B Access</c></summary>
            private readonly byte cfmo;
            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Requires Order B Access</c></summary>
            private readonly byte cfmp;
            /// <summary><c>TC=n</c>, <c>Maxlength=90</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array90 cfmq;
            /// <summary><c>TC=n</c>, <c>Maxlength=90</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array90 cfmr;

            /// <summary>Security area (0x01)
            /// 0x00: clear 
            /// 0x01: SAM Project
            /// 0x02: SAM FTL
            /// 0x03: SAM OTR: UINT8</summary>
            /// <remarks><c>DIAG-NAME="securityArea" ADT-NAME="array-0-7-Values" ADT-VERSION="0"</c></remarks>
            public required byte SecurityArea
            {
                get => this.cfmn;
                init => this.cfmn = value;
            }

            /// <summary>Subsecurity area: UINT8</summary>
            /// <remarks><c>DIAG-NAME="subsecurityArea" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required byte SubSecurityArea
            {
                get => this.cfmo;
                init => this.cfmo = value;
            }

            /// <summary>Use MCU Keystore for TR-+TK-/XA-Keys: UINT8</summary>
            /// <remarks><c>DIAG-NAME="useMcuKeyStoreForTrATkXAKey" ADT-NAME="array-0-1-Values" ADT-VERSION="0"</c></remarks>
            public required byte UseMcuKeyStoreForTrATkXAKey
            {
                get => this.cfmp;
                init => this.cfmp = value;
            }

            /// <summary>Cryptogram main_ks: BYTE[90]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramMainKsTR_A_TK_x_a_Key" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array90 CryptogramMainKsTR_A_TK_x_a_Key
            {
                get => this.cfmq;
                init => this.cfmq = value;
            }

            /// <summary>Cryptogram mcu_ks: BYTE[90]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramMcuKsTR_A_TK_x_a_Key" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array90 CryptogramMcuKsTR_A_TK_x_a_Key
            {
                get => this.cfmr;
                init => this.cfmr = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian<byte>(this.SecurityArea, span[0..1]);
                StructHelper.WriteLittleEndian<byte>(this.SubSecurityArea, span[1..2]);
                StructHelper.WriteLittleEndian<byte>(this.UseMcuKeyStoreForTrATkXAKey, span[2..3]);
                this.CryptogramMainKsTR_A_TK_x_a_Key.ToSpan(span[3..93]);
                this.CryptogramMcuKsTR_A_TK_x_a_Key.ToSpan(span[93..183]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new CmdData
                {
                    SecurityArea = StructHelper.ReadAsLittleEndian<byte>(span[0..1], true),
                    SubSecurityArea = StructHelper.ReadAsLittleEndian<byte>(span[1..2], true),
                    UseMcuKeyStoreForTrATkXAKey = StructHelper.ReadAsLittleEndian<byte>(span[2..3], true),
                    CryptogramMainKsTR_A_TK_x_a_Key = Types.Array90.FromSpan(span[3..93]),
                    CryptogramMcuKsTR_A_TK_x_a_Key = Types.Array90.FromSpan(span[93..183])
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                => componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
        }

        /// <summary>OfflineKeyChange_TrATkXAKey.RespData Binary data CmdCode 1841/0x0731</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData
        : IApiDoorRespData<RespData>
        {
            /// <summary>Binary protocol length: 23 bytes</summary>
            public const int BinarySize = 7 + 8 + 8;

            /// <summary><c>TC=n</c>, <c>Maxlength=7</c></summary>
            private readonly Types.Array7 cfmt;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 cfmu;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 cfmv;

            /// <summary>samUid: BYTE[7]</summary>
            /// <remarks><c>DIAG-NAME="samUid" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array7 SamUid
            {
                get => this.cfmt;
                init => this.cfmt = value;
            }

            /// <summary>Acknowlegment main_ks: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentMainKsTR_A_TK_x_a_Key" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentMainKsTR_A_TK_x_a_Key
            {
                get => this.cfmu;
                init => this.cfmu = value;
            }

            /// <summary>Acknowlegment mcu_ks: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentMcuKsTR_A_TK_x_a_Key" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentMcuKsTR_A_TK_x_a_Key
            {
                get => this.cfmv;
                init => this.cfmv = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                this.SamUid.ToSpan(span[0..7]);
                this.AcknowlegmentMainKsTR_A_TK_x_a_Key.ToSpan(span[7..15]);
                this.AcknowlegmentMcuKsTR_A_TK_x_a_Key.ToSpan(span[15..23]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new RespData
                {
                    SamUid = Types.Array7.FromSpan(span[0..7]),
                    AcknowlegmentMainKsTR_A_TK_x_a_Key = Types.Array8.FromSpan(span[7..15]),
                    AcknowlegmentMcuKsTR_A_TK_x_a_Key = Types.Array8.FromSpan(span[15..23])
                };
            }
        }
    }

    /// <summary>Secure change of SE Keys for Actuator</summary>
    /// <typeparam name="AccessLevelsFertigungsAnlage"><c>TC=a</c>, <c>Maxlength=90</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsRohlingAnlage"><c>TC=a</c>, <c>Maxlength=90</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsKundenAnlage"><c>TC=a</c>, <c>Maxlength=90</c>, <c>Order=A</c></typeparam>
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class OfflineKeyChange_DivSeATkKeyActuator
    {
        /// <summary>Absolute command identifier</summary>
        /// <remarks>0x07 (7) with offset 0x0100 (256)</remarks>
        public const byte Id = 0x32;

        /// <summary><c>Id</c> with <c>Id</c> offset</summary>
        public const ushort CmdCode = 1842;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(AccessLevel.UCR3, AccessLevel.IPR4);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(AccessLevel.UCR5);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(AccessLevel.UCR6);

        /// <summary>Secure offline key change of SE keys for the DivSeATkKeyActuator command-class (50) Binary data
        /// CmdCode 1842/0x0732</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData
        : IApiDoorCmdData<CmdData>
        {
            /// <summary>Binary protocol length: 270 bytes</summary>
            public const int BinarySize = 90 + 90 + 90;

            /// <summary><c>TC=n</c>, <c>Maxlength=90</c>, <c>Constant</c>, <c>Requires Order B Access</c></summary>
            private readonly Types.Array90 cfmx;
            /// <summary><c>TC=n</c>, <c>Maxlength=90</c>, <c>Constant</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array90 cfmy;
            /// <summary><c>TC=n</c>, <c>Maxlength=90</c>, <c>Constant</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array90 cfmz;

            /// <summary>Cryptogram MainMainKsDivSeATkKey: BYTE[90]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramMainKsDivSeATkKey" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array90 CryptogramMainKsDivSeATkKey
            {
                get => this.cfmx;
                init => this.cfmx = value;
            }

            /// <summary>Cryptogram new DivSeATkKeyActuator: BYTE[90]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramNewDivSeATkKeyActuator" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array90 CryptogramNewDivSeATkKeyActuator
            {
                get => this.cfmy;
                init => this.cfmy = value;
            }

            /// <summary>Cryptogram old DivSeATkKeyActuator: BYTE[90]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramOldDivSeATkKeyActuator" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array90 CryptogramOldDivSeATkKeyActuator
            {
                get => this.cfmz;
                init => this.cfmz = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                this.CryptogramMainKsDivSeATkKey.ToSpan(span[0..90]);
                this.CryptogramNewDivSeATkKeyActuator.ToSpan(span[90..180]);
                this.CryptogramOldDivSeATkKeyActuator.ToSpan(span[180..270]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new CmdData
                {
                    CryptogramMainKsDivSeATkKey = Types.Array90.FromSpan(span[0..90]),
                    CryptogramNewDivSeATkKeyActuator = Types.Array90.FromSpan(span[90..180]),
                    CryptogramOldDivSeATkKeyActuator = Types.Array90.FromSpan(span[180..270])
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                => componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
        }

        /// <summary>OfflineKeyChange_DivSeATkKeyActuator.RespData Binary data CmdCode 1842/0x0732</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData
        : IApiDoorRespData<RespData>
        {
            /// <summary>Binary protocol length: 31 bytes</summary>
            public const int BinarySize = 7 + 8 + 8 + 8;

            /// <summary><c>TC=n</c>, <c>Maxlength=7</c></summary>
            private readonly Types.Array7 cfnb;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 cfnc;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 cfnd;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 cfne;

            /// <summary>samUid: BYTE[7]</summary>
            /// <remarks><c>DIAG-NAME="samUid" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array7 SamUid
            {
                get => this.cfnb;
                init => this.cfnb = value;
            }

            /// <summary>Acknowlegment main_MainKsSE: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentMainMainKsSe" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentMainMainKsSe
            {
                get => this.cfnc;
                init => this.cfnc = value;
            }

            /// <summary>Acknowlegment actuator_NewKey: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentActuatorNewKey" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentActuatorNewKey
            {
                get => this.cfnd;
                init => this.cfnd = value;
            }

            /// <summary>Acknowlegment actuator_OldKey: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentActuatorOldKey" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentActuatorOldKey
            {
                get => this.cfne;
                init => this.cfne = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                this.SamUid.ToSpan(span[0..7]);
                this.AcknowlegmentMainMainKsSe.ToSpan(span[7..15]);
                this.AcknowlegmentActuatorNewKey.ToSpan(span[15..23]);
                this.AcknowlegmentActuatorOldKey.ToSpan(span[23..31]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new RespData
                {
                    SamUid = Types.Array7.FromSpan(span[0..7]),
                    AcknowlegmentMainMainKsSe = Types.Array8.FromSpan(span[7..15]),
                    AcknowlegmentActuatorNewKey = Types.Array8.FromSpan(span[15..23]),
                    AcknowlegmentActuatorOldKey = Types.Array8.FromSpan(span[23..31])
                };
            }
        }
    }

    /// <summary>Start Key Agreement</summary>
    /// <typeparam name="AccessLevelsFertigungsAnlage"><c>TC=a</c>, <c>Maxlength=69</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsRohlingAnlage"><c>TC=a</c>, <c>Maxlength=69</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsKundenAnlage"><c>TC=a</c>, <c>Maxlength=69</c>, <c>Order=A</c></typeparam>
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class StartEcdheSession
    {
        /// <summary>Absolute command identifier</summary>
        /// <remarks>0x07 (7) with offset 0x0100 (256)</remarks>
        public const byte Id = 0x40;

        /// <summary><c>Id</c> with <c>Id</c> offset</summary>
        public const ushort CmdCode = 1856;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(AccessLevel.UCR3, AccessLevel.IPR4);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(AccessLevel.UCR5);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(AccessLevel.UCR6);

        /// <summary>Start Key Agreement per Server Kommand. Client sends its KeyAgreement announce message with its
        /// public key. Each client sends its key only once per session (64)
        /// Binary data CmdCode 1856/0x0740</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData
        : IApiDoorCmdData<CmdData>
        {
            /// <summary>Binary protocol length: 69 bytes</summary>
            public const int BinarySize = 69;

            /// <summary><c>TC=n</c>, <c>Maxlength=69</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array69 cfng;

            /// <summary>ServerPublicKeyParams: BYTE[69]</summary>
            /// <remarks><c>DIAG-NAME="ServerPublicKeyParams" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array69 ServerPublicKeyParams
            {
                get => this.cfng;
                init => this.cfng = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                this.ServerPublicKeyParams.ToSpan(span[0..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new CmdData
                {
                    ServerPublicKeyParams = Types.Array69.FromSpan(span[0..BinarySize])
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                => componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
        }

        /// <summary>Start Key Agreement per Server Kommand. Client sends its KeyAgreement announce message with its
        /// public key. Each client sends its key only once per session Binary data CmdCode 1856/0x0740</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData
        : IApiDoorRespData<RespData>
        {
            /// <summary>Binary protocol length: 66 bytes</summary>
            public const int BinarySize = 66;

            /// <summary><c>TC=n</c>, <c>Maxlength=66</c></summary>
            private readonly Types.Array66 cfni;

            /// <summary>ClientPublicKeyParams: BYTE[66] Structure composed of:
            /// client random host number UINT8[32];
            /// ECC Point San (hex) UINT8[32];
            /// padding byte UINT8[2]</summary>
            /// <remarks><c>DIAG-NAME="ClientPublicKeyParams" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array66 ClientPublicKeyParams
            {
                get => this.cfni;
                init => this.cfni = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                this.ClientPublicKeyParams.ToSpan(span[0..66]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new RespData
                {
                    ClientPublicKeyParams = Types.Array66.FromSpan(span[0..BinarySize])
                };
            }
        }
    }

    /// <summary>Secure offline key change of MainKs with session keys derived by static ECDHE Key Agreement</summary>
    /// <typeparam name="AccessLevelsFertigungsAnlage"><c>TC=a</c>, <c>Maxlength=128</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsRohlingAnlage"><c>TC=a</c>, <c>Maxlength=128</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsKundenAnlage"><c>TC=a</c>, <c>Maxlength=128</c>, <c>Order=A</c></typeparam>
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class OfflineKeyChange_Ecdhe_MainKs
    {
        /// <summary>Absolute command identifier</summary>
        /// <remarks>0x07 (7) with offset 0x0100 (256)</remarks>
        public const byte Id = 0x59;

        /// <summary><c>Id</c> with <c>Id</c> offset</summary>
        public const ushort CmdCode = 1881;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(AccessLevel.UCR3);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(AccessLevel.UCR5);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(AccessLevel.UCR6);

        /// <summary>Secure offline key change of MainKs with session keys derived by static ECDHE Key Agreement (89)
        /// Binary data CmdCode 1881/0x0759</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData
        : IApiDoorCmdData<CmdData>
        {
            /// <summary>Binary protocol length: 129 bytes</summary>
            public const int BinarySize = 1 + 128;

            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Requires Order A Access</c></summary>
            private readonly KeyMainKs cfnk;
            /// <summary><c>TC=n</c>, <c>Maxlength=128</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array128 cfnl;

            /// <summary>MainKsKey: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cfKz" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required KeyMainKs Key
            {
                get => this.cfnk;
                init => this.cfnk = value;
            }

            /// <summary>Cryptogram: BYTE[128]</summary>
            /// <remarks><c>DIAG-NAME="Cryptogram" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array128 Cryptogram
            {
                get => this.cfnl;
                init => this.cfnl = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian<byte>((byte)this.Key, span[0..1]);
                this.Cryptogram.ToSpan(span[1..129]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new CmdData
                {
                    Key = (KeyMainKs)StructHelper.ReadAsLittleEndian<byte>(span[0..1], true),
                    Cryptogram = Types.Array128.FromSpan(span[1..129])
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                => componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
        }

        /// <summary>OfflineKeyChange_Ecdhe_MainKs.RespData Binary data CmdCode 1881/0x0759</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData
        : IApiDoorRespData<RespData>
        {
            /// <summary>Binary protocol length: 15 bytes</summary>
            public const int BinarySize = 7 + 8;

            /// <summary><c>TC=n</c>, <c>Maxlength=7</c></summary>
            private readonly Types.Array7 cfnn;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 cfno;

            /// <summary>samUid: BYTE[7]</summary>
            /// <remarks><c>DIAG-NAME="samUid" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array7 SamUid
            {
                get => this.cfnn;
                init => this.cfnn = value;
            }

            /// <summary>Acknowlegment: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="Acknowlegment" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 Acknowlegment
            {
                get => this.cfno;
                init => this.cfno = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                this.SamUid.ToSpan(span[0..7]);
                this.Acknowlegment.ToSpan(span[7..15]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new RespData
                {
                    SamUid = Types.Array7.FromSpan(span[0..7]),
                    Acknowlegment = Types.Array8.FromSpan(span[7..15])
                };
            }
        }
    }

    /// <summary>Secure offline key change of McuKs with session keys derived by static ECDHE Key Agreement</summary>
    /// <typeparam name="AccessLevelsFertigungsAnlage"><c>TC=a</c>, <c>Maxlength=128</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsRohlingAnlage"><c>TC=a</c>, <c>Maxlength=128</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsKundenAnlage"><c>TC=a</c>, <c>Maxlength=128</c>, <c>Order=A</c></typeparam>
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class OfflineKeyChange_Ecdhe_McuKs
    {
        /// <summary>Absolute command identifier</summary>
        /// <remarks>0x07 (7) with offset 0x0100 (256)</remarks>
        public const byte Id = 0x62;

        /// <summary><c>Id</c> with <c>Id</c> offset</summary>
        public const ushort CmdCode = 1890;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(AccessLevel.UCR3);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(AccessLevel.UCR5);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(AccessLevel.UCR6);

        /// <summary>Secure offline key change of McuKs with session keys derived by static ECDHE Key Agreement (98)
        /// Binary data CmdCode 1890/0x0762</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData
        : IApiDoorCmdData<CmdData>
        {
            /// <summary>Binary protocol length: 129 bytes</summary>
            public const int BinarySize = 1 + 128;

            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Requires Order A Access</c></summary>
            private readonly KeyMcuKs cfnq;
            /// <summary><c>TC=n</c>, <c>Maxlength=128</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array128 cfnr;

            /// <summary>McuKsKey: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cfKz" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required KeyMcuKs Key
            {
                get => this.cfnq;
                init => this.cfnq = value;
            }

            /// <summary>Cryptogram: BYTE[128]</summary>
            /// <remarks><c>DIAG-NAME="Cryptogram" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array128 Cryptogram
            {
                get => this.cfnr;
                init => this.cfnr = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian<byte>((byte)this.Key, span[0..1]);
                this.Cryptogram.ToSpan(span[1..129]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new CmdData
                {
                    Key = (KeyMcuKs)StructHelper.ReadAsLittleEndian<byte>(span[0..1], true),
                    Cryptogram = Types.Array128.FromSpan(span[1..129])
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                => componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
        }

        /// <summary>OfflineKeyChange_Ecdhe_McuKs.RespData Binary data CmdCode 1890/0x0762</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData
        : IApiDoorRespData<RespData>
        {
            /// <summary>Binary protocol length: 8 bytes</summary>
            public const int BinarySize = 8;

            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 cfnt;

            /// <summary>Acknowlegment: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="Acknowlegment" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 Acknowlegment
            {
                get => this.cfnt;
                init => this.cfnt = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                this.Acknowlegment.ToSpan(span[0..8]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new RespData
                {
                    Acknowlegment = Types.Array8.FromSpan(span[0..8])
                };
            }
        }
    }

    /// <summary>Secure change of TC and MainKs/McuKs Keys for TC/SAM and MainKs/McuKs with session keys derived by
    /// static ECDHE Key Agreement</summary>
    /// <typeparam name="AccessLevelsFertigungsAnlage"><c>TC=a</c>, <c>Maxlength=128</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsRohlingAnlage"><c>TC=a</c>, <c>Maxlength=128</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsKundenAnlage"><c>TC=a</c>, <c>Maxlength=128</c>, <c>Order=A</c></typeparam>
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class OfflineKeyChange_Ecdhe_DivTkAMcuSamKey
    {
        /// <summary>Absolute command identifier</summary>
        /// <remarks>0x07 (7) with offset 0x0100 (256)</remarks>
        public const byte Id = 0x70;

        /// <summary><c>Id</c> with <c>Id</c> offset</summary>
        public const ushort CmdCode = 1904;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(AccessLevel.UCR3, AccessLevel.IPR4);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(AccessLevel.UCR5);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(AccessLevel.UCR6);

        /// <summary>Secure offline key change of SE keys for the DivTkOldMcuSamKeys command-class with session keys
        /// derived by static ECDHE Key Agreement (112) Binary data CmdCode 1904/0x0770</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData
        : IApiDoorCmdData<CmdData>
        {
            /// <summary>Binary protocol length: 384 bytes</summary>
            public const int BinarySize = 128 + 128 + 128;

            /// <summary><c>TC=n</c>, <c>Maxlength=128</c>, <c>Constant</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array128 cfnv;
            /// <summary><c>TC=n</c>, <c>Maxlength=128</c>, <c>Constant</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array128 cfnw;
            /// <summary><c>TC=n</c>, <c>Maxlength=128</c>, <c>Constant</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array128 cfnx;

            /// <summary>Cryptogram mcu_ks: BYTE[128]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramMcuKs" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array128 CryptogramMcuKs
            {
                get => this.cfnv;
                init => this.cfnv = value;
            }

            /// <summary>Cryptogram main_ks: BYTE[128]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramMainKs" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array128 CryptogramMainKs
            {
                get => this.cfnw;
                init => this.cfnw = value;
            }

            /// <summary>Cryptogram main_ks_OCHelper: BYTE[128]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramMainKsOcHelper" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array128 CryptogramMainKsOcHelper
            {
                get => this.cfnx;
                init => this.cfnx = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                this.CryptogramMcuKs.ToSpan(span[0..128]);
                this.CryptogramMainKs.ToSpan(span[128..256]);
                this.CryptogramMainKsOcHelper.ToSpan(span[256..384]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new CmdData
                {
                    CryptogramMcuKs = Types.Array128.FromSpan(span[0..128]),
                    CryptogramMainKs = Types.Array128.FromSpan(span[128..256]),
                    CryptogramMainKsOcHelper = Types.Array128.FromSpan(span[256..384])
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                => componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
        }

        /// <summary>OfflineKeyChange_Ecdhe_DivTkAMcuSamKey.RespData Binary data CmdCode 1904/0x0770</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData
        : IApiDoorRespData<RespData>
        {
            /// <summary>Binary protocol length: 31 bytes</summary>
            public const int BinarySize = 7 + 8 + 8 + 8;

            /// <summary><c>TC=n</c>, <c>Maxlength=7</c></summary>
            private readonly Types.Array7 cfnz;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 cfoa;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 cfob;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 cfoc;

            /// <summary>samUid: BYTE[7]</summary>
            /// <remarks><c>DIAG-NAME="samUid" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array7 SamUid
            {
                get => this.cfnz;
                init => this.cfnz = value;
            }

            /// <summary>Acknowlegment main_ks: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentMainKs" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentMainKs
            {
                get => this.cfoa;
                init => this.cfoa = value;
            }

            /// <summary>Acknowlegment main_ks_OCHelper: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentMainKsOcHelper" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentMainKsOcHelper
            {
                get => this.cfob;
                init => this.cfob = value;
            }

            /// <summary>Acknowlegment mcu_ks: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentMcuKs" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentMcuKs
            {
                get => this.cfoc;
                init => this.cfoc = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                this.SamUid.ToSpan(span[0..7]);
                this.AcknowlegmentMainKs.ToSpan(span[7..15]);
                this.AcknowlegmentMainKsOcHelper.ToSpan(span[15..23]);
                this.AcknowlegmentMcuKs.ToSpan(span[23..31]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new RespData
                {
                    SamUid = Types.Array7.FromSpan(span[0..7]),
                    AcknowlegmentMainKs = Types.Array8.FromSpan(span[7..15]),
                    AcknowlegmentMainKsOcHelper = Types.Array8.FromSpan(span[15..23]),
                    AcknowlegmentMcuKs = Types.Array8.FromSpan(span[23..31])
                };
            }
        }
    }

    /// <summary>Secure change of TR TK /XA Keys for MainKs and McuKs with session keys derived by static ECDHE Key
    /// Agreement</summary>
    /// <typeparam name="AccessLevelsFertigungsAnlage"><c>TC=a</c>, <c>Maxlength=128</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsRohlingAnlage"><c>TC=a</c>, <c>Maxlength=128</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsKundenAnlage"><c>TC=a</c>, <c>Maxlength=128</c>, <c>Order=A</c></typeparam>
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class OfflineKeyChange_Ecdhe_TrATkXAKey
    {
        /// <summary>Absolute command identifier</summary>
        /// <remarks>0x07 (7) with offset 0x0100 (256)</remarks>
        public const byte Id = 0x71;

        /// <summary><c>Id</c> with <c>Id</c> offset</summary>
        public const ushort CmdCode = 1905;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(AccessLevel.UCR3, AccessLevel.IPR4);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(AccessLevel.UCR5);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(AccessLevel.UCR6);

        /// <summary>Secure offline key change of TR key-pair defined by TR/TK/XA cluster and derived by static ECDHE
        /// Key Agreement (113) Binary data CmdCode 1905/0x0771</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData
        : IApiDoorCmdData<CmdData>
        {
            /// <summary>Binary protocol length: 259 bytes</summary>
            public const int BinarySize = 1 + 1 + 1 + 128 + 128;

            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>1 = TK, 2 = Route</c>, <c>Requires Order A Access</c></summary>
            private readonly byte cfoe;
            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Requires Order A Access</c></summary>
            private readonly byte cfof;
            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Requires Order A Access</c></summary>
            private readonly byte cfog;
            /// <summary><c>TC=n</c>, <c>Maxlength=128</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array128 cfoh;
            /// <summary><c>TC=n</c>, <c>Maxlength=128</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array128 cfoi;

            /// <summary>Security area (0x01)
            /// 0x00: clear 
            /// 0x01: SAM Project
            /// 0x02: SAM FTL
            /// 0x03: SAM OTR: UINT8</summary>
            /// <remarks><c>DIAG-NAME="securityArea" ADT-NAME="array-0-7-Values" ADT-VERSION="0"</c></remarks>
            public required byte SecurityArea
            {
                get => this.cfoe;
                init => this.cfoe = value;
            }

            /// <summary>Subsecurity area: UINT8</summary>
            /// <remarks><c>DIAG-NAME="subsecurityArea" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required byte SubSecurityArea
            {
                get => this.cfof;
                init => this.cfof = value;
            }

            /// <summary>Use MCU Keystore for TR-+TK-/XA-Keys: UINT8</summary>
            /// <remarks><c>DIAG-NAME="useMcuKeyStoreForTrATkXAKey" ADT-NAME="array-0-1-Values" ADT-VERSION="0"</c></remarks>
            public required byte UseMcuKeyStoreForTrATkXA
            {
                get => this.cfog;
                init => this.cfog = value;
            }

            /// <summary>Cryptogram main_ks: BYTE[128]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramMainKsTR_A_TK_x_a_Key" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array128 CryptogramMainKs
            {
                get => this.cfoh;
                init => this.cfoh = value;
            }

            /// <summary>Cryptogram mcu_ks: BYTE[128]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramMcuKsTR_A_TK_x_a_Key" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array128 CryptogramMcuKs
            {
                get => this.cfoi;
                init => this.cfoi = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian<byte>(this.SecurityArea, span[0..1]);
                StructHelper.WriteLittleEndian<byte>(this.SubSecurityArea, span[1..2]);
                StructHelper.WriteLittleEndian<byte>(this.UseMcuKeyStoreForTrATkXA, span[2..3]);
                this.CryptogramMainKs.ToSpan(span[3..131]);
                this.CryptogramMcuKs.ToSpan(span[131..259]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new CmdData
                {
                    SecurityArea = StructHelper.ReadAsLittleEndian<byte>(span[0..1], true),
                    SubSecurityArea = StructHelper.ReadAsLittleEndian<byte>(span[1..2], true),
                    UseMcuKeyStoreForTrATkXA = StructHelper.ReadAsLittleEndian<byte>(span[2..3], true),
                    CryptogramMainKs = Types.Array128.FromSpan(span[3..131]),
                    CryptogramMcuKs = Types.Array128.FromSpan(span[131..259])
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                => componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
        }

        /// <summary>OfflineKeyChange_Ecdhe_TrATkXAKey.RespData Binary data CmdCode 1905/0x0771</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData
        : IApiDoorRespData<RespData>
        {
            /// <summary>Binary protocol length: 23 bytes</summary>
            public const int BinarySize = 7 + 8 + 8;

            /// <summary><c>TC=n</c>, <c>Maxlength=7</c></summary>
            private readonly Types.Array7 cfok;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 cfol;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 cfom;

            /// <summary>samUid: BYTE[7]</summary>
            /// <remarks><c>DIAG-NAME="samUid" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array7 SamUid
            {
                get => this.cfok;
                init => this.cfok = value;
            }

            /// <summary>Acknowlegment main_ks: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentMainKs" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentMainKs
            {
                get => this.cfol;
                init => this.cfol = value;
            }

            /// <summary>Acknowlegment mcu_ks: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentMcuKs" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentMcuKs
            {
                get => this.cfom;
                init => this.cfom = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                this.SamUid.ToSpan(span[0..7]);
                this.AcknowlegmentMainKs.ToSpan(span[7..15]);
                this.AcknowlegmentMcuKs.ToSpan(span[15..23]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new RespData
                {
                    SamUid = Types.Array7.FromSpan(span[0..7]),
                    AcknowlegmentMainKs = Types.Array8.FromSpan(span[7..15]),
                    AcknowlegmentMcuKs = Types.Array8.FromSpan(span[15..23])
                };
            }
        }
    }

    /// <summary>Secure change of SE Keys with session keys derived by static ECDHE Key Agreement for DivSeATkKeyActuator
    /// </summary>
    /// <typeparam name="AccessLevelsFertigungsAnlage"><c>TC=a</c>, <c>Maxlength=128</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsRohlingAnlage"><c>TC=a</c>, <c>Maxlength=128</c>, <c>Order=A</c></typeparam>
    /// <typeparam name="AccessLevelsKundenAnlage"><c>TC=a</c>, <c>Maxlength=128</c>, <c>Order=A</c></typeparam>
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class OfflineKeyChange_Ecdhe_DivSeATkKeyActuator
    {
        /// <summary>Absolute command identifier</summary>
        /// <remarks>0x07 (7) with offset 0x0100 (256)</remarks>
        public const byte Id = 0x72;

        /// <summary><c>Id</c> with <c>Id</c> offset</summary>
        public const ushort CmdCode = 1906;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(AccessLevel.UCR3, AccessLevel.IPR4);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(AccessLevel.UCR5);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(AccessLevel.UCR6);

        /// <summary>Secure offline key change of SE keys for the DivSeATkKeyActuator command-class with session keys
        /// derived by static ECDHE Key Agreement (114)
        /// Binary data CmdCode 1906/0x0772</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData
        : IApiDoorCmdData<CmdData>
        {
            /// <summary>Binary protocol length: 384 bytes</summary>
            public const int BinarySize = 128 + 128 + 128;

            /// <summary><c>TC=n</c>, <c>Maxlength=128</c>, <c>Constant</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array128 cfoo;
            /// <summary><c>TC=n</c>, <c>Maxlength=128</c>, <c>Constant</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array128 cfop;
            /// <summary><c>TC=n</c>, <c>Maxlength=128</c>, <c>Constant</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array128 cfoq;

            /// <summary>Cryptogram MainMainKsDivSeATkKey: BYTE[128]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramMainKsDivSeATkKey" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array128 CryptogramMainKsDivSeATkKey
            {
                get => this.cfoo;
                init => this.cfoo = value;
            }

            /// <summary>Cryptogram new DivSeATkKeyActuator: BYTE[128]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramNewDivSeATkKeyActuator" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array128 CryptogramNewDivSeATkKeyActuator
            {
                get => this.cfop;
                init => this.cfop = value;
            }

            /// <summary>Cryptogram old DivSeATkKeyActuator: BYTE[128]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramOldDivSeATkKeyActuator" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array128 CryptogramOldDivSeATkKeyActuator
            {
                get => this.cfoq;
                init => this.cfoq = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                this.CryptogramMainKsDivSeATkKey.ToSpan(span[0..128]);
                this.CryptogramNewDivSeATkKeyActuator.ToSpan(span[128..256]);
                this.CryptogramOldDivSeATkKeyActuator.ToSpan(span[256..384]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new CmdData
                {
                    CryptogramMainKsDivSeATkKey = Types.Array128.FromSpan(span[0..128]),
                    CryptogramNewDivSeATkKeyActuator = Types.Array128.FromSpan(span[128..256]),
                    CryptogramOldDivSeATkKeyActuator = Types.Array128.FromSpan(span[256..384])
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                => componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
        }

        /// <summary>OfflineKeyChange_Ecdhe_DivSeATkKeyActuator.RespData Binary data CmdCode 1906/0x0772</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData
        : IApiDoorRespData<RespData>
        {
            /// <summary>Binary protocol length: 31 bytes</summary>
            public const int BinarySize = 7 + 8 + 8 + 8;

            /// <summary><c>TC=n</c>, <c>Maxlength=7</c></summary>
            private readonly Types.Array7 cfos;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 cfot;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 cfou;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 cfov;

            /// <summary>samUid: BYTE[7]</summary>
            /// <remarks><c>DIAG-NAME="samUid" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array7 SamUid
            {
                get => this.cfos;
                init => this.cfos = value;
            }

            /// <summary>Acknowlegment main_MainKsSE: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentMainMainKsSe" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentMainMainKsSe
            {
                get => this.cfot;
                init => this.cfot = value;
            }

            /// <summary>Acknowlegment actuator_NewKey: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentActuatorNewKey" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentActuatorNewKey
            {
                get => this.cfou;
                init => this.cfou = value;
            }

            /// <summary>Acknowlegment actuator_OldKey: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentActuatorOldKey" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentActuatorOldKey
            {
                get => this.cfov;
                init => this.cfov = value;
            }

            public ushort GetCmdCode() => CmdCode;
            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                this.SamUid.ToSpan(span[0..7]);
                this.AcknowlegmentMainMainKsSe.ToSpan(span[7..15]);
                this.AcknowlegmentActuatorNewKey.ToSpan(span[15..23]);
                this.AcknowlegmentActuatorOldKey.ToSpan(span[23..31]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[0..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new RespData
                {
                    SamUid = Types.Array7.FromSpan(span[0..7]),
                    AcknowlegmentMainMainKsSe = Types.Array8.FromSpan(span[7..15]),
                    AcknowlegmentActuatorNewKey = Types.Array8.FromSpan(span[15..23]),
                    AcknowlegmentActuatorOldKey = Types.Array8.FromSpan(span[23..31])
                };
            }
        }
    }
}

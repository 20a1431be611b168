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

        /// <summary>Get the Key versions for key MainKs (16)</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData
        : IApiDoorCmdData<CmdData>
        {
            /// <summary>Binary protocol length: 1 byte</summary>
            public const int BinarySize = 1;

            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Constant</c>, <c>Requires Order B Access</c></summary>
            private readonly KeyMainKs key;

            /// <summary>MainKs Key: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cfKz" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required KeyMainKs Key
            {
                get => this.key;
                init => this.key = value;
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

        /// <summary>Key versions response for key MainKs (16)</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData
        : IApiDoorRespData<RespData>
        {
            /// <summary>Binary protocol length: 3 bytes</summary>
            public const int BinarySize = 3;

            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Constant</c></summary>
            private readonly byte keyVersionA;
            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Constant</c></summary>
            private readonly byte keyVersionB;
            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Constant</c></summary>
            private readonly byte keyVersionC;

            /// <summary>version reference for mainKs.key-A: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cflB" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required byte KeyVersionA
            {
                get => this.keyVersionA;
                init => this.keyVersionA = value;
            }

            /// <summary>version reference for mainKs.key-B: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cflC" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required byte KeyVersionB
            {
                get => this.keyVersionB;
                init => this.keyVersionB = value;
            }

            /// <summary>version reference for mainKs.key-C: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cflD" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required byte KeyVersionC
            {
                get => this.keyVersionC;
                init => this.keyVersionC = value;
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

        /// <summary>Calculate the maximum Key version for key MainKs (17)</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData
        : IApiDoorCmdData<CmdData>
        {
            /// <summary>Binary protocol length: 1 byte</summary>
            public const int BinarySize = 1;

            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Constant</c>, <c>Requires Order B Access</c></summary>
            private readonly KeyMainKs key;

            /// <summary>MainKs Key: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cflF" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required KeyMainKs Key
            {
                get => this.key;
                init => this.key = value;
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

        /// <summary>Maximum Key version response for key MainKs (17)</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData
        : IApiDoorRespData<RespData>
        {
            /// <summary>Binary protocol length: 1 byte</summary>
            public const int BinarySize = 1;

            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Constant</c></summary>
            private readonly byte keyVersionMax;

            /// <summary>version reference for mainKs.key-max: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cflH" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required byte KeyVersionMax
            {
                get => this.keyVersionMax;
                init => this.keyVersionMax = value;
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
            private readonly KeyMainKs key;
            /// <summary><c>TC=n</c>, <c>Maxlength=90</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array90 cryptogram;

            /// <summary>MainKs New SAM Key: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cflJ" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required KeyMainKs Key
            {
                get => this.key;
                init => this.key = value;
            }

            /// <summary>Cryptogram: BYTE[90]</summary>
            /// <remarks><c>DIAG-NAME="Cryptogram" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array90 Cryptogram
            {
                get => this.cryptogram;
                init => this.cryptogram = value;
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
            private readonly Types.Array7 samUid;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 acknowlegment;

            /// <summary>samUid: BYTE[7]</summary>
            /// <remarks><c>DIAG-NAME="samUid" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array7 SamUid
            {
                get => this.samUid;
                init => this.samUid = value;
            }

            /// <summary>Acknowlegment: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="Acknowlegment" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 Acknowlegment
            {
                get => this.acknowlegment;
                init => this.acknowlegment = value;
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

        /// <summary>Get the Key versions for key McuKs (32)</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData
        : IApiDoorCmdData<CmdData>
        {
            /// <summary>Binary protocol length: 1 byte</summary>
            public const int BinarySize = 1;

            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Constant</c>, <c>Requires Order B Access</c></summary>
            private readonly KeyMcuKs key;

            /// <summary>McuKs Key: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cflP" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required KeyMcuKs Key
            {
                get => this.key;
                init => this.key = value;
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

        /// <summary>Key versions response for key McuKs (32)</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData
        : IApiDoorRespData<RespData>
        {
            /// <summary>Binary protocol length: 3 bytes</summary>
            public const int BinarySize = 3;

            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Constant</c></summary>
            private readonly byte keyVersionA;
            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Constant</c></summary>
            private readonly byte keyVersionB;
            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Constant</c></summary>
            private readonly byte keyVersionC;

            /// <summary>version reference for mcuKs.key-A: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cflR" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required byte KeyVersionA
            {
                get => this.keyVersionA;
                init => this.keyVersionA = value;
            }

            /// <summary>version reference for mcuKs.key-B: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cflS" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required byte KeyVersionB
            {
                get => this.keyVersionB;
                init => this.keyVersionB = value;
            }

            /// <summary>version reference for mcuKs.key-C: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cflT" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required byte KeyVersionC
            {
                get => this.keyVersionC;
                init => this.keyVersionC = value;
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

        /// <summary>Calculate the maximum Key version for key McuKs (33)</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData
        : IApiDoorCmdData<CmdData>
        {
            /// <summary>Binary protocol length: 1 byte</summary>
            public const int BinarySize = 1;

            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Constant</c>, <c>Requires Order B Access</c></summary>
            private readonly KeyMcuKs key;

            /// <summary>McuKs Key: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cflV" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required KeyMcuKs Key
            {
                get => this.key;
                init => this.key = value;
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

        /// <summary>Maximum Key version response for key McuKs (33)</summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData
        : IApiDoorRespData<RespData>
        {
            /// <summary>Binary protocol length: 1 byte</summary>
            public const int BinarySize = 1;

            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Constant</c></summary>
            private readonly byte keyVersionMax;

            /// <summary>version reference for mcuKs.key-max: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cflX" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required byte KeyVersionMax
            {
                get => this.keyVersionMax;
                init => this.keyVersionMax = value;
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
            private readonly KeyMcuKs key;
            /// <summary><c>TC=n</c>, <c>Maxlength=90</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array90 cryptogram;

            /// <summary>McuKs New SAM Key: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cflZ" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required KeyMcuKs Key
            {
                get => this.key;
                init => this.key = value;
            }

            /// <summary>Cryptogram: BYTE[90]</summary>
            /// <remarks><c>DIAG-NAME="Cryptogram" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array90 Cryptogram
            {
                get => this.cryptogram;
                init => this.cryptogram = value;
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
            private readonly Types.Array8 acknowlegment;

            /// <summary>Acknowlegment: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="Acknowlegment" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 Acknowlegment
            {
                get => this.acknowlegment;
                init => this.acknowlegment = value;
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
            private readonly Types.Array90 cryptogramMainKs;
            /// <summary><c>TC=n</c>, <c>Maxlength=90</c>, <c>Constant</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array90 cryptogramMainKsOcHelper;
            /// <summary><c>TC=n</c>, <c>Maxlength=90</c>, <c>Constant</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array90 cryptogramMcuKs;

            /// <summary>Cryptogram main_ks: BYTE[90]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramMainKs" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array90 CryptogramMainKs
            {
                get => this.cryptogramMainKs;
                init => this.cryptogramMainKs = value;
            }

            /// <summary>Cryptogram main_ks_OCHelper: BYTE[90]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramMainKsOcHelper" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array90 CryptogramMainKsOcHelper
            {
                get => this.cryptogramMainKsOcHelper;
                init => this.cryptogramMainKsOcHelper = value;
            }

            /// <summary>Cryptogram mcu_ks: BYTE[90]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramMcuKs" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array90 CryptogramMcuKs
            {
                get => this.cryptogramMcuKs;
                init => this.cryptogramMcuKs = value;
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
            private readonly Types.Array7 samUid;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 acknowlegmentMainKs;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 acknowlegmentMainKsOcHelper;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 acknowlegmentMcuKs;

            /// <summary>samUid: BYTE[7]</summary>
            /// <remarks><c>DIAG-NAME="samUid" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array7 SamUid
            {
                get => this.samUid;
                init => this.samUid = value;
            }

            /// <summary>Acknowlegment main_ks: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentMainKs" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentMainKs
            {
                get => this.acknowlegmentMainKs;
                init => this.acknowlegmentMainKs = value;
            }

            /// <summary>Acknowlegment main_ks_OCHelper: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentMainKsOcHelper" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentMainKsOcHelper
            {
                get => this.acknowlegmentMainKsOcHelper;
                init => this.acknowlegmentMainKsOcHelper = value;
            }

            /// <summary>Acknowlegment mcu_ks: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentMcuKs" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentMcuKs
            {
                get => this.acknowlegmentMcuKs;
                init => this.acknowlegmentMcuKs = value;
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
            private readonly byte securityArea;
            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Requires Order B Access</c></summary>
            private readonly byte subSecurityArea;
            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Requires Order B Access</c></summary>
            private readonly byte useMcuKeyStoreForTrATkXAKey;
            /// <summary><c>TC=n</c>, <c>Maxlength=90</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array90 cryptogramMainKsTR_A_TK_x_a_Key;
            /// <summary><c>TC=n</c>, <c>Maxlength=90</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array90 cryptogramMcuKsTR_A_TK_x_a_Key;

            /// <summary>Security area (0x01)
            /// 0x00: clear 
            /// 0x01: SAM Project
            /// 0x02: SAM FTL
            /// 0x03: SAM OTR: UINT8</summary>
            /// <remarks><c>DIAG-NAME="securityArea" ADT-NAME="array-0-7-Values" ADT-VERSION="0"</c></remarks>
            public required byte SecurityArea
            {
                get => this.securityArea;
                init => this.securityArea = value;
            }

            /// <summary>Subsecurity area: UINT8</summary>
            /// <remarks><c>DIAG-NAME="subsecurityArea" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required byte SubSecurityArea
            {
                get => this.subSecurityArea;
                init => this.subSecurityArea = value;
            }

            /// <summary>Use MCU Keystore for TR-+TK-/XA-Keys: UINT8</summary>
            /// <remarks><c>DIAG-NAME="useMcuKeyStoreForTrATkXAKey" ADT-NAME="array-0-1-Values" ADT-VERSION="0"</c></remarks>
            public required byte UseMcuKeyStoreForTrATkXAKey
            {
                get => this.useMcuKeyStoreForTrATkXAKey;
                init => this.useMcuKeyStoreForTrATkXAKey = value;
            }

            /// <summary>Cryptogram main_ks: BYTE[90]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramMainKsTR_A_TK_x_a_Key" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array90 CryptogramMainKsTR_A_TK_x_a_Key
            {
                get => this.cryptogramMainKsTR_A_TK_x_a_Key;
                init => this.cryptogramMainKsTR_A_TK_x_a_Key = value;
            }

            /// <summary>Cryptogram mcu_ks: BYTE[90]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramMcuKsTR_A_TK_x_a_Key" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array90 CryptogramMcuKsTR_A_TK_x_a_Key
            {
                get => this.cryptogramMcuKsTR_A_TK_x_a_Key;
                init => this.cryptogramMcuKsTR_A_TK_x_a_Key = value;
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
            private readonly Types.Array7 samUid;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 acknowlegmentMainKsTR_A_TK_x_a_Key;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 acknowlegmentMcuKsTR_A_TK_x_a_Key;

            /// <summary>samUid: BYTE[7]</summary>
            /// <remarks><c>DIAG-NAME="samUid" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array7 SamUid
            {
                get => this.samUid;
                init => this.samUid = value;
            }

            /// <summary>Acknowlegment main_ks: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentMainKsTR_A_TK_x_a_Key" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentMainKsTR_A_TK_x_a_Key
            {
                get => this.acknowlegmentMainKsTR_A_TK_x_a_Key;
                init => this.acknowlegmentMainKsTR_A_TK_x_a_Key = value;
            }

            /// <summary>Acknowlegment mcu_ks: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentMcuKsTR_A_TK_x_a_Key" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentMcuKsTR_A_TK_x_a_Key
            {
                get => this.acknowlegmentMcuKsTR_A_TK_x_a_Key;
                init => this.acknowlegmentMcuKsTR_A_TK_x_a_Key = value;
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
            private readonly Types.Array90 cryptogramMainKsDivSeATkKey;
            /// <summary><c>TC=n</c>, <c>Maxlength=90</c>, <c>Constant</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array90 cryptogramNewDivSeATkKeyActuator;
            /// <summary><c>TC=n</c>, <c>Maxlength=90</c>, <c>Constant</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array90 cryptogramOldDivSeATkKeyActuator;

            /// <summary>Cryptogram MainMainKsDivSeATkKey: BYTE[90]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramMainKsDivSeATkKey" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array90 CryptogramMainKsDivSeATkKey
            {
                get => this.cryptogramMainKsDivSeATkKey;
                init => this.cryptogramMainKsDivSeATkKey = value;
            }

            /// <summary>Cryptogram new DivSeATkKeyActuator: BYTE[90]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramNewDivSeATkKeyActuator" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array90 CryptogramNewDivSeATkKeyActuator
            {
                get => this.cryptogramNewDivSeATkKeyActuator;
                init => this.cryptogramNewDivSeATkKeyActuator = value;
            }

            /// <summary>Cryptogram old DivSeATkKeyActuator: BYTE[90]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramOldDivSeATkKeyActuator" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array90 CryptogramOldDivSeATkKeyActuator
            {
                get => this.cryptogramOldDivSeATkKeyActuator;
                init => this.cryptogramOldDivSeATkKeyActuator = value;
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
            private readonly Types.Array7 samUid;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 acknowlegmentMainMainKsSe;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 acknowlegmentActuatorNewKey;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 acknowlegmentActuatorOldKey;

            /// <summary>samUid: BYTE[7]</summary>
            /// <remarks><c>DIAG-NAME="samUid" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array7 SamUid
            {
                get => this.samUid;
                init => this.samUid = value;
            }

            /// <summary>Acknowlegment main_MainKsSE: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentMainMainKsSe" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentMainMainKsSe
            {
                get => this.acknowlegmentMainMainKsSe;
                init => this.acknowlegmentMainMainKsSe = value;
            }

            /// <summary>Acknowlegment actuator_NewKey: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentActuatorNewKey" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentActuatorNewKey
            {
                get => this.acknowlegmentActuatorNewKey;
                init => this.acknowlegmentActuatorNewKey = value;
            }

            /// <summary>Acknowlegment actuator_OldKey: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentActuatorOldKey" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentActuatorOldKey
            {
                get => this.acknowlegmentActuatorOldKey;
                init => this.acknowlegmentActuatorOldKey = value;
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
            private readonly Types.Array69 serverPublicKeyParams;

            /// <summary>ServerPublicKeyParams: BYTE[69]</summary>
            /// <remarks><c>DIAG-NAME="ServerPublicKeyParams" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array69 ServerPublicKeyParams
            {
                get => this.serverPublicKeyParams;
                init => this.serverPublicKeyParams = value;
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
            private readonly Types.Array66 clientPublicKeyParams;

            /// <summary>ClientPublicKeyParams: BYTE[66] Structure composed of:
            /// client random host number UINT8[32];
            /// ECC Point San (hex) UINT8[32];
            /// padding byte UINT8[2]</summary>
            /// <remarks><c>DIAG-NAME="ClientPublicKeyParams" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array66 ClientPublicKeyParams
            {
                get => this.clientPublicKeyParams;
                init => this.clientPublicKeyParams = value;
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
            private readonly KeyMainKs key;
            /// <summary><c>TC=n</c>, <c>Maxlength=128</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array128 cryptogram;

            /// <summary>MainKsKey: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cfKz" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required KeyMainKs Key
            {
                get => this.key;
                init => this.key = value;
            }

            /// <summary>Cryptogram: BYTE[128]</summary>
            /// <remarks><c>DIAG-NAME="Cryptogram" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array128 Cryptogram
            {
                get => this.cryptogram;
                init => this.cryptogram = value;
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
            private readonly Types.Array7 samUid;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 acknowlegment;

            /// <summary>samUid: BYTE[7]</summary>
            /// <remarks><c>DIAG-NAME="samUid" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array7 SamUid
            {
                get => this.samUid;
                init => this.samUid = value;
            }

            /// <summary>Acknowlegment: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="Acknowlegment" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 Acknowlegment
            {
                get => this.acknowlegment;
                init => this.acknowlegment = value;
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
            private readonly KeyMcuKs key;
            /// <summary><c>TC=n</c>, <c>Maxlength=128</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array128 cryptogram;

            /// <summary>McuKsKey: UINT8</summary>
            /// <remarks><c>DIAG-NAME="cfKz" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required KeyMcuKs Key
            {
                get => this.key;
                init => this.key = value;
            }

            /// <summary>Cryptogram: BYTE[128]</summary>
            /// <remarks><c>DIAG-NAME="Cryptogram" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array128 Cryptogram
            {
                get => this.cryptogram;
                init => this.cryptogram = value;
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
            private readonly Types.Array8 acknowlegment;

            /// <summary>Acknowlegment: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="Acknowlegment" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 Acknowlegment
            {
                get => this.acknowlegment;
                init => this.acknowlegment = value;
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
            private readonly Types.Array128 cryptogramMcuKs;
            /// <summary><c>TC=n</c>, <c>Maxlength=128</c>, <c>Constant</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array128 cryptogramMainKs;
            /// <summary><c>TC=n</c>, <c>Maxlength=128</c>, <c>Constant</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array128 cryptogramMainKsOcHelper;

            /// <summary>Cryptogram mcu_ks: BYTE[128]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramMcuKs" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array128 CryptogramMcuKs
            {
                get => this.cryptogramMcuKs;
                init => this.cryptogramMcuKs = value;
            }

            /// <summary>Cryptogram main_ks: BYTE[128]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramMainKs" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array128 CryptogramMainKs
            {
                get => this.cryptogramMainKs;
                init => this.cryptogramMainKs = value;
            }

            /// <summary>Cryptogram main_ks_OCHelper: BYTE[128]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramMainKsOcHelper" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array128 CryptogramMainKsOcHelper
            {
                get => this.cryptogramMainKsOcHelper;
                init => this.cryptogramMainKsOcHelper = value;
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
            private readonly Types.Array7 samUid;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 acknowlegmentMainKs;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 acknowlegmentMainKsOcHelper;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 acknowlegmentMcuKs;

            /// <summary>samUid: BYTE[7]</summary>
            /// <remarks><c>DIAG-NAME="samUid" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array7 SamUid
            {
                get => this.samUid;
                init => this.samUid = value;
            }

            /// <summary>Acknowlegment main_ks: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentMainKs" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentMainKs
            {
                get => this.acknowlegmentMainKs;
                init => this.acknowlegmentMainKs = value;
            }

            /// <summary>Acknowlegment main_ks_OCHelper: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentMainKsOcHelper" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentMainKsOcHelper
            {
                get => this.acknowlegmentMainKsOcHelper;
                init => this.acknowlegmentMainKsOcHelper = value;
            }

            /// <summary>Acknowlegment mcu_ks: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentMcuKs" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentMcuKs
            {
                get => this.acknowlegmentMcuKs;
                init => this.acknowlegmentMcuKs = value;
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
            private readonly byte securityArea;
            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Requires Order A Access</c></summary>
            private readonly byte subSecurityArea;
            /// <summary><c>TC=n</c>, <c>Maxlength=1</c>, <c>Requires Order A Access</c></summary>
            private readonly byte useMcuKeyStoreForTrATkXA;
            /// <summary><c>TC=n</c>, <c>Maxlength=128</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array128 cryptogramMainKs;
            /// <summary><c>TC=n</c>, <c>Maxlength=128</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array128 cryptogramMcuKs;

            /// <summary>Security area (0x01)
            /// 0x00: clear 
            /// 0x01: SAM Project
            /// 0x02: SAM FTL
            /// 0x03: SAM OTR: UINT8</summary>
            /// <remarks><c>DIAG-NAME="securityArea" ADT-NAME="array-0-7-Values" ADT-VERSION="0"</c></remarks>
            public required byte SecurityArea
            {
                get => this.securityArea;
                init => this.securityArea = value;
            }

            /// <summary>Subsecurity area: UINT8</summary>
            /// <remarks><c>DIAG-NAME="subsecurityArea" ADT-NAME="BSP" ADT-VERSION="0"</c></remarks>
            public required byte SubSecurityArea
            {
                get => this.subSecurityArea;
                init => this.subSecurityArea = value;
            }

            /// <summary>Use MCU Keystore for TR-+TK-/XA-Keys: UINT8</summary>
            /// <remarks><c>DIAG-NAME="useMcuKeyStoreForTrATkXAKey" ADT-NAME="array-0-1-Values" ADT-VERSION="0"</c></remarks>
            public required byte UseMcuKeyStoreForTrATkXA
            {
                get => this.useMcuKeyStoreForTrATkXA;
                init => this.useMcuKeyStoreForTrATkXA = value;
            }

            /// <summary>Cryptogram main_ks: BYTE[128]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramMainKsTR_A_TK_x_a_Key" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array128 CryptogramMainKs
            {
                get => this.cryptogramMainKs;
                init => this.cryptogramMainKs = value;
            }

            /// <summary>Cryptogram mcu_ks: BYTE[128]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramMcuKsTR_A_TK_x_a_Key" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array128 CryptogramMcuKs
            {
                get => this.cryptogramMcuKs;
                init => this.cryptogramMcuKs = value;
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
            private readonly Types.Array7 samUid;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 acknowlegmentMainKs;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 acknowlegmentMcuKs;

            /// <summary>samUid: BYTE[7]</summary>
            /// <remarks><c>DIAG-NAME="samUid" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array7 SamUid
            {
                get => this.samUid;
                init => this.samUid = value;
            }

            /// <summary>Acknowlegment main_ks: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentMainKs" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentMainKs
            {
                get => this.acknowlegmentMainKs;
                init => this.acknowlegmentMainKs = value;
            }

            /// <summary>Acknowlegment mcu_ks: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentMcuKs" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentMcuKs
            {
                get => this.acknowlegmentMcuKs;
                init => this.acknowlegmentMcuKs = value;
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
            private readonly Types.Array128 cryptogramMainKsDivSeATkKey;
            /// <summary><c>TC=n</c>, <c>Maxlength=128</c>, <c>Constant</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array128 cryptogramNewDivSeATkKeyActuator;
            /// <summary><c>TC=n</c>, <c>Maxlength=128</c>, <c>Constant</c>, <c>Requires Order A Access</c></summary>
            private readonly Types.Array128 cryptogramOldDivSeATkKeyActuator;

            /// <summary>Cryptogram MainMainKsDivSeATkKey: BYTE[128]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramMainKsDivSeATkKey" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array128 CryptogramMainKsDivSeATkKey
            {
                get => this.cryptogramMainKsDivSeATkKey;
                init => this.cryptogramMainKsDivSeATkKey = value;
            }

            /// <summary>Cryptogram new DivSeATkKeyActuator: BYTE[128]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramNewDivSeATkKeyActuator" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array128 CryptogramNewDivSeATkKeyActuator
            {
                get => this.cryptogramNewDivSeATkKeyActuator;
                init => this.cryptogramNewDivSeATkKeyActuator = value;
            }

            /// <summary>Cryptogram old DivSeATkKeyActuator: BYTE[128]</summary>
            /// <remarks><c>DIAG-NAME="CryptogramOldDivSeATkKeyActuator" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array128 CryptogramOldDivSeATkKeyActuator
            {
                get => this.cryptogramOldDivSeATkKeyActuator;
                init => this.cryptogramOldDivSeATkKeyActuator = value;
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
            private readonly Types.Array7 samUid;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 acknowlegmentMainMainKsSe;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 acknowlegmentActuatorNewKey;
            /// <summary><c>TC=n</c>, <c>Maxlength=8</c></summary>
            private readonly Types.Array8 acknowlegmentActuatorOldKey;

            /// <summary>samUid: BYTE[7]</summary>
            /// <remarks><c>DIAG-NAME="samUid" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array7 SamUid
            {
                get => this.samUid;
                init => this.samUid = value;
            }

            /// <summary>Acknowlegment main_MainKsSE: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentMainMainKsSe" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentMainMainKsSe
            {
                get => this.acknowlegmentMainMainKsSe;
                init => this.acknowlegmentMainMainKsSe = value;
            }

            /// <summary>Acknowlegment actuator_NewKey: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentActuatorNewKey" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentActuatorNewKey
            {
                get => this.acknowlegmentActuatorNewKey;
                init => this.acknowlegmentActuatorNewKey = value;
            }

            /// <summary>Acknowlegment actuator_OldKey: BYTE[8]</summary>
            /// <remarks><c>DIAG-NAME="AcknowlegmentActuatorOldKey" ADT-NAME="BSP" ADT-VERSION="256"</c></remarks>
            public required Types.Array8 AcknowlegmentActuatorOldKey
            {
                get => this.acknowlegmentActuatorOldKey;
                init => this.acknowlegmentActuatorOldKey = value;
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

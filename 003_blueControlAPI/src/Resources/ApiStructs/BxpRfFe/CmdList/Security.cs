namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.CmdList
{
    using blueControlAPI.Helper;
    using blueControlAPI.Resources.ApiStructs.BxpRfFe.Access;
    using blueControlAPI.Resources.ApiStructs.BxpRfFe.Types;
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Collections.Immutable;

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class Security
    {
        public const byte Id = 10;

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class GetKeyVersions_MainKs
        {
            public const byte Id = 1;

            public const ushort CmdCode = 2561;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level10, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.Level0, AccessLevel.Level20];

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal enum Key : byte
            {
                DivBxpfeAMasterKey = 0,
                DivBxpfeAOcKey = 1,
                DivBxpfeAMcuSamKey = 2,
                TrAServiceKey = 3,
                DivBxpfeAVsKey = 4,
                TkABxpKey = 5,
                DivBxpfeALinuxKey = 6,
                DivBxpfeAServiceKey = 7,
            }

            /// <summary>
            /// Command that returns the current <see cref="OfflineKeyChange_MainKs_DivBxpfeAMasterKey" />,
            /// <see cref="OfflineKeyChange_MainKs_DivBxpfeAOcKey" />, <see cref="OfflineKeyChange_DivBxpfeAMcuSamKey" />,
            /// <see cref="OfflineKeyChange_MainKs_TrAServiceKey" />, <see cref="OfflineKeyChange_MainKs_DivBxpfeAVsKey" />,
            /// <see cref="OfflineKeyChange_MainKs_TkABxpfeKey" />, <see cref="OfflineKeyChange_MainKs_DivBxpfeALinuxKey" /> or
            /// <see cref="OfflineKeyChange_MainKs_DivBxpfeAServiceKey" /> update counter of the device.
            /// 
            /// </summary>
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 1;

                /// <summary>
                /// Shows which command will be updated on the device.
                /// </summary>
                public required Key Key { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    ((byte)Key).WriteLittleEndian(span[0..1]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..1]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        Key = (Key)StructHelper.ReadAsLittleEndian<byte>(span[0..1], true),
                    };
                }

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                {
                    return componentState switch
                    {
                        ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                        ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                        ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                    };
                }

                /// <inheritdoc />
                IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
                {
                    return GetAccessLevelsFor(componentState);
                }
            }

            /// <summary>
            /// Response from the <see cref="CmdData"/> command.
            /// </summary>
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiBxpRfFeRespData<RespData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 3;

                /// <summary>
                /// Key version value of the <see cref="OfflineKeyChange_MainKs_DivBxpfeAMasterKey" />.
                /// </summary>
                public required byte KeyVersionA { get; init; }

                /// <summary>
                /// Key version value of the <see cref="OfflineKeyChange_MainKs_DivBxpfeAOcKey" /> following
                /// <see cref="OfflineKeyChange_MainKs_DivBxpfeAMasterKey" />.
                /// </summary>
                public required byte KeyVersionB { get; init; }

                /// <summary>
                /// Key version value of the <see cref="OfflineKeyChange_MainKs_TrAServiceKey" /> following
                /// <see cref="OfflineKeyChange_MainKs_DivBxpfeAOcKey" />. 
                /// </summary>
                public required byte KeyVersionC { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    KeyVersionA.WriteLittleEndian(span[0..1]);
                    KeyVersionB.WriteLittleEndian(span[1..2]);
                    KeyVersionC.WriteLittleEndian(span[2..3]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..3]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        KeyVersionA = StructHelper.ReadAsLittleEndian<byte>(span[0..1], true),
                        KeyVersionB = StructHelper.ReadAsLittleEndian<byte>(span[1..2], true),
                        KeyVersionC = StructHelper.ReadAsLittleEndian<byte>(span[2..3], true),
                    };
                }
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class GetKeyVersionMax_MainKs
        {
            public const byte Id = 2;

            public const ushort CmdCode = 2562;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level10, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.Level0, AccessLevel.Level20];

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal enum Key : byte
            {
                DivBxpfeAMasterKey = 0,
                DivBxpfeAOcKey = 1,
                DivBxpfeAMcuSamKey = 2,
                TrAServiceKey = 3,
                DivBxpfeAVsKey = 4,
                TkABxpKey = 5,
                DivBxpfeALinuxKey = 6,
                DivBxpfeAServiceKey = 7,
            }

            /// <summary>
            /// Command that returns the current <see cref="OfflineKeyChange_MainKs_DivBxpfeAMasterKey" />,
            /// <see cref="OfflineKeyChange_MainKs_DivBxpfeAOcKey" />, <see cref="OfflineKeyChange_DivBxpfeAMcuSamKey" />,
            /// <see cref="OfflineKeyChange_MainKs_TrAServiceKey" />, <see cref="OfflineKeyChange_MainKs_DivBxpfeAVsKey" />,
            /// <see cref="OfflineKeyChange_MainKs_TkABxpfeKey" />, <see cref="OfflineKeyChange_MainKs_DivBxpfeALinuxKey" /> or
            /// <see cref="OfflineKeyChange_MainKs_DivBxpfeAServiceKey" /> update counter of the device.
            /// 
            /// </summary>
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 1;

                /// <summary>
                /// Shows which command will be updated on the device.
                /// </summary>
                public required Key Key { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    ((byte)Key).WriteLittleEndian(span[0..1]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..1]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        Key = (Key)StructHelper.ReadAsLittleEndian<byte>(span[0..1], true),
                    };
                }

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                {
                    return componentState switch
                    {
                        ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                        ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                        ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                    };
                }

                /// <inheritdoc />
                IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
                {
                    return GetAccessLevelsFor(componentState);
                }
            }

            /// <summary>
            /// Response from the <see cref="CmdData"/> command.
            /// </summary>
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiBxpRfFeRespData<RespData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 1;

                /// <summary>
                /// Key version value of the <see cref="OfflineKeyChange_MainKs_DivBxpfeAMasterKey" />.
                /// </summary>
                public required byte KeyVersionMax { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    KeyVersionMax.WriteLittleEndian(span[0..1]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..1]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        KeyVersionMax = StructHelper.ReadAsLittleEndian<byte>(span[0..1], true),
                    };
                }
            }
        }

        /// <summary>
        /// Offline Key Change for OfflineCrypto_DESFire_MainKs + OfflineCrypto_DivBxpfeAMasterKey + OfflineCrypto_DivBxpfeAOcKey +
        /// OfflineCrypto_TrAServiceKey + OfflineCrypto_DivBxpfeAVsKey + OfflineCrypto_TkABxpfeKey + OfflineCrypto_DivBxpfeALinuxKey +
        /// OfflineCrypto_DivBxpfeAServiceKey.
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class OfflineKeyChange_MainKs_DivBxpfeAMasterKey
        {
            public const byte Id = 3;

            public const ushort CmdCode = 2563;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level10, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.Level0, AccessLevel.Level20];

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 90;

                /// <summary>
                /// Cryptogram that contains the new <see cref="OfflineKeyChange_MainKs_DivBxpfeAMasterKey"/> and is transferred to the Main Ks.
                /// </summary>
                public required Array90 OfflineChangeCryptogram { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    OfflineChangeCryptogram.ToSpan(span[0..90]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..90]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        OfflineChangeCryptogram = Array90.FromSpan(span[0..90]),
                    };
                }

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                {
                    return componentState switch
                    {
                        ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                        ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                        ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                    };
                }

                /// <inheritdoc />
                IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
                {
                    return GetAccessLevelsFor(componentState);
                }
            }

            /// <summary>
            /// Response from the <see cref="CmdData"/> command.
            /// </summary>
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiBxpRfFeRespData<RespData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 15;

                /// <summary>
                /// Binary identifier of the Offline Change Session Ks.
                /// </summary>
                public required Array7 SamUid { get; init; }

                /// <summary>
                /// Acknowlegment cryptogram upon execution of the “Offline Key Change”.
                /// </summary>
                public required Array8 OfflineChangeAcknowlegment { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    SamUid.ToSpan(span[0..7]);
                    OfflineChangeAcknowlegment.ToSpan(span[7..15]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..15]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        SamUid = Array7.FromSpan(span[0..7]),
                        OfflineChangeAcknowlegment = Array8.FromSpan(span[7..15]),
                    };
                }
            }
        }

        /// <summary>
        /// Offline Key Change for OfflineCrypto_DESFire_MainKs + OfflineCrypto_DivBxpfeAMasterKey + OfflineCrypto_DivBxpfeAOcKey +
        /// OfflineCrypto_TrAServiceKey + OfflineCrypto_DivBxpfeAVsKey + OfflineCrypto_TkABxpfeKey + OfflineCrypto_DivBxpfeALinuxKey +
        /// OfflineCrypto_DivBxpfeAServiceKey.
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class OfflineKeyChange_MainKs_DivBxpfeAOcKey
        {
            public const byte Id = 4;

            public const ushort CmdCode = 2564;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level10, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.Level0, AccessLevel.Level20];

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 90;

                /// <summary>
                /// Cryptogram that contains the new <see cref="OfflineKeyChange_MainKs_DivBxpfeAOcKey"/> and is transferred to the Main Ks.
                /// </summary>
                public required Array90 OfflineChangeCryptogram { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    OfflineChangeCryptogram.ToSpan(span[0..90]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..90]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        OfflineChangeCryptogram = Array90.FromSpan(span[0..90]),
                    };
                }

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                {
                    return componentState switch
                    {
                        ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                        ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                        ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                    };
                }

                /// <inheritdoc />
                IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
                {
                    return GetAccessLevelsFor(componentState);
                }
            }

            /// <summary>
            /// Response from the <see cref="CmdData"/> command.
            /// </summary>
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiBxpRfFeRespData<RespData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 15;

                /// <summary>
                /// Binary identifier of the Offline Change Session Ks.
                /// </summary>
                public required Array7 SamUid { get; init; }

                /// <summary>
                /// Acknowlegment cryptogram upon execution of the “Offline Key Change”.
                /// </summary>
                public required Array8 OfflineChangeAcknowlegment { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    SamUid.ToSpan(span[0..7]);
                    OfflineChangeAcknowlegment.ToSpan(span[7..15]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..15]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        SamUid = Array7.FromSpan(span[0..7]),
                        OfflineChangeAcknowlegment = Array8.FromSpan(span[7..15]),
                    };
                }
            }
        }

        /// <summary>
        /// Offline Key Change for OfflineCrypto_DESFire_MainKs + OfflineCrypto_DivBxpfeAMasterKey + OfflineCrypto_DivBxpfeAOcKey +
        /// OfflineCrypto_TrAServiceKey + OfflineCrypto_DivBxpfeAVsKey + OfflineCrypto_TkABxpfeKey + OfflineCrypto_DivBxpfeALinuxKey +
        /// OfflineCrypto_DivBxpfeAServiceKey.
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class OfflineKeyChange_MainKs_TrAServiceKey
        {
            public const byte Id = 5;

            public const ushort CmdCode = 2565;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level10, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.Level0, AccessLevel.Level20];

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 90;

                /// <summary>
                /// Cryptogram that contains the new <see cref="OfflineKeyChange_MainKs_TrAServiceKey"/> and is transferred to the Main Ks.
                /// </summary>
                public required Array90 OfflineChangeCryptogram { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    OfflineChangeCryptogram.ToSpan(span[0..90]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..90]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        OfflineChangeCryptogram = Array90.FromSpan(span[0..90]),
                    };
                }

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                {
                    return componentState switch
                    {
                        ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                        ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                        ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                    };
                }

                /// <inheritdoc />
                IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
                {
                    return GetAccessLevelsFor(componentState);
                }
            }

            /// <summary>
            /// Response from the <see cref="CmdData"/> command.
            /// </summary>
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiBxpRfFeRespData<RespData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 15;

                /// <summary>
                /// Binary identifier of the Offline Change Session Ks.
                /// </summary>
                public required Array7 SamUid { get; init; }

                /// <summary>
                /// Acknowlegment cryptogram upon execution of the “Offline Key Change”.
                /// </summary>
                public required Array8 OfflineChangeAcknowlegment { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    SamUid.ToSpan(span[0..7]);
                    OfflineChangeAcknowlegment.ToSpan(span[7..15]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..15]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        SamUid = Array7.FromSpan(span[0..7]),
                        OfflineChangeAcknowlegment = Array8.FromSpan(span[7..15]),
                    };
                }
            }
        }

        /// <summary>
        /// Offline Key Change for OfflineCrypto_DESFire_MainKs + OfflineCrypto_DivBxpfeAMasterKey + OfflineCrypto_DivBxpfeAOcKey +
        /// OfflineCrypto_TrAServiceKey + OfflineCrypto_DivBxpfeAVsKey + OfflineCrypto_TkABxpfeKey + OfflineCrypto_DivBxpfeALinuxKey +
        /// OfflineCrypto_DivBxpfeAServiceKey.
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class OfflineKeyChange_MainKs_DivBxpfeAVsKey
        {
            public const byte Id = 7;

            public const ushort CmdCode = 2567;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level10, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.Level0, AccessLevel.Level20];

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 90;

                /// <summary>
                /// Cryptogram that contains the new <see cref="OfflineKeyChange_MainKs_DivBxpfeAVsKey"/> and is transferred to the Main Ks.
                /// </summary>
                public required Array90 OfflineChangeCryptogram { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    OfflineChangeCryptogram.ToSpan(span[0..90]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..90]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        OfflineChangeCryptogram = Array90.FromSpan(span[0..90]),
                    };
                }

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                {
                    return componentState switch
                    {
                        ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                        ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                        ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                    };
                }

                /// <inheritdoc />
                IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
                {
                    return GetAccessLevelsFor(componentState);
                }
            }

            /// <summary>
            /// Response from the <see cref="CmdData"/> command.
            /// </summary>
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiBxpRfFeRespData<RespData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 15;

                /// <summary>
                /// Binary identifier of the Offline Change Session Ks.
                /// </summary>
                public required Array7 SamUid { get; init; }

                /// <summary>
                /// Acknowlegment cryptogram upon execution of the “Offline Key Change”.
                /// </summary>
                public required Array8 OfflineChangeAcknowlegment { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    SamUid.ToSpan(span[0..7]);
                    OfflineChangeAcknowlegment.ToSpan(span[7..15]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..15]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        SamUid = Array7.FromSpan(span[0..7]),
                        OfflineChangeAcknowlegment = Array8.FromSpan(span[7..15]),
                    };
                }
            }
        }

        /// <summary>
        /// Offline Key Change for OfflineCrypto_DESFire_MainKs + OfflineCrypto_DivBxpfeAMasterKey + OfflineCrypto_DivBxpfeAOcKey +
        /// OfflineCrypto_TrAServiceKey + OfflineCrypto_DivBxpfeAVsKey + OfflineCrypto_TkABxpfeKey + OfflineCrypto_DivBxpfeALinuxKey +
        /// OfflineCrypto_DivBxpfeAServiceKey.
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class OfflineKeyChange_MainKs_TkABxpfeKey
        {
            public const byte Id = 8;

            public const ushort CmdCode = 2568;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level10, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.Level0, AccessLevel.Level20];

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 90;

                /// <summary>
                /// Cryptogram that contains the new <see cref="OfflineKeyChange_MainKs_TkABxpfeKey"/> and is transferred to the Main Ks.
                /// </summary>
                public required Array90 OfflineChangeCryptogram { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    OfflineChangeCryptogram.ToSpan(span[0..90]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..90]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        OfflineChangeCryptogram = Array90.FromSpan(span[0..90]),
                    };
                }

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                {
                    return componentState switch
                    {
                        ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                        ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                        ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                    };
                }

                /// <inheritdoc />
                IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
                {
                    return GetAccessLevelsFor(componentState);
                }
            }

            /// <summary>
            /// Response from the <see cref="CmdData"/> command.
            /// </summary>
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiBxpRfFeRespData<RespData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 15;

                /// <summary>
                /// Binary identifier of the Offline Change Session Ks.
                /// </summary>
                public required Array7 SamUid { get; init; }

                /// <summary>
                /// Acknowlegment cryptogram upon execution of the “Offline Key Change”.
                /// </summary>
                public required Array8 OfflineChangeAcknowlegment { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    SamUid.ToSpan(span[0..7]);
                    OfflineChangeAcknowlegment.ToSpan(span[7..15]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..15]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        SamUid = Array7.FromSpan(span[0..7]),
                        OfflineChangeAcknowlegment = Array8.FromSpan(span[7..15]),
                    };
                }
            }
        }

        /// <summary>
        /// Offline Key Change for OfflineCrypto_DESFire_MainKs + OfflineCrypto_DivBxpfeAMasterKey + OfflineCrypto_DivBxpfeAOcKey +
        /// OfflineCrypto_TrAServiceKey + OfflineCrypto_DivBxpfeAVsKey + OfflineCrypto_TkABxpfeKey + OfflineCrypto_DivBxpfeALinuxKey +
        /// OfflineCrypto_DivBxpfeAServiceKey.
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class OfflineKeyChange_MainKs_DivBxpfeALinuxKey
        {
            public const byte Id = 9;

            public const ushort CmdCode = 2569;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level10, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.Level0, AccessLevel.Level20];

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 90;

                /// <summary>
                /// Cryptogram that contains the new <see cref="OfflineKeyChange_MainKs_DivBxpfeALinuxKey"/> and is transferred to the Main Ks.
                /// </summary>
                public required Array90 OfflineChangeCryptogram { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    OfflineChangeCryptogram.ToSpan(span[0..90]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..90]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        OfflineChangeCryptogram = Array90.FromSpan(span[0..90]),
                    };
                }

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                {
                    return componentState switch
                    {
                        ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                        ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                        ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                    };
                }

                /// <inheritdoc />
                IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
                {
                    return GetAccessLevelsFor(componentState);
                }
            }

            /// <summary>
            /// Response from the <see cref="CmdData"/> command.
            /// </summary>
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiBxpRfFeRespData<RespData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 15;

                /// <summary>
                /// Binary identifier of the Offline Change Session Ks.
                /// </summary>
                public required Array7 SamUid { get; init; }

                /// <summary>
                /// Acknowlegment cryptogram upon execution of the “Offline Key Change”.
                /// </summary>
                public required Array8 OfflineChangeAcknowlegment { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    SamUid.ToSpan(span[0..7]);
                    OfflineChangeAcknowlegment.ToSpan(span[7..15]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..15]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        SamUid = Array7.FromSpan(span[0..7]),
                        OfflineChangeAcknowlegment = Array8.FromSpan(span[7..15]),
                    };
                }
            }
        }

        /// <summary>
        /// Offline Key Change for OfflineCrypto_DESFire_MainKs + OfflineCrypto_DivBxpfeAMasterKey + OfflineCrypto_DivBxpfeAOcKey +
        /// OfflineCrypto_TrAServiceKey + OfflineCrypto_DivBxpfeAVsKey + OfflineCrypto_TkABxpfeKey + OfflineCrypto_DivBxpfeALinuxKey +
        /// OfflineCrypto_DivBxpfeAServiceKey.
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class OfflineKeyChange_MainKs_DivBxpfeAServiceKey
        {
            public const byte Id = 10;

            public const ushort CmdCode = 2570;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level10, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.Level0, AccessLevel.Level20];

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 90;

                /// <summary>
                /// Cryptogram that contains the new <see cref="OfflineKeyChange_MainKs_DivBxpfeAServiceKey"/> and is transferred to the Main Ks.
                /// </summary>
                public required Array90 OfflineChangeCryptogram { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    OfflineChangeCryptogram.ToSpan(span[0..90]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..90]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        OfflineChangeCryptogram = Array90.FromSpan(span[0..90]),
                    };
                }

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                {
                    return componentState switch
                    {
                        ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                        ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                        ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                    };
                }

                /// <inheritdoc />
                IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
                {
                    return GetAccessLevelsFor(componentState);
                }
            }

            /// <summary>
            /// Response from the <see cref="CmdData"/> command.
            /// </summary>
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiBxpRfFeRespData<RespData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 15;

                /// <summary>
                /// Binary identifier of the Offline Change Session Ks.
                /// </summary>
                public required Array7 SamUid { get; init; }

                /// <summary>
                /// Acknowlegment cryptogram upon execution of the “Offline Key Change”.
                /// </summary>
                public required Array8 OfflineChangeAcknowlegment { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    SamUid.ToSpan(span[0..7]);
                    OfflineChangeAcknowlegment.ToSpan(span[7..15]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..15]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        SamUid = Array7.FromSpan(span[0..7]),
                        OfflineChangeAcknowlegment = Array8.FromSpan(span[7..15]),
                    };
                }
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class GetKeyVersions_McuKs
        {
            public const byte Id = 32;

            public const ushort CmdCode = 2592;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level10, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.Level0, AccessLevel.Level20];

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal enum Key : byte
            {
                DivBxpfeAMcuOcKey = 1,
                DivBxpfeAMcuSamKey = 2,
                DivBxpfeAMcuMemKey = 3,
            }

            /// <summary>
            /// Command that returns the current <see cref="OfflineKeyChange_McuKs_DivBxpfeAMcuOcKey" />,
            /// <see cref="OfflineKeyChange_DivBxpfeAMcuSamKey" /> or <see cref="OfflineKeyChange_McuKs_DivBxpfeAMcuMemKey" />
            /// update counter of the device.
            /// 
            /// </summary>
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 1;

                /// <summary>
                /// Shows which command will be updated on the device.
                /// </summary>
                public required Key Key { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    ((byte)Key).WriteLittleEndian(span[0..1]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..1]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        Key = (Key)StructHelper.ReadAsLittleEndian<byte>(span[0..1], true),
                    };
                }

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                {
                    return componentState switch
                    {
                        ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                        ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                        ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                    };
                }

                /// <inheritdoc />
                IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
                {
                    return GetAccessLevelsFor(componentState);
                }
            }

            /// <summary>
            /// Response from the <see cref="CmdData"/> command.
            /// </summary>
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiBxpRfFeRespData<RespData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 3;

                /// <summary>
                /// Key version value of the <see cref="OfflineKeyChange_McuKs_DivBxpfeAMcuOcKey" />.
                /// </summary>
                public required byte KeyVersionA { get; init; }

                /// <summary>
                /// Key version value of the <see cref="OfflineKeyChange_DivBxpfeAMcuSamKey" /> following
                /// <see cref="OfflineKeyChange_McuKs_DivBxpfeAMcuOcKey" />.
                /// </summary>
                public required byte KeyVersionB { get; init; }

                /// <summary>
                /// Key version value of the <see cref="OfflineKeyChange_McuKs_DivBxpfeAMcuMemKey" />.
                /// </summary>
                public required byte KeyVersionC { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    KeyVersionA.WriteLittleEndian(span[0..1]);
                    KeyVersionB.WriteLittleEndian(span[1..2]);
                    KeyVersionC.WriteLittleEndian(span[2..3]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..3]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        KeyVersionA = StructHelper.ReadAsLittleEndian<byte>(span[0..1], true),
                        KeyVersionB = StructHelper.ReadAsLittleEndian<byte>(span[1..2], true),
                        KeyVersionC = StructHelper.ReadAsLittleEndian<byte>(span[2..3], true),
                    };
                }
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class GetKeyVersionMax_McuKs
        {
            public const byte Id = 33;

            public const ushort CmdCode = 2593;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level10, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.Level0, AccessLevel.Level20];

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal enum Key : byte
            {
                DivBxpfeAMcuOcKey = 1,
                DivBxpfeAMcuSamKey = 2,
                DivBxpfeAMcuMemKey = 3,
            }

            /// <summary>
            /// Command that returns the current <see cref="OfflineKeyChange_McuKs_DivBxpfeAMcuOcKey" />,
            /// <see cref="OfflineKeyChange_DivBxpfeAMcuSamKey" /> or <see cref="OfflineKeyChange_McuKs_DivBxpfeAMcuMemKey" />
            /// update counter of the device.
            /// 
            /// </summary>
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 1;

                /// <summary>
                /// Shows which command will be updated on the device.
                /// </summary>
                public required Key Key { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    ((byte)Key).WriteLittleEndian(span[0..1]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..1]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        Key = (Key)StructHelper.ReadAsLittleEndian<byte>(span[0..1], true),
                    };
                }

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                {
                    return componentState switch
                    {
                        ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                        ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                        ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                    };
                }

                /// <inheritdoc />
                IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
                {
                    return GetAccessLevelsFor(componentState);
                }
            }

            /// <summary>
            /// Response from the <see cref="CmdData"/> command.
            /// </summary>
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiBxpRfFeRespData<RespData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 1;

                /// <summary>
                /// Key version value of the <see cref="OfflineKeyChange_McuKs_DivBxpfeAMcuOcKey" />.
                /// </summary>
                public required byte KeyVersionMax { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    KeyVersionMax.WriteLittleEndian(span[0..1]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..1]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        KeyVersionMax = StructHelper.ReadAsLittleEndian<byte>(span[0..1], true),
                    };
                }
            }
        }

        /// <summary>
        /// Offline Key Change for OfflineCrypto_DESFire_McuKs + OfflineCrypto_DivBxpfeAMcuOcKey + OfflineCrypto_DivBxpfeAMcuMemKey.
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class OfflineKeyChange_McuKs_DivBxpfeAMcuOcKey
        {
            public const byte Id = 34;

            public const ushort CmdCode = 2594;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level10, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.Level0, AccessLevel.Level20];

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 90;

                /// <summary>
                /// Cryptogram that contains the new <see cref="OfflineKeyChange_McuKs_DivBxpfeAMcuOcKey"/> and is transferred to the MCU Ks.
                /// </summary>
                public required Array90 OfflineChangeCryptogram { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    OfflineChangeCryptogram.ToSpan(span[0..90]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..90]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        OfflineChangeCryptogram = Array90.FromSpan(span[0..90]),
                    };
                }

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                {
                    return componentState switch
                    {
                        ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                        ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                        ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                    };
                }

                /// <inheritdoc />
                IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
                {
                    return GetAccessLevelsFor(componentState);
                }
            }

            /// <summary>
            /// Response from the <see cref="CmdData"/> command.
            /// </summary>
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiBxpRfFeRespData<RespData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 8;

                /// <summary>
                /// Acknowlegment cryptogram upon execution of the “Offline Key Change”.
                /// </summary>
                public required Array8 OfflineChangeAcknowlegment { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    OfflineChangeAcknowlegment.ToSpan(span[0..8]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..8]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        OfflineChangeAcknowlegment = Array8.FromSpan(span[0..8]),
                    };
                }
            }
        }

        /// <summary>
        /// Offline Key Change for OfflineCrypto_DESFire_McuKs + OfflineCrypto_DivBxpfeAMcuOcKey + OfflineCrypto_DivBxpfeAMcuMemKey.
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class OfflineKeyChange_McuKs_DivBxpfeAMcuMemKey
        {
            public const byte Id = 35;

            public const ushort CmdCode = 2595;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level10, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.Level0, AccessLevel.Level20];

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 90;

                /// <summary>
                /// Cryptogram that contains the new <see cref="OfflineKeyChange_McuKs_DivBxpfeAMcuMemKey"/> and is transferred to the MCU Ks.
                /// </summary>
                public required Array90 OfflineChangeCryptogram { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    OfflineChangeCryptogram.ToSpan(span[0..90]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..90]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        OfflineChangeCryptogram = Array90.FromSpan(span[0..90]),
                    };
                }

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                {
                    return componentState switch
                    {
                        ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                        ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                        ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                    };
                }

                /// <inheritdoc />
                IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
                {
                    return GetAccessLevelsFor(componentState);
                }
            }

            /// <summary>
            /// Response from the <see cref="CmdData"/> command.
            /// </summary>
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiBxpRfFeRespData<RespData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 8;

                /// <summary>
                /// Acknowlegment cryptogram upon execution of the “Offline Key Change”.
                /// </summary>
                public required Array8 OfflineChangeAcknowlegment { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    OfflineChangeAcknowlegment.ToSpan(span[0..8]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..8]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        OfflineChangeAcknowlegment = Array8.FromSpan(span[0..8]),
                    };
                }
            }
        }

        /// <summary>
        /// Offline Key Change for OfflineCrypto_DESFire_MainKs + OfflineCrypto_DESFire_McuKs + OfflineCrypto_DivBxpfeAMcuSamKey.
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class OfflineKeyChange_DivBxpfeAMcuSamKey
        {
            public const byte Id = 48;

            public const ushort CmdCode = 2608;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level10, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.Level0, AccessLevel.Level20];

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 270;

                /// <summary>
                /// Cryptogram that contains the new  <see cref="OfflineKeyChange_DivBxpfeAMcuSamKey" /> and is transferred to the Main Ks.
                /// </summary>
                public required Array90 OfflineChangeCryptogramMainKs { get; init; }

                /// <summary>
                /// Cryptogram that contains the change helper generated during the execution of
                /// <see cref="OfflineKeyChange_DivBxpfeAMcuSamKey" /> and is transferred to the Main Ks.
                /// </summary>
                public required Array90 OfflineChangeCryptogramMainKsOcHelper { get; init; }

                /// <summary>
                /// Cryptogram that contains the new <see cref="OfflineKeyChange_DivBxpfeAMcuSamKey" /> and is transferred to the MCU
                /// Ks.
                /// </summary>
                public required Array90 OfflineChangeCryptogramMcuKs { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    OfflineChangeCryptogramMainKs.ToSpan(span[0..90]);
                    OfflineChangeCryptogramMainKsOcHelper.ToSpan(span[90..180]);
                    OfflineChangeCryptogramMcuKs.ToSpan(span[180..270]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..270]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        OfflineChangeCryptogramMainKs = Array90.FromSpan(span[0..90]),
                        OfflineChangeCryptogramMainKsOcHelper = Array90.FromSpan(span[90..180]),
                        OfflineChangeCryptogramMcuKs = Array90.FromSpan(span[180..270]),
                    };
                }

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                {
                    return componentState switch
                    {
                        ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                        ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                        ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                    };
                }

                /// <inheritdoc />
                IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
                {
                    return GetAccessLevelsFor(componentState);
                }
            }

            /// <summary>
            /// Response from the <see cref="CmdData"/> command.
            /// </summary>
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiBxpRfFeRespData<RespData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 31;

                /// <summary>
                /// Binary identifier of the Offline Change Session Ks.
                /// </summary>
                public required Array7 SamUid { get; init; }

                /// <summary>
                /// Acknowlegment cryptogram upon execution of the “Offline Key Change” for the Main Ks and McuKs.
                /// </summary>
                public required Array8 OfflineChangeAcknowlegmentMainKs { get; init; }

                /// <summary>
                /// Acknowlegment cryptogram upon sucessfull execution of the “Offline Key Change” for the “Helper_OC_Key_MCU” on the
                /// MainKs,
                /// </summary>
                public required Array8 OfflineChangeAcknowlegmentMainKsOcHelper { get; init; }

                /// <summary>
                /// Acknowlegment cryptogram upon execution of the “Offline Key Change”.
                /// </summary>
                public required Array8 OfflineChangeAcknowlegmentMcuKs { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    SamUid.ToSpan(span[0..7]);
                    OfflineChangeAcknowlegmentMainKs.ToSpan(span[7..15]);
                    OfflineChangeAcknowlegmentMainKsOcHelper.ToSpan(span[15..23]);
                    OfflineChangeAcknowlegmentMcuKs.ToSpan(span[23..31]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..31]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        SamUid = Array7.FromSpan(span[0..7]),
                        OfflineChangeAcknowlegmentMainKs = Array8.FromSpan(span[7..15]),
                        OfflineChangeAcknowlegmentMainKsOcHelper = Array8.FromSpan(span[15..23]),
                        OfflineChangeAcknowlegmentMcuKs = Array8.FromSpan(span[23..31]),
                    };
                }
            }
        }

        /// <summary>
        /// Command to initiate an ECDHE session to establish a session key for IDL encryption.
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class StartEcdheSession
        {
            public const byte Id = 64;

            public const ushort CmdCode = 2624;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level10, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.Level0, AccessLevel.Level1, AccessLevel.Level20, AccessLevel.Level8];

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.Level0, AccessLevel.Level20];

            /// <summary>
            /// Command to initiate an ECDHE session to establish a session key for IDL encryption.
            /// </summary>
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 69;

                /// <summary>
                /// Specifies in which ECDHE curve the session key for IDL encryption is to be determined.
                /// </summary>
                public required Array69 ServerPublicKeyParams { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    ServerPublicKeyParams.ToSpan(span[0..69]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..69]);
                }

                /// <inheritdoc/>
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        ServerPublicKeyParams = Array69.FromSpan(span[0..69]),
                    };
                }

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                {
                    return componentState switch
                    {
                        ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                        ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                        ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                    };
                }

                /// <inheritdoc />
                IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
                {
                    return GetAccessLevelsFor(componentState);
                }
            }

            /// <summary>
            /// Response from the <see cref="CmdData"/> command.
            /// </summary>
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiBxpRfFeRespData<RespData>
            {
                /// <summary>
                /// Binary size in bytes.
                /// </summary>
                public const int BinarySize = 66;

                /// <summary>
                /// Part of the ECDHE key agreement that determines the session key at the BxpRfFe
                /// </summary>
                public required Array66 ClientPublicKeyParams { get; init; }

                /// <inheritdoc/>
                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                /// <inheritdoc/>
                public int GetBinaryLength()
                {
                    return BinarySize;
                }

                /// <inheritdoc/>
                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    ClientPublicKeyParams.ToSpan(span[0..66]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[0..66]);
                }

                /// <inheritdoc/>
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new()
                    {
                        ClientPublicKeyParams = Array66.FromSpan(span[0..66]),
                    };
                }
            }
        }
    }
}

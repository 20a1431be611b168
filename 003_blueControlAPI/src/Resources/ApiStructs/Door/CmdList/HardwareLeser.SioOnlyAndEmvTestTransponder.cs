using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using System.CodeDom.Compiler;
using System.Collections.Immutable;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

/// <summary>
/// Apistruct Namespace enthällt alle Apistructs für das Hardwaremodul "Leser".
/// </summary>
internal static partial class HardwareLeser
{
    /// <summary>
    /// Anlagen Namespace enthällt alle Anlagentypen.
    /// </summary>
    internal static partial class SioOnlyActivate
    {
        /// <summary>
        /// Gesendete Daten vom Api an den Sio
        /// </summary>
        internal sealed partial record CmdData : IApiDoorCmdData<CmdData>
        {
            /// <summary>
            /// Erstellt das CmdData-Objekt aus dem gegebenen Span.
            /// </summary>
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != 0)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new CmdData();
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }

            /// <summary>
            /// Holt die zugelässigen Access Levels des Apistructs.
            /// </summary>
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

            /// <summary>
            /// Vergleicht dieses CmdData-Objekt mit einem anderen.
            /// </summary>
            public bool Equals(CmdData? other)
            {
                return other is not null;
            }

            /// <summary>
            /// Berechnet den Hashcode des CmdData-Objekts.
            /// </summary>
            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                return hashCode.ToHashCode();
            }
        }

        /// <summary>
        /// Empfangene Daten vom Sio für dieses Api
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            /// <summary>
            /// Gibt die Länge der Primitiven Typen in RespData zurück (die Längen für zusammengesetzte Datentypen kann vorher nicht berechnet werden)
            /// </summary>
            public const int BinarySize = 0;

            /// <summary>
            /// Gets the cmd id for RespData
            /// </summary>
            public ushort GetCmdCode()
            {
                return 0x8307;
            }

            /// <summary>
            /// Berechne die Länge der Serialisierung für RespData (das nötige span.length)
            /// </summary>
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            /// <summary>
            /// Serialisiert das RespData-Objekt in den gegebenen Span.
            /// </summary>
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 0)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            /// <summary>
            /// Erstellt das RespData-Objekt aus dem gegebenen Span.
            /// </summary>
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 0)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = 0;
                var customEnums = span.Slice(0, 0);
                return FromSpan(customEnums);
            }

            /// <summary>
            /// Erstellt das RespData-Objekt aus dem gegebenen Span.
            /// </summary>
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != 0)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new RespData()
                {
                };
            }

            /// <summary>
            /// Vergleicht dieses RespData-Objekt mit einem anderen.
            /// </summary>
            public bool Equals(RespData? other)
            {
                return other is not null;
            }

            /// <summary>
            /// Berechnet den Hashcode des RespData-Objekts.
            /// </summary>
            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                return hashCode.ToHashCode();
            }
        }
    }

    /// <summary>
    /// Anlagen Namespace enthällt alle Anlagentypen.
    /// </summary>
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class SioOnlyDeactivate
    {
        /// <summary>
        /// Gets the byte id for this schema
        /// </summary>
        public const byte Id = 8;
        /// <summary>
        /// Gets the cmd id for ApiDoorHeaderCommandCode
        /// </summary>
        public const ushort CmdCode = 0x8308;
        /// <summary>
        /// Gets die Zugriffsrechte für FertigungsAnlage
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.UFU, AccessLevel.AUF, AccessLevel.UEliniTest, ];

        /// <summary>
        /// Gets die Zugriffsrechte für RohlingAnlage
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.UFU, AccessLevel.AUF, AccessLevel.UErspritzen, ];

        /// <summary>
        /// Gets die Zugriffsrechte für KundenAnlage
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.UFU, AccessLevel.AUF, AccessLevel.UEliniTest, ];

        /// <summary>
        /// Gesendete Daten vom Api an den Sio
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            /// <summary>
            /// Gibt die Länge der Primitiven Typen in CmdData zurück (die Längen für zusammengesetzte Datentypen kann vorher nicht berechnet werden)
            /// </summary>
            public const int BinarySize = 0;

            /// <summary>
            /// Gets the cmd id for CmdData
            /// </summary>
            public ushort GetCmdCode()
            {
                return CmdCode;
            }

            /// <summary>
            /// Berechne die Länge der Serialisierung für CmdData (das nötige span.length)
            /// </summary>
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            /// <summary>
            /// Serialisiert das CmdData-Objekt in den gegebenen Span.
            /// </summary>
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 0)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            /// <summary>
            /// Erstellt das CmdData-Objekt aus dem gegebenen Span.
            /// </summary>
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 0)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = 0;
                var customEnums = span.Slice(0, 0);
                return FromSpan(customEnums);
            }

            /// <summary>
            /// Erstellt das CmdData-Objekt aus dem gegebenen Span.
            /// </summary>
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != 0)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new CmdData()
                {
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }

            /// <summary>
            /// Holt die zugelässigen Access Levels des Apistructs.
            /// </summary>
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

            /// <summary>
            /// Vergleicht dieses CmdData-Objekt mit einem anderen.
            /// </summary>
            public bool Equals(CmdData? other)
            {
                return other is not null;
            }

            /// <summary>
            /// Berechnet den Hashcode des CmdData-Objekts.
            /// </summary>
            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                return hashCode.ToHashCode();
            }
        }

        /// <summary>
        /// Empfangene Daten vom Sio für dieses Api
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            /// <summary>
            /// Gibt die Länge der Primitiven Typen in RespData zurück (die Längen für zusammengesetzte Datentypen kann vorher nicht berechnet werden)
            /// </summary>
            public const int BinarySize = 0;

            /// <summary>
            /// Gets the cmd id for RespData
            /// </summary>
            public ushort GetCmdCode()
            {
                return CmdCode;
            }

            /// <summary>
            /// Berechne die Länge der Serialisierung für RespData (das nötige span.length)
            /// </summary>
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            /// <summary>
            /// Serialisiert das RespData-Objekt in den gegebenen Span.
            /// </summary>
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 0)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            /// <summary>
            /// Erstellt das RespData-Objekt aus dem gegebenen Span.
            /// </summary>
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 0)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = 0;
                var customEnums = span.Slice(0, 0);
                return FromSpan(customEnums);
            }

            /// <summary>
            /// Erstellt das RespData-Objekt aus dem gegebenen Span.
            /// </summary>
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != 0)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new RespData()
                {
                };
            }

            /// <summary>
            /// Vergleicht dieses RespData-Objekt mit einem anderen.
            /// </summary>
            public bool Equals(RespData? other)
            {
                return other is not null;
            }

            /// <summary>
            /// Berechnet den Hashcode des RespData-Objekts.
            /// </summary>
            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                return hashCode.ToHashCode();
            }
        }
    }

    /// <summary>
    /// Anlagen Namespace enthällt alle Anlagentypen.
    /// </summary>
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class EmvTestTransponder
    {
        /// <summary>
        /// Gets the byte id for this schema
        /// </summary>
        public const byte Id = 9;
        /// <summary>
        /// Gets the cmd id for ApiDoorHeaderCommandCode
        /// </summary>
        public const ushort CmdCode = 0x8309;
        /// <summary>
        /// Gets die Zugriffsrechte für FertigungsAnlage
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.UFU, AccessLevel.AUF, AccessLevel.UEliniTest, ];

        /// <summary>
        /// Gets die Zugriffsrechte für RohlingAnlage
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.UFU, AccessLevel.AUF, AccessLevel.UErspritzen, ];

        /// <summary>
        /// Gets die Zugriffsrechte für KundenAnlage
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.UFU, AccessLevel.AUF, AccessLevel.UEliniTest, ];

        /// <summary>
        /// Gesendete Daten vom Api an den Sio
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            /// <summary>
            /// Gibt die Länge der Primitiven Typen in CmdData zurück (die Längen für zusammengesetzte Datentypen kann vorher nicht berechnet werden)
            /// </summary>
            public const int BinarySize = sizeof(ushort);

            /// <summary>
            /// Anzahl der Wiederholungen
            /// </summary>
            public required ushort Repetitions { get; init; }

            /// <summary>
            /// Gets the cmd id for CmdData
            /// </summary>
            public ushort GetCmdCode()
            {
                return CmdCode;
            }

            /// <summary>
            /// Berechne die Länge der Serialisierung für CmdData (das nötige span.length)
            /// </summary>
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            /// <summary>
            /// Serialisiert das CmdData-Objekt in den gegebenen Span.
            /// </summary>
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != GetBinaryLength())
                {
                    throw new ConvertErrorInStructHelper();
                }
                var index = 0;
                StructHelper.WriteLittleEndian(Repetitions, span.Slice(index, sizeof(ushort)));
                index += sizeof(ushort);
            }

            /// <summary>
            /// Erstellt das CmdData-Objekt aus dem gegebenen Span.
            /// </summary>
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                var customEnums = span.Slice(0, BinarySize);
                return FromSpan(customEnums);
            }

            /// <summary>
            /// Erstellt das CmdData-Objekt aus dem gegebenen Span.
            /// </summary>
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != sizeof(ushort))
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new CmdData()
                {
                    Repetitions = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0, sizeof(ushort)), isUnsigned: true),
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }

            /// <summary>
            /// Holt die zugelässigen Access Levels des Apistructs.
            /// </summary>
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

            /// <summary>
            /// Vergleicht dieses CmdData-Objekt mit einem anderen.
            /// </summary>
            public bool Equals(CmdData? other)
            {
                return other is not null && (ReferenceEquals(this, other) || Repetitions == other.Repetitions);
            }

            /// <summary>
            /// Berechnet den Hashcode des CmdData-Objekts.
            /// </summary>
            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                hashCode.Add(Repetitions);
                return hashCode.ToHashCode();
            }
        }

        /// <summary>
        /// Empfangene Daten vom Sio für dieses Api
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            /// <summary>
            /// Gibt die Länge der Primitiven Typen in RespData zurück (die Längen für zusammengesetzte Datentypen kann vorher nicht berechnet werden)
            /// </summary>
            public const int BinarySize = 0;

            /// <summary>
            /// ISO14443A UID
            /// </summary>
            public required byte[] Iso14443AUid { get; init; }

            /// <summary>
            /// Gets the cmd id for RespData
            /// </summary>
            public ushort GetCmdCode()
            {
                return CmdCode;
            }

            /// <summary>
            /// Berechne die Länge der Serialisierung für RespData (das nötige span.length)
            /// </summary>
            public int GetBinaryLength()
            {
                return BinarySize
                        + Iso14443AUid.Length;
            }

            /// <summary>
            /// Serialisiert das RespData-Objekt in den gegebenen Span.
            /// </summary>
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != GetBinaryLength())
                {
                    throw new ConvertErrorInStructHelper();
                }
                var index = 0;
                Iso14443AUid.CopyTo(span.Slice(index));
                index += Iso14443AUid.Length;
            }

            /// <summary>
            /// Erstellt das RespData-Objekt aus dem gegebenen Span.
            /// </summary>
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = span.Length;
                var customEnums = span;
                return FromSpan(customEnums);
            }

            /// <summary>
            /// Erstellt das RespData-Objekt aus dem gegebenen Span.
            /// </summary>
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new RespData()
                {
                    Iso14443AUid = span.Slice(0).ToArray(),
                };
            }

            /// <summary>
            /// Vergleicht dieses RespData-Objekt mit einem anderen.
            /// </summary>
            public bool Equals(RespData? other)
            {
                return other is not null && (ReferenceEquals(this, other) || ((ReadOnlySpan<byte>)Iso14443AUid).SequenceEqual(other.Iso14443AUid));
            }

            /// <summary>
            /// Berechnet den Hashcode des RespData-Objekts.
            /// </summary>
            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                hashCode.AddBytes(Iso14443AUid);
                return hashCode.ToHashCode();
            }
        }
    }

    /// <summary>
    /// Anlagen Namespace enthällt alle Anlagentypen.
    /// </summary>
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class EmvTestReader
    {
        /// <summary>
        /// Gets the byte id for this schema
        /// </summary>
        public const byte Id = 10;
        /// <summary>
        /// Gets the cmd id for ApiDoorHeaderCommandCode
        /// </summary>
        public const ushort CmdCode = 0x830a;
        /// <summary>
        /// Gets die Zugriffsrechte für FertigungsAnlage
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.UFU, AccessLevel.AUF, AccessLevel.UEliniTest, ];

        /// <summary>
        /// Gets die Zugriffsrechte für RohlingAnlage
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.UFU, AccessLevel.AUF, AccessLevel.UErspritzen, ];

        /// <summary>
        /// Gets die Zugriffsrechte für KundenAnlage
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.UFU, AccessLevel.AUF, AccessLevel.UEliniTest, ];

        /// <summary>
        /// Gesendete Daten vom Api an den Sio
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed partial record CmdData : IApiDoorCmdData<CmdData>
        {
            /// <summary>
            /// Gibt die Länge der Primitiven Typen in CmdData zurück (die Längen für zusammengesetzte Datentypen kann vorher nicht berechnet werden)
            /// </summary>
            public const int BinarySize = sizeof(ushort) + sizeof(byte);

            /// <summary>
            /// Anzahl der Wiederholungen
            /// </summary>
            public required ushort Repetitions { get; init; }

            /// <summary>
            /// EMV-Reader-Adresse
            /// </summary>
            public required byte Address { get; init; }

            /// <summary>
            /// Gets the cmd id for CmdData
            /// </summary>
            public ushort GetCmdCode()
            {
                return CmdCode;
            }

            /// <summary>
            /// Berechne die Länge der Serialisierung für CmdData (das nötige span.length)
            /// </summary>
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            /// <summary>
            /// Serialisiert das CmdData-Objekt in den gegebenen Span.
            /// </summary>
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != GetBinaryLength())
                {
                    throw new ConvertErrorInStructHelper();
                }
                var index = 0;
                StructHelper.WriteLittleEndian(Repetitions, span.Slice(index, sizeof(ushort)));
                index += sizeof(ushort);
                StructHelper.WriteLittleEndian(Address, span.Slice(index, sizeof(byte)));
                index += sizeof(byte);
            }

            /// <summary>
            /// Erstellt das CmdData-Objekt aus dem gegebenen Span.
            /// </summary>
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                var customEnums = span.Slice(0, BinarySize);
                return FromSpan(customEnums);
            }

            /// <summary>
            /// Erstellt das CmdData-Objekt aus dem gegebenen Span.
            /// </summary>
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new CmdData()
                {
                    Repetitions = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0, sizeof(ushort)), isUnsigned: true),
                    Address = StructHelper.ReadAsLittleEndian<byte>(span.Slice(2, sizeof(byte)), isUnsigned: true),
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }

            /// <summary>
            /// Holt die zugelässigen Access Levels des Apistructs.
            /// </summary>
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

            /// <summary>
            /// Vergleicht dieses CmdData-Objekt mit einem anderen.
            /// </summary>
            public bool Equals(CmdData? other)
            {
                return other is not null && (ReferenceEquals(this, other) || Repetitions == other.Repetitions && Address == other.Address);
            }

            /// <summary>
            /// Berechnet den Hashcode des CmdData-Objekts.
            /// </summary>
            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                hashCode.Add(Repetitions);
                hashCode.Add(Address);
                return hashCode.ToHashCode();
            }
        }
    }
}

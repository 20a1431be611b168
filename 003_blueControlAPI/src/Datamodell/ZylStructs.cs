using System.Buffers.Binary;
using blueControlAPI.Helper;
using static blueControlAPI.Helper.WhCommHelper;
using blueControlAPI.Resources.ApiStructs;
using static blueControlAPI.Helper.ApiConst;
namespace blueControlAPI.Datamodell;

public static class ZylStructs
{
    /// <summary>
    /// Stellt ein Zeitprofil dar, welches für die Visualisierung eines Profils für die Funktionierung von z.B. einer Aufbuchung des Schliessmedium verwendet wird.
    /// </summary>
    public struct TimeProfile
    {
        /// <summary>
        /// 1 validity byte plus 6 day lists of 14 bytes each: 1 + 6 * 14 = 85.
        /// </summary>
        public const int BinarySize = 85;

        /// <summary>
        /// Der Standard-Wert eines nicht-vorhandenen Intervalls
        /// Siehe <see cref="Intervall.StartTime"/> und <see cref="Intervall.EndTime"/>
        /// </summary>
        public const ushort intervallDefaultValue = 0xFFF;

        /// <summary>
        /// Mit &lt;1 nummeriert
        /// </summary>
        public const int num_DayTimeLists = 6;

        /// <summary>
        /// Mit &lt;1 nummeriert
        /// </summary>
        public const int num_Intervalls = 4;

        public IntervalValidity valid;
        public DayTimeList[] lists;

        /// <summary>
        /// Writes the 85-byte device record; the span must be exactly BinarySize long, otherwise a
        /// ConvertErrorInStructHelper is thrown before anything is written.
        /// </summary>
        public readonly void ToSpan(in Span<byte> span)
        {
            if (span.Length != BinarySize)
                throw new ConvertErrorInStructHelper();

            span[0] = (byte)valid;
            for (int i = 0; i < num_DayTimeLists; i++)
            {
                // Day list i starts at offset 1 + i * 14 because the validity byte comes first;
                // lists must hold at least 6 entries or this throws.
                lists[i].ToSpan(span.Slice(1 + i * DayTimeList.BinarySize, DayTimeList.BinarySize));
            }
        }
        public enum IntervalValidity : byte
        {
            Invalid = 0,
            /// <summary>
            /// Only 0x55 marks the profile as valid; every other byte value is outside the defined
            /// members.
            /// </summary>
            Valid = 0x55,
        }

        public struct Intervall
        {
            /// <summary>
            /// Start and end share one 24-bit value, 12 bits each, so each value is limited to
            /// 0..0xFFF.
            /// </summary>
            public const int BinarySize = 3;

            private CytaZa data;

            /// <summary>
            /// Der Startzeitpunkt, welcher mit 0 Startet und in Minuten-Schritten geht, als Nummer
            /// </summary>
            /// <value></value>
            public ushort StartTime
            {
                readonly get => data.Lower12;
                set => data.Lower12 = value;
            }
            /// <summary>
            /// Der Startzeitpunkt, welcher mit 0 Startet und in Minuten-Schritten geht, als <see cref="TimeOnly"/>
            /// <para> 0xFFF bedeutet das Kein Intervall vorhanden ist</para>
            /// </summary>
            public TimeOnly? StartTimeOnly
            {
                // Any value at or above 0xFFF yields null, not just 0xFFF itself; a valid start is
                // at most 0xFFE minutes, well above the 1439 minutes of a day.
                readonly get => StartTime >= intervallDefaultValue ? null : new(StartTime * TimeSpan.TicksPerMinute);
                // Seconds and ticks below a minute are dropped, so 08:30:45 is stored as 510.
                set => StartTime = value == null ? intervallDefaultValue : (ushort)(((TimeOnly)value).Ticks / TimeSpan.TicksPerMinute);
            }
            /// <summary>
            /// Der Endzeitpunkt, welcher mit 0 Startet und in Minuten-Schritten geht, als Nummer
            /// </summary>
            /// <value></value>
            public ushort EndTime
            {
                readonly get => data.Upper12;
                set => data.Upper12 = value;
            }
            /// <summary>
            /// Der Endzeitpunkt, welcher mit <see cref="TimeOnly.MinValue"/> Startet und in Minuten-Schritten geht, als <see cref="TimeOnly"/>
            /// <para> 0xFFF bedeutet das Kein Intervall vorhanden ist</para>
            /// </summary>
            public TimeOnly? EndTimeOnly
            {
                // The end minute is widened to its last tick, so 0x00A (10) reads back as
                // 00:10:59.9999999 and the interval covers the whole minute; the setter truncates,
                // so a round trip returns 10.
                readonly get => EndTime >= intervallDefaultValue ? null : new(EndTime * TimeSpan.TicksPerMinute + TimeSpan.TicksPerMinute - 1);
                // Like the start, the end is stored as whole minutes; the getter adds the rest of
                // the minute back.
                set => EndTime = value == null ? intervallDefaultValue : (ushort)(((TimeOnly)value).Ticks / TimeSpan.TicksPerMinute);
            }

            public readonly void ToSpan(in Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                data.ToSpan(span);
            }
        }

        public struct DayTimeList
        {
            /// <summary>
            /// 2 bytes for the day bit list plus 4 intervals of 3 bytes each: 2 + 4 * 3 = 14.
            /// </summary>
            public const int BinarySize = 14;

            public ushort dayList;
            public Intervall[] intervalls;

            public readonly void ToSpan(in Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                BinaryPrimitives.WriteUInt16LittleEndian(span[0..sizeof(ushort)], dayList);
                for (int i = 0; i < num_Intervalls; i++)
                {
                    // Intervals follow the 2-byte day list at offsets 2, 5, 8 and 11; intervalls
                    // must hold at least 4 entries.
                    intervalls[i].ToSpan(span.Slice(sizeof(ushort) + i * Intervall.BinarySize, Intervall.BinarySize));
                }
            }
        }
    }

    /// <summary>
    /// <para>Die Daten eines <see cref="DstInterval"/> sind folgern angeordnet</para>
    /// <para>[0..4] = <see cref="start"/></para>
    /// <para>[4..8] = <see cref="ende"/></para>
    /// <para>[8..10] = <see cref="offset"/></para>
    /// </summary>
    [StructHelperBehavior(StructHelperSupport.BinaryListData)]
    public record struct DstInterval : IData, IBinaryListData
    {
        /// <summary>
        /// 4 bytes start, 4 bytes end, 2 bytes signed offset, all little-endian.
        /// </summary>
        public const int BinarySize = 10;

        /// <summary>
        /// Eine Uhrzeit angabe in blueEvo ist seit der <see cref="ApiConst.MinBlueEvoDate"/> alle 600_000_000 Ticks eine Minute einstellung, ein Datum innerhalb einer Struktur ist daher ein UInt32
        /// </summary>
        public uint start;
        /// <summary>
        /// Eine Uhrzeit angabe in blueEvo ist seit der <see cref="ApiConst.MinBlueEvoDate"/> alle 600_000_000 Ticks eine Minute einstellung, ein Datum innerhalb einer Struktur ist daher ein UInt32
        /// </summary>
        public uint ende;
        /// <summary>
        /// Ein Int16, der als Offset dient und negativ oder positiv ist.
        /// </summary>
        public short offset;

        public static int GetBinaryLength() => BinarySize;

        readonly int IData.GetBinaryLength() => GetBinaryLength();

        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != BinarySize)
                throw new ConvertErrorInStructHelper();

            BinaryPrimitives.WriteUInt32LittleEndian(span[0..sizeof(uint)], start);
            BinaryPrimitives.WriteUInt32LittleEndian(span[sizeof(uint)..(sizeof(uint) * 2)], ende);
            // The offset is signed, so negative values survive the round trip through FromSpan.
            BinaryPrimitives.WriteInt16LittleEndian(span[(sizeof(uint) * 2)..(sizeof(uint) * 2 + sizeof(short))], offset);
        }

        public static DstInterval FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != BinarySize)
                throw new ConvertErrorInStructHelper();

            return new DstInterval
            {
                start = BinaryPrimitives.ReadUInt32LittleEndian(span[0..sizeof(uint)]),
                ende = BinaryPrimitives.ReadUInt32LittleEndian(span[sizeof(uint)..(sizeof(uint) * 2)]),
                offset = BinaryPrimitives.ReadInt16LittleEndian(span[(sizeof(uint) * 2)..(sizeof(uint) * 2 + sizeof(short))])
            };
        }
    }

    /// <summary>
    /// <para>Die Daten eines <see cref="DayChanging"/> sind folgern angeordnet</para>
    /// <para>[0..4] = _start</para>
    /// <para>[4..8] = ende</para>
    /// <para>[8] = <see cref="tag"/></para>
    /// </summary>
    [StructHelperBehavior(StructHelperSupport.BinaryListData)]
    public record struct DayChanging : IData, IBinaryListData
    {
        /// <summary>
        /// 4 bytes start, 4 bytes end, then 1 byte for the day kind.
        /// </summary>
        public const int BinarySize = 9;

        public enum TagesListe : byte
        {
            Montag = 0,
            Dienstag = 1,
            Mittwoch = 2,
            Donnerstag = 3,
            Freitag = 4,
            Samstag = 5,
            Sonntag = 6,
            Feiertag = 7,
            Sondertag = 8,
        }

        /// <summary>
        /// Eine Uhrzeit angabe in blueEvo ist seit der <see cref="ApiConst.MinBlueEvoDate"/> alle 600_000_000 Ticks eine Minute einstellung, ein Datum innerhalb einer Struktur ist daher ein UInt32
        /// </summary>
        private uint _start;
        /// <summary>
        /// Eine Uhrzeit angabe in blueEvo ist seit der <see cref="ApiConst.MinBlueEvoDate"/> alle 600_000_000 Ticks eine Minute einstellung, ein Datum innerhalb einer Struktur ist daher ein UInt32
        /// </summary>
        private uint _ende;
        public TagesListe tag;

        public static int GetBinaryLength() => BinarySize;

        readonly int IData.GetBinaryLength() => GetBinaryLength();

        public DateTime StartDateTime
        {
            // The stored value is converted through the seconds-based helper, whereas the other
            // records here count minutes.
            readonly get => WhCommHelper.GetDateTimeFromSeconds2019(_start);
            set => _start = WhCommHelper.GetSeconds2019FromDateTime(value);
        }
        public DateTime EndeDateTime
        {
            readonly get => WhCommHelper.GetDateTimeFromSeconds2019(_ende);
            set => _ende = WhCommHelper.GetSeconds2019FromDateTime(value);
        }

        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != BinarySize)
                throw new ConvertErrorInStructHelper();

            BinaryPrimitives.WriteUInt32LittleEndian(span[0..sizeof(uint)], _start);
            BinaryPrimitives.WriteUInt32LittleEndian(span[sizeof(uint)..(sizeof(uint) * 2)], _ende);
            span[sizeof(uint) * 2] = (byte)tag;
        }

        public static DayChanging FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != BinarySize)
                throw new ConvertErrorInStructHelper();

            return new DayChanging
            {
                _start = BinaryPrimitives.ReadUInt32LittleEndian(span[0..sizeof(uint)]),
                _ende = BinaryPrimitives.ReadUInt32LittleEndian(span[sizeof(uint)..(sizeof(uint) * 2)]),
                tag = (TagesListe)span[sizeof(uint) * 2]
            };
        }
    }

    [StructHelperBehavior(StructHelperSupport.BinaryListData)]
    public record struct PermissionsActuator : IData, IBinaryListData
    {
        public const int BinarySize = 1;

        /// <summary>
        /// Die Berechtigung, welches der Aktor begrenzen soll
        /// </summary>
        private GlobalEnums.KomponenteAktorBerechtigung _berechtigung;// <-- Größe 1

        public static int GetBinaryLength() => BinarySize;

        readonly int IData.GetBinaryLength() => GetBinaryLength();

        public PermissionsActuator()
        {
            // A default-constructed entry means "entry removed", not the enum's zero value.
            _berechtigung = GlobalEnums.KomponenteAktorBerechtigung.EintragEntfernt;
        }

        /// <summary>
        /// Achtung: Diese Methode kann i.d.R. keinen Opening-Mode auslösen
        /// </summary>
        /// <param name="ber"></param>
        public PermissionsActuator(DbModell.Einzelschliessung ber)
        {
            // Only the derived permission is set; a value that would trigger an opening mode is
            // never produced by GetBerechtigung.
            Berechtigung = GetBerechtigung(ber);
        }
        /// <summary>
        /// Ermittle anhand einer Einzelschließung die Berechtigung für einer Aktor in blueControl
        /// </summary>
        /// <param name="ber">Die Einzelschließung, welches <see cref="DbModell.Einzelschliessung.Komponente"/> geladen haben muss</param>
        /// <returns>Die relevante Berechtigung, welche es fest den Aktor gibt</returns>
        public static GlobalEnums.KomponenteAktorBerechtigung GetBerechtigung(DbModell.Einzelschliessung ber)
        {
			// Any status on the locking side (to be locked, on its way, failed, locked) wins over the
			// medium type and the permission kind, so a blocked assignment always yields Gesperrt.
			if (ber.Sperrstatus is GlobalEnums.BerechtigungsSperrStatus.SollGesperrtWerden or GlobalEnums.BerechtigungsSperrStatus.SperrungUnterwegs or GlobalEnums.BerechtigungsSperrStatus.SperrungFehler or GlobalEnums.BerechtigungsSperrStatus.Gesperrt)
				return GlobalEnums.KomponenteAktorBerechtigung.Gesperrt;


			// A general medium only passes a negative lock through as Gesperrt; every other
			// permission kind is removed from the actuator entry.
			if (ber.Schliessmedium.General)
            {
                return ber.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.NegativschliessungGhs ? GlobalEnums.KomponenteAktorBerechtigung.Gesperrt : GlobalEnums.KomponenteAktorBerechtigung.EintragEntfernt;
            }

            // A booked medium never gets a direct actuator entry here, whatever its permission
            // kind.
            if (ber.Schliessmedium.Aufbuchung)
            {
                return GlobalEnums.KomponenteAktorBerechtigung.EintragEntfernt;
            }

            GlobalEnums.KomponenteAktorBerechtigung neueBerechtigung;

            switch (ber.Berechtigungsart)
            {
                case GlobalEnums.BerechtigungsArtEinzelschliessung.KeineBerechtigung:
                    neueBerechtigung = GlobalEnums.KomponenteAktorBerechtigung.EintragEntfernt;
                    break;

                case GlobalEnums.BerechtigungsArtEinzelschliessung.EmaBerechtigungGhs:
                case GlobalEnums.BerechtigungsArtEinzelschliessung.EmaBerechtigungOffline:
                case GlobalEnums.BerechtigungsArtEinzelschliessung.EmaBerechtigungVn:
                case GlobalEnums.BerechtigungsArtEinzelschliessung.EmaBerechtigungOnLine:
                    neueBerechtigung = GlobalEnums.KomponenteAktorBerechtigung.RundUmDieUhr;
                    break;
                case GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp1:
                case GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp1:
                case GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp1:
                    neueBerechtigung = GlobalEnums.KomponenteAktorBerechtigung.ReferenzZp1;
                    break;
                case GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp2:
                case GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp2:
                case GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp2:
                    neueBerechtigung = GlobalEnums.KomponenteAktorBerechtigung.ReferenzZp2;
                    break;
                case GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp3:
                case GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp3:
                case GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp3:
                    neueBerechtigung = GlobalEnums.KomponenteAktorBerechtigung.ReferenzZp3;
                    break;

                case GlobalEnums.BerechtigungsArtEinzelschliessung.NegativschliessungGhs:
                    neueBerechtigung = GlobalEnums.KomponenteAktorBerechtigung.Gesperrt;
                    break;

                // Unlisted permission kinds, including future enum values, fall back to removing
                // the entry rather than granting access.
                default:
                    neueBerechtigung = GlobalEnums.KomponenteAktorBerechtigung.EintragEntfernt;
                    break;
            }

            return neueBerechtigung;
        }

        public GlobalEnums.KomponenteAktorBerechtigung Berechtigung { readonly get => _berechtigung; set => _berechtigung = value; }

        public readonly void ToSpan(Span<byte> span)
        {
            if (span.Length != BinarySize)
                throw new ConvertErrorInStructHelper();

            span[0] = (byte)Berechtigung;
        }

        public static PermissionsActuator FromSpan(in ReadOnlySpan<byte> span)
        {
            if (span.Length != BinarySize)
                throw new ConvertErrorInStructHelper();

            // The byte is cast without range checking, so unknown device values pass through as
            // undefined enum values.
            return new PermissionsActuator
            {
                Berechtigung = (GlobalEnums.KomponenteAktorBerechtigung)span[0]
            };
        }
    }

    public struct DfgKalenderEintrag : IData, IBinaryListData
    {
        /// <summary>
        /// Beginn des Kalenderzeitraumes. Angabe in Minuten-Schritten (blueEvo) seit 2019.
        /// <para>Standard 2019 = 0</para>
        /// </summary>
        public uint Beginn;
        /// <summary>
        /// Ablaufdatum des Kalenderzeitraumes. Angabe in Minuten-Schritten (blueEvo) seit 2019.
        /// <para>Standard 2019 = 0</para>
        /// </summary>
        public uint Ende;

        /// <summary>
        /// Dates before MinBlueEvoDate give a negative span that wraps around when cast to uint.
        /// </summary>
        public static DfgKalenderEintrag FromDates(DateOnly Beginn, DateOnly Ende)
        {
            uint beginn_uint, ende_uint;
            // Kalender Beginn im Datenformat des Endgerätes festlegen 
            beginn_uint = (uint)((Beginn.ToDateTime(TimeOnly.MinValue) - MinBlueEvoDate).Ticks / TimeSpan.TicksPerMinute);
            // Kalender-Ablauf im Datenformat des Endgerätes festlegen 
            ende_uint = (uint)((Ende.ToDateTime(TimeOnly.MaxValue) - MinBlueEvoDate).Ticks / TimeSpan.TicksPerMinute);

            return new DfgKalenderEintrag()
            {
                Beginn = beginn_uint,
                Ende = ende_uint
            };
        }

        /// <summary>
        /// Two 4-byte little-endian minute counts: Beginn at 0..4, Ende at 4..8.
        /// </summary>
        public static int GetBinaryLength() => 8;
        readonly int IData.GetBinaryLength() => GetBinaryLength();
        public void ToSpan(Span<byte> span)
        {
            if (span.Length != GetBinaryLength())
                throw new ConvertErrorInStructHelper();

            BinaryPrimitives.WriteUInt32LittleEndian(span[0..sizeof(uint)], Beginn);
            BinaryPrimitives.WriteUInt32LittleEndian(span[sizeof(uint)..(sizeof(uint) * 2)], Ende);
        }
        public static DfgKalenderEintrag FromSpan(in ReadOnlySpan<byte> span)
        {
            if (span.Length != GetBinaryLength())
                throw new ConvertErrorInStructHelper();

            return new DfgKalenderEintrag
            {
                Beginn = BinaryPrimitives.ReadUInt32LittleEndian(span[0..sizeof(uint)]),
                Ende = BinaryPrimitives.ReadUInt32LittleEndian(span[sizeof(uint)..(sizeof(uint) * 2)])
            };
        }
    }

    public struct StandardAccessEventPayload
    {
        /// <summary>
        /// 3 bytes of medium id followed by four single info bytes.
        /// </summary>
        public const int BinarySize = 7;
        public byte[] AccessMediumId; // 3 Bytes
        public byte InfoByte0;
        public byte InfoByte1;
        public byte InfoByte2;
        public byte InfoByte3;

        public readonly void ToSpan(in Span<byte> span)
        {
            if (span.Length != BinarySize)
                throw new ConvertErrorInStructHelper();

            // AccessMediumId must be exactly 3 bytes long; a longer array makes CopyTo throw and a
            // shorter one leaves stale bytes in the span.
            AccessMediumId.AsSpan().CopyTo(span[0..3]);
            span[3] = InfoByte0;
            span[4] = InfoByte1;
            span[5] = InfoByte2;
            span[6] = InfoByte3;
        }
    }
}

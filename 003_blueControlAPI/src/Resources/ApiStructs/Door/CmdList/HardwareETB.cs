namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;  // IReadOnlySet<>
using System.Collections.Immutable;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Helper;

[GeneratedCode ("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
    "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static partial class HardwareETB
{
    public const byte Id = 130;

    [GeneratedCode ("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
        "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class GetBatteryVoltages
    {
        public const byte Id = 1;
        public const ushort CmdCode = 0x8201;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];


        [GeneratedCode ("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
            "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData:
         IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 0;

            public ushort GetCmdCode ()
            {
                return CmdCode;
            }

            public int GetBinaryLength ()
            {
                return BinarySize;
            }

            public void ToSpan (Span<byte> writableSpan)
            {
                if (writableSpan.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
            }

            public static CmdData FromSpan (ReadOnlySpan<byte> buffer, out int bytesRead)
            {
                if (buffer.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();

                bytesRead = BinarySize;
                return FromSpan (buffer[..BinarySize]);
            }

            public static CmdData FromSpan (ReadOnlySpan<byte> buffer)
            {
                if (buffer.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                return new CmdData {
                };
            }


            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor (ComponentState componentState)
            {
                return GetAccessLevelsFor (componentState);
            }

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor (ComponentState componentState)
            {
                return componentState switch {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException (nameof (componentState), componentState,
                        $"Unknown Component State"),
                };
            }
        }


        [GeneratedCode ("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
            "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData:
         IApiDoorRespData<RespData>
        {
            public const int BinarySize = 2 + // ushort BatteryIdleVoltagemV
                                          2 + // ushort BatteryVoltageUnderLoadmV
                                          1 + // byte BatteryState
                                          1; // sbyte Temperature
            public required ushort BatteryIdleVoltagemV { get; init; } // [ uint16 ] U_BAT Leerlaufspannung; mV LSB
            public required ushort BatteryVoltageUnderLoadmV { get; init; } // [ uint16 ] U_BAT unter Last;   mV LSB
            public required byte BatteryState { get; init; } // [ uint8 ] Kapazitätsauslastung 0..100%
            public required sbyte Temperature { get; init; } // [ int8 ] Temperatur; deg C LSB-1

            public ushort GetCmdCode ()
            {
                return CmdCode;
            }

            public int GetBinaryLength ()
            {
                return BinarySize;
            }

            public void ToSpan (Span<byte> writableSpan)
            {
                if (writableSpan.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                StructHelper.WriteLittleEndian (BatteryIdleVoltagemV, writableSpan[..2]); // BatteryIdleVoltagemV
                StructHelper.WriteLittleEndian (BatteryVoltageUnderLoadmV, writableSpan[2..4]); // BatteryVoltageUnderLoadmV
                StructHelper.WriteLittleEndian (BatteryState, writableSpan[4..5]); // BatteryState
                StructHelper.WriteLittleEndian (Temperature, writableSpan[5..6]); // Temperature
            }

            public static RespData FromSpan (ReadOnlySpan<byte> buffer, out int bytesRead)
            {
                if (buffer.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();

                bytesRead = BinarySize;
                return FromSpan (buffer[..BinarySize]);
            }

            public static RespData FromSpan (ReadOnlySpan<byte> buffer)
            {
                if (buffer.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                return new RespData {
                    BatteryIdleVoltagemV =
                        StructHelper.ReadAsLittleEndian<ushort> (buffer[..2], true), // BatteryIdleVoltagemV
                    BatteryVoltageUnderLoadmV =
                        StructHelper.ReadAsLittleEndian<ushort> (buffer[2..4], true), // BatteryVoltageUnderLoadmV
                    BatteryState = StructHelper.ReadAsLittleEndian<byte> (buffer[4..5], true), // BatteryState
                    Temperature = StructHelper.ReadAsLittleEndian<sbyte> (buffer[5..6], false), // Temperature
                };
            }
        }
    }


    [GeneratedCode ("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
        "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class LadungszaehlerTest
    {
        public const byte Id = 2;
        public const ushort CmdCode = 0x8202;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];


        /// <summary>
        ///     Die Ladung mit dem niedrigeren Zählerstand wird abgebucht. Wenn der Zähler des Testladung
        ///     bereits voll ist, wird entladen. Wenn der Zähler bereits leer ist wird geladen.
        /// </summary>
        [GeneratedCode ("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
            "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData:
         IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 2 + // ushort DurationMs
                                          2 + // ushort ExpectedCharge
                                          2; // ushort AcceptableDeviationinPerCent
            public required ushort DurationMs { get; init; } // [ uint16 ] Dauer der Ladung in einem Zyklus; 8 bit BZRegister; ms
            public required ushort ExpectedCharge { get; init; } // [ uint16 ] Erwartete Ladung; 16 bit INT2 LSB; mAh
            public required ushort AcceptableDeviationinPerCent { get; init; } // [ uint16 ] Zulässige Abweichung wenn entladen wird wegen Test_ladung=1; 8 bit Register; %

            public ushort GetCmdCode ()
            {
                return CmdCode;
            }

            public int GetBinaryLength ()
            {
                return BinarySize;
            }

            public void ToSpan (Span<byte> writableSpan)
            {
                if (writableSpan.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                StructHelper.WriteLittleEndian (DurationMs, writableSpan[..2]); // DurationMs
                StructHelper.WriteLittleEndian (ExpectedCharge, writableSpan[2..4]); // ExpectedCharge
                StructHelper.WriteLittleEndian (AcceptableDeviationinPerCent, writableSpan[4..6]); // AcceptableDeviationinPerCent
            }

            public static CmdData FromSpan (ReadOnlySpan<byte> buffer, out int bytesRead)
            {
                if (buffer.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();

                bytesRead = BinarySize;
                return FromSpan (buffer[..BinarySize]);
            }

            public static CmdData FromSpan (ReadOnlySpan<byte> buffer)
            {
                if (buffer.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                return new CmdData {
                    DurationMs = StructHelper.ReadAsLittleEndian<ushort> (buffer[..2], true), // DurationMs
                    ExpectedCharge = StructHelper.ReadAsLittleEndian<ushort> (buffer[2..4], true), // ExpectedCharge
                    AcceptableDeviationinPerCent =
                        StructHelper.ReadAsLittleEndian<ushort> (buffer[4..6], true), // AcceptableDeviationinPerCent
                };
            }


            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor (ComponentState componentState)
            {
                return GetAccessLevelsFor (componentState);
            }

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor (ComponentState componentState)
            {
                return componentState switch {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException (nameof (componentState), componentState,
                        $"Unknown Component State"),
                };
            }
        }


        /// <summary>
        ///     Nach jedem Zyklus wird der Ladungsabbau gegen testData-> Mittlerer_Stromverbrauch zurückgerechnet. Der
        ///     Testzähler für die Testladung wird im EEPROM gespeichert und nur in Intervallen geschrieben auf Anforderung des ZEUS_.
        ///     Im Drpfall muss der Text_Ladungszähler beim Power-Up neu bestimmt werden. Anwahl erfolgt durch Modus_remote Bit 0
        ///     Escape: * ;-Daten abrufen; break wenn Ready-Flag vom ZEUS_ gesetzt ist.
        ///     UOUT2 schaltet 0.1*EC_Voll  als Test_ladungszähler ab, UOut3 schaltet 0,9 * EC_Voll ab schaltet um in den HPLS-Zustand. UOut4, , UOut5, , UOut6 schalten in 20% Stufen des Test_ladungszählers den Roboter 25, 50 und 75% Ladungszustand Ladezustand vor. 1, , UOut7 schaltet  1, bei 0,1, 0,2, EC, 0,3, 0,4, 0,5, 0,6, 0,7 0.8 * * EC_Voll.;
        /// </summary>
        [GeneratedCode ("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
            "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData:
         IApiDoorRespData<RespData>
        {
            public const int BinarySize = 2 + // ushort WithdrawnCharge
                                          1; // byte TestResult
            public required ushort WithdrawnCharge { get; init; } // [ uint16 ] abgebuchte Ladung in einem Zyklus; 16 bit Register, mAh
            public required byte TestResult { get; init; } // [ uint8 ] 

            public ushort GetCmdCode ()
            {
                return CmdCode;
            }

            public int GetBinaryLength ()
            {
                return BinarySize;
            }

            public void ToSpan (Span<byte> writableSpan)
            {
                if (writableSpan.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                StructHelper.WriteLittleEndian (WithdrawnCharge, writableSpan[..2]); // WithdrawnCharge
                StructHelper.WriteLittleEndian (TestResult, writableSpan[2..3]); // TestResult
            }

            public static RespData FromSpan (ReadOnlySpan<byte> buffer, out int bytesRead)
            {
                if (buffer.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();

                bytesRead = BinarySize;
                return FromSpan (buffer[..BinarySize]);
            }

            public static RespData FromSpan (ReadOnlySpan<byte> buffer)
            {
                if (buffer.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                return new RespData {
                    WithdrawnCharge = StructHelper.ReadAsLittleEndian<ushort> (buffer[..2], true), // WithdrawnCharge
                    TestResult = StructHelper.ReadAsLittleEndian<byte> (buffer[2..3], true), // TestResult
                };
            }
        }
    }


    [GeneratedCode ("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
        "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class RfTestVn
    {
        public const byte Id = 6;
        public const ushort CmdCode = 0x8206;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];

        [GeneratedCode ("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
            "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData:
         IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 2; // ushort TestCounter
            public required ushort TestCounter { get; init; } // [ uint16 ] Zahl von 1 HexFFFF;

            public ushort GetCmdCode ()
            {
                return CmdCode;
            }

            public int GetBinaryLength ()
            {
                return BinarySize;
            }

            public void ToSpan (Span<byte> writableSpan)
            {
                if (writableSpan.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                StructHelper.WriteLittleEndian (TestCounter, writableSpan[..2]); // TestCounter
            }

            public static CmdData FromSpan (ReadOnlySpan<byte> buffer, out int bytesRead)
            {
                if (buffer.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();

                bytesRead = BinarySize;
                return FromSpan (buffer[..BinarySize]);
            }

            public static CmdData FromSpan (ReadOnlySpan<byte> buffer)
            {
                if (buffer.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                return new CmdData {
                    TestCounter = StructHelper.ReadAsLittleEndian<ushort> (buffer[..2], true), // TestCounter
                };
            }


            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor (ComponentState componentState)
            {
                return GetAccessLevelsFor (componentState);
            }

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor (ComponentState componentState)
            {
                return componentState switch {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException (nameof (componentState), componentState,
                        $"Unknown Component State"),
                };
            }
        }


        /// <summary>
        ///     Der Testzähler muss in einem parallelen Zweisystem nachgeführt werden. Der Virtuelle Zähler vom ZEUS_ wird
        ///     runtergezählt. WENN der Zähler bei NULL angekommen ist, wird TestErfolgreich gesetzt. WENN der letzte CMD ohne
        ///     Erfolg anzeigt, dann muss der Test ausgebrochen werden und die Fehlermeldung zurück gegeben werden.
        /// </summary>
        [GeneratedCode ("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
            "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed partial record RespData:
         IApiDoorRespData<RespData>
        {
            public const int BinarySize = 0;
        }
    }
}

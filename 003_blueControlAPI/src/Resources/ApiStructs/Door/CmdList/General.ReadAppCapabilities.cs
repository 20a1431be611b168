using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.SourceGenerator;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList
{
    internal static partial class General
    {
        /// <summary>
        /// Klasse, die alle API-Strukturen enthält, die für das LeseAppFähigkeiten-Kommando benötigt werden.
        /// </summary>
        [ApiStructClass]
        [GenerateApiStructHelper]
        internal static partial class ReadAppCapabilities
        {
            /// <summary>ID der API-Strukturen.</summary>
            public const byte Id = 0x08;
            /// <summary>Kommando-Code, der den Commandcode für die API-Strukturen representiert.</summary>
            public const ushort CmdCode = DoorApiCmdCodes.CmdList.LeseAppFähigkeiten;

            /// <summary>
            /// All three access-level sets are empty for this command, one each for the production,
            /// blank and customer installation modes. Adding a level here changes who may send the
            /// read; the AccessLevelField attribute marks these fields for whatever collects them.
            /// </summary>
            [AccessLevelField()]
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = new HashSet<AccessLevel>() { }.ToImmutableHashSet();
            [AccessLevelField()]
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = new HashSet<AccessLevel>() { }.ToImmutableHashSet();
            [AccessLevelField()]
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = new HashSet<AccessLevel>() { }.ToImmutableHashSet();

            /// <summary>
            /// Die API-Struktur für die Daten des LeseAppFähigkeiten-Befehls.
            /// </summary>
            [ApiStruct(ApiId.CmdList2.Name, ApiId.CmdList2.Id, DoorApiCmdCodes.CmdList.LeseAppFähigkeiten, ByteLengthIs: ApiId.CmdList2.Length)]
            internal sealed partial record CmdData
            {
                
            }

            /// <summary>
            /// Die API-Struktur für die Rückmeldung des LeseAppFähigkeiten-Befehls.
            /// </summary>
            [ApiStruct(ApiId.CmdList2.Name, ApiId.CmdList2.Id, DoorApiCmdCodes.CmdList.LeseAppFähigkeiten, ByteLengthIs: ApiId.CmdList2.Response.Length)]
            internal sealed partial record RespData
            {
                /// <summary>
                /// 01: eine  Antriebslage
                /// 02: 2 Antriebslagen
                /// 03-FF: Reserve
                /// </summary>
                [ApiParameter(ApiId.CmdList2.Response.AnzahlAntriebslagen, TypeIs: OwnType.Uint8)]
                public required byte NumberOfActuators
                {
                    // Only 0x01 and 0x02 carry meaning. Any other value, including 0x00, falls
                    // outside the documented range, so callers should not treat it as a count.
                    get; init;
                }

                /// <summary>
                /// Ja: 0x01
                /// Nein: 0x00
                /// Reserve: 0x02-0xFF
                /// </summary>
                [ApiParameter(ApiId.CmdList2.Response.Akustikmeldung, TypeIs: OwnType.Uint8)]
                public required byte AcousticSignaling
                {
                    // Each yes/no field in this response uses 0x00 for no and 0x01 for yes. Values
                    // from 0x02 up are reserved, so a plain nonzero test would read a reserved
                    // value as yes.
                    get; init;
                }

                /// <summary>
                /// Ja: 0x01
                /// Nein: 0x00
                /// Reserve: 0x02-0xFF
                /// </summary>
                [ApiParameter(ApiId.CmdList2.Response.Optikmeldung, TypeIs: OwnType.Uint8)]
                public required byte OpticalSignaling
                {
                    get; init;
                }

                /// <summary>
                /// Ja: 0x01
                /// Nein: 0x00
                /// Reserve: 0x02-0xFF
                /// </summary>
                [ApiParameter(ApiId.CmdList2.Response.StandAlone_Control_Unit, TypeIs: OwnType.Uint8)]
                public required byte ControlUnitUsage
                {
                    // The property name differs from the parameter key StandAlone_Control_Unit.
                    // The key, not the property name, fixes the field's position in the response.
                    get; init;
                }

                /// <summary>
                /// Ja: 0x01
                /// Nein: 0x00
                /// Reserve: 0x02-0xFF
                /// </summary>
                [ApiParameter(ApiId.CmdList2.Response.StandAlone_PIN_Terminal, TypeIs: OwnType.Uint8)]
                public required byte PinTerminalUsage
                {
                    get; init;
                }

                /// <summary>
                /// 0x00: kein EMA-Support
                /// 0x01: VdS Klasse C
                /// 0x02: VdS Klasse D (OSA)
                /// 0x03: VdS Klasse D (Model Cast)
                /// 0x04: VdS Klasse B
                /// 0x05: Banksys-Standard
                /// 0x06: ROPEL
                /// 0x07: Bosys
                /// 0x08: Minikey Micros/Bosys
                /// 0x09: TiacTEC
                /// 0x0A: Hexi-Lock
                /// 0x0B: SafeFore
                /// 0x0C: Safeguard
                /// 0x0D - 0xFF: Reserviert
                /// </summary>
                [ApiParameter(ApiId.CmdList2.Response.EMA_Support, TypeIs: OwnType.Uint8)]
                public required byte EmaSupport
                {
                    // This is an enumeration code, not a flag. 0x00 means no alarm-system support,
                    // and codes from 0x0D up are reserved, so unknown values must be tolerated
                    // rather than mapped.
                    get; init;
                }

                /// <summary>
                /// 0: Nicht verfügbar,
                /// 1: Verfügbar
                /// Reserve: 2..255
                /// </summary>
                [ApiParameter(ApiId.CmdList2.Response.Relaisboxen_Verwendung, TypeIs: OwnType.Uint8)]
                public required byte RelayBoxesUsage
                {
                    // The documented values are 0 and 1 in decimal, which match the 0x00 and 0x01
                    // convention of the other flags.
                    get; init;
                }

                /// <summary>
                /// Ja: 0x01
                /// Nein: 0x00
                /// Reserve: 0x03-0xFF
                /// </summary>
                [ApiParameter(ApiId.CmdList2.Response.Permanentverriegelung, TypeIs: OwnType.Uint8)]
                public required byte PermanentUnlocking
                {
                    // The parameter key is Permanentverriegelung, while the property name says
                    // unlocking. The documented reserve range starts at 0x03 here, leaving 0x02
                    // unlisted.
                    get; init;
                }

                /// <summary>
                /// Ja: 0x01
                /// Nein: 0x00
                /// Reserve: 0x02-0xFF
                /// </summary>
                [ApiParameter(ApiId.CmdList2.Response.Praesenzerfassung, TypeIs: OwnType.Uint8)]
                public required byte PresenceAuthorisation
                {
                    // The parameter key is Praesenzerfassung, which the property name does not
                    // reflect. The field layout follows the key.
                    get; init;
                }

                /// <summary>
                /// Ja: 0x01
                /// Nein: 0x00
                /// Reserve: 0x02-0xFF
                /// </summary>
                [ApiParameter(ApiId.CmdList2.Response.Freie_Schliessfachwahl, TypeIs: OwnType.Uint8)]
                public required byte FreeChoiceOfLocker
                {
                    get; init;
                }

                /// <summary>
                /// Ja: 0x01
                /// Nein: 0x00
                /// Reserve: 0x02-0xFF
                /// </summary>
                [ApiParameter(ApiId.CmdList2.Response.Tursensor_Verwendung, TypeIs: OwnType.Uint8)]
                public required byte DoorStateDetection
                {
                    get; init;
                }

                /// <summary>
                /// Ja: 0x01
                /// Nein: 0x00
                /// Reserve: 0x02-0xFF
                /// </summary>
                [ApiParameter(ApiId.CmdList2.Response.Funkvernetzung, TypeIs: OwnType.Uint8)]
                public required byte WirelessNetworking
                {
                    get; init;
                }

                /// <summary>
                /// Ja: 0x01
                /// Nein: 0x00
                /// Reserve: 0x02-0xFF
                /// </summary>
                [ApiParameter(ApiId.CmdList2.Response.Batteriebetrieb, TypeIs: OwnType.Uint8)]
                public required byte BatteryManagment
                {
                    // This reports whether the lock runs on battery. It relates to
                    // MarkBatteryChange, which only makes sense for locks that report 0x01 here.
                    get; init;
                }

                /// <summary>
                /// Ja: 0x01
                /// Nein: 0x00
                /// Reserve: 0x02-0xFF
                /// </summary>
                [ApiParameter(ApiId.CmdList2.Response.MCUKeyStoreForTrATkXAKeyAvailable, TypeIs: OwnType.Uint8)]
                public required byte McuKeyStoreForTrATkXAKeyAvailable
                {
                    // A value of 0x01 reports that the lock's MCU key store holds the key this
                    // field names. 0x00 means it does not, and 0x02 and above are reserved.
                    get; init;
                }

                /// <summary>
                /// Reserve für die Zukunft.
                /// </summary>
                [ApiParameter(ApiId.CmdList2.Response.Reserve, TypeIs: OwnType.Uint8)]
                public required byte Reserve1
                {
                    // This reserved byte still counts toward the response length of
                    // ApiId.CmdList2.Response.Length. Removing it would shift the layout and break
                    // the length check.
                    get; init;
                }
            }
        }
    }
}

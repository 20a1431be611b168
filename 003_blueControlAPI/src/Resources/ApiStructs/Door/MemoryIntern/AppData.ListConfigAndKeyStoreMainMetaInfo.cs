using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;
/*
* This file is auto-generated, do not edit this manually. All changes will be overwritten on compile.
*/
using System;
using System.Collections.Immutable;

namespace blueControlAPI.Resources.ApiStructs.Door.MemoryIntern
{
    internal static partial class AppData
    {
        internal static partial class ListConfig
        {
            internal static partial class PermissionUID
            {
                public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1279)
                {
                    return data.Slice(1279 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1279)
                {
                    return data.Slice(1283 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1279)
                {
                    return data.Slice(1287 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }
            }

            internal static class PermissionActuator1
            {
                public const ushort _StartOffset = 1291;
                public const ushort StartBlockIndexList = 1291;
                public const ushort StartBlockIndexList_Length = 4;
                public const ushort NumberOfHeaderBlocks = 1295;
                public const ushort NumberOfHeaderBlocks_Length = 4;
                public const ushort NumberOfDataBlocks = 1299;
                public const ushort NumberOfDataBlocks_Length = 4;
                public const ushort _EndOffset = 1303;
                public const ushort _Length = 12;

                public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1291)
                {
                    return data.Slice(1291 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1291)
                {
                    return data.Slice(1295 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1291)
                {
                    return data.Slice(1299 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }
            }

            internal static class PermissionActuator2
            {
                public const ushort _StartOffset = 1303;
                public const ushort StartBlockIndexList = 1303;
                public const ushort StartBlockIndexList_Length = 4;
                public const ushort NumberOfHeaderBlocks = 1307;
                public const ushort NumberOfHeaderBlocks_Length = 4;
                public const ushort NumberOfDataBlocks = 1311;
                public const ushort NumberOfDataBlocks_Length = 4;
                public const ushort _EndOffset = 1315;
                public const ushort _Length = 12;

                public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1303)
                {
                    return data.Slice(1303 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1303)
                {
                    return data.Slice(1307 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1303)
                {
                    return data.Slice(1311 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }
            }

            internal static class ReservedEntry
            {
                public const ushort _StartOffset = 1315;
                public const ushort StartBlockIndexList = 1315;
                public const ushort StartBlockIndexList_Length = 4;
                public const ushort NumberOfHeaderBlocks = 1319;
                public const ushort NumberOfHeaderBlocks_Length = 4;
                public const ushort NumberOfDataBlocks = 1323;
                public const ushort NumberOfDataBlocks_Length = 4;
                public const ushort _EndOffset = 1327;
                public const ushort _Length = 12;

                public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1315)
                {
                    return data.Slice(1315 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1315)
                {
                    return data.Slice(1319 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1315)
                {
                    return data.Slice(1323 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }
            }

            internal static class PermissionRelayBoxes
            {
                public const ushort _StartOffset = 1327;
                public const ushort StartBlockIndexList = 1327;
                public const ushort StartBlockIndexList_Length = 4;
                public const ushort NumberOfHeaderBlocks = 1331;
                public const ushort NumberOfHeaderBlocks_Length = 4;
                public const ushort NumberOfDataBlocks = 1335;
                public const ushort NumberOfDataBlocks_Length = 4;
                public const ushort _EndOffset = 1339;
                public const ushort _Length = 12;

                public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1327)
                {
                    return data.Slice(1327 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1327)
                {
                    return data.Slice(1331 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1327)
                {
                    return data.Slice(1335 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }
            }

            internal static class GroupAccessActuator1
            {
                public const ushort _StartOffset = 1339;
                public const ushort StartBlockIndexList = 1339;
                public const ushort StartBlockIndexList_Length = 4;
                public const ushort NumberOfHeaderBlocks = 1343;
                public const ushort NumberOfHeaderBlocks_Length = 4;
                public const ushort NumberOfDataBlocks = 1347;
                public const ushort NumberOfDataBlocks_Length = 4;
                public const ushort _EndOffset = 1351;
                public const ushort _Length = 12;

                public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1339)
                {
                    return data.Slice(1339 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1339)
                {
                    return data.Slice(1343 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1339)
                {
                    return data.Slice(1347 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }
            }

            internal static class GroupAccessActuator2
            {
                public const ushort _StartOffset = 1351;
                public const ushort StartBlockIndexList = 1351;
                public const ushort StartBlockIndexList_Length = 4;
                public const ushort NumberOfHeaderBlocks = 1355;
                public const ushort NumberOfHeaderBlocks_Length = 4;
                public const ushort NumberOfDataBlocks = 1359;
                public const ushort NumberOfDataBlocks_Length = 4;
                public const ushort _EndOffset = 1363;
                public const ushort _Length = 12;

                public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1351)
                {
                    return data.Slice(1351 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1351)
                {
                    return data.Slice(1355 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1351)
                {
                    return data.Slice(1359 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }
            }

            internal static class IndividualAccesses
            {
                public const ushort _StartOffset = 1363;
                public const ushort StartBlockIndexList = 1363;
                public const ushort StartBlockIndexList_Length = 4;
                public const ushort NumberOfHeaderBlocks = 1367;
                public const ushort NumberOfHeaderBlocks_Length = 4;
                public const ushort NumberOfDataBlocks = 1371;
                public const ushort NumberOfDataBlocks_Length = 4;
                public const ushort _EndOffset = 1375;
                public const ushort _Length = 12;

                public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1363)
                {
                    return data.Slice(1363 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1363)
                {
                    return data.Slice(1367 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1363)
                {
                    return data.Slice(1371 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }
            }

            internal static class DayChanging
            {
                public const ushort _StartOffset = 1375;
                public const ushort StartBlockIndexList = 1375;
                public const ushort StartBlockIndexList_Length = 4;
                public const ushort NumberOfHeaderBlocks = 1379;
                public const ushort NumberOfHeaderBlocks_Length = 4;
                public const ushort NumberOfDataBlocks = 1383;
                public const ushort NumberOfDataBlocks_Length = 4;
                public const ushort _EndOffset = 1387;
                public const ushort _Length = 12;

                public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1375)
                {
                    return data.Slice(1375 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1375)
                {
                    return data.Slice(1379 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1375)
                {
                    return data.Slice(1383 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }
            }

            internal static class TimeProfiles
            {
                public const ushort _StartOffset = 1387;
                public const ushort StartBlockIndexList = 1387;
                public const ushort StartBlockIndexList_Length = 4;
                public const ushort NumberOfHeaderBlocks = 1391;
                public const ushort NumberOfHeaderBlocks_Length = 4;
                public const ushort NumberOfDataBlocks = 1395;
                public const ushort NumberOfDataBlocks_Length = 4;
                public const ushort _EndOffset = 1399;
                public const ushort _Length = 12;

                public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1387)
                {
                    return data.Slice(1387 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1387)
                {
                    return data.Slice(1391 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1387)
                {
                    return data.Slice(1395 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }
            }

            internal static class ExecutedLocalTransactions
            {
                public const ushort _StartOffset = 1399;
                public const ushort StartBlockIndexList = 1399;
                public const ushort StartBlockIndexList_Length = 4;
                public const ushort NumberOfHeaderBlocks = 1403;
                public const ushort NumberOfHeaderBlocks_Length = 4;
                public const ushort NumberOfDataBlocks = 1407;
                public const ushort NumberOfDataBlocks_Length = 4;
                public const ushort _EndOffset = 1411;
                public const ushort _Length = 12;

                public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1399)
                {
                    return data.Slice(1399 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1399)
                {
                    return data.Slice(1403 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1399)
                {
                    return data.Slice(1407 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }
            }

            internal static class ExecutedGlobalTransactions
            {
                public const ushort _StartOffset = 1411;
                public const ushort StartBlockIndexList = 1411;
                public const ushort StartBlockIndexList_Length = 4;
                public const ushort NumberOfHeaderBlocks = 1415;
                public const ushort NumberOfHeaderBlocks_Length = 4;
                public const ushort NumberOfDataBlocks = 1419;
                public const ushort NumberOfDataBlocks_Length = 4;
                public const ushort _EndOffset = 1423;
                public const ushort _Length = 12;

                public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1411)
                {
                    return data.Slice(1411 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1411)
                {
                    return data.Slice(1415 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1411)
                {
                    return data.Slice(1419 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }
            }

            internal static class ExecutedViralTransactions
            {
                public const ushort _StartOffset = 1423;
                public const ushort StartBlockIndexList = 1423;
                public const ushort StartBlockIndexList_Length = 4;
                public const ushort NumberOfHeaderBlocks = 1427;
                public const ushort NumberOfHeaderBlocks_Length = 4;
                public const ushort NumberOfDataBlocks = 1431;
                public const ushort NumberOfDataBlocks_Length = 4;
                public const ushort _EndOffset = 1435;
                public const ushort _Length = 12;

                public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1423)
                {
                    return data.Slice(1423 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1423)
                {
                    return data.Slice(1427 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1423)
                {
                    return data.Slice(1431 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }
            }

            internal static class BatteryManagement
            {
                public const ushort _StartOffset = 1435;
                public const ushort StartBlockIndexList = 1435;
                public const ushort StartBlockIndexList_Length = 4;
                public const ushort NumberOfHeaderBlocks = 1439;
                public const ushort NumberOfHeaderBlocks_Length = 4;
                public const ushort NumberOfDataBlocks = 1443;
                public const ushort NumberOfDataBlocks_Length = 4;
                public const ushort _EndOffset = 1447;
                public const ushort _Length = 12;

                public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1435)
                {
                    return data.Slice(1435 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1435)
                {
                    return data.Slice(1439 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1435)
                {
                    return data.Slice(1443 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }
            }

            internal static class VariableSystemData
            {
                public const ushort _StartOffset = 1447;
                public const ushort StartBlockIndexList = 1447;
                public const ushort StartBlockIndexList_Length = 4;
                public const ushort NumberOfHeaderBlocks = 1451;
                public const ushort NumberOfHeaderBlocks_Length = 4;
                public const ushort NumberOfDataBlocks = 1455;
                public const ushort NumberOfDataBlocks_Length = 4;
                public const ushort _EndOffset = 1459;
                public const ushort _Length = 12;

                public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1447)
                {
                    return data.Slice(1447 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1447)
                {
                    return data.Slice(1451 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1447)
                {
                    return data.Slice(1455 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }
            }

            internal static class DfgCalendar
            {
                public const ushort _StartOffset = 1459;
                public const ushort StartBlockIndexList = 1459;
                public const ushort StartBlockIndexList_Length = 4;
                public const ushort NumberOfHeaderBlocks = 1463;
                public const ushort NumberOfHeaderBlocks_Length = 4;
                public const ushort NumberOfDataBlocks = 1467;
                public const ushort NumberOfDataBlocks_Length = 4;
                public const ushort _EndOffset = 1471;
                public const ushort _Length = 12;

                public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1459)
                {
                    return data.Slice(1459 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1459)
                {
                    return data.Slice(1463 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }

                public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1459)
                {
                    return data.Slice(1467 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
                }
            }
        }

        internal static partial class KeyStoreMainMetaInfo
        {
            public const ushort _StartOffset = 1507;

            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [
                AccessLevel.ZweihandschalterReady,
                AccessLevel.ZweihandschalterSchaltung,
                AccessLevel.StarteingabeReady,
                AccessLevel.StarteingabeSchaltung,
                AccessLevel.KommandogeraetReady,
                AccessLevel.KommandogeraetSchaltung,
                AccessLevel.Betriebsart,
                AccessLevel.BetriebsartAutomatik,
                AccessLevel.AkkuLadestatus,
                AccessLevel.AkkuWarnung,
                AccessLevel.AkkuAbschaltung2,
                AccessLevel.AkkuAbschaltung3,
                AccessLevel.AkkuAbschaltung4,
                AccessLevel.AkkuAbschaltung5,
                AccessLevel.AkkuAbschaltung6,
                AccessLevel.AkkuAbschaltung7,
                AccessLevel.AkkuAbschaltung8,
                AccessLevel.AkkuAbschaltung9,
                AccessLevel.AkkuAbschaltung10,
                AccessLevel.AkkuAbschaltung11,
                AccessLevel.AkkuAbschaltung12,
                AccessLevel.AkkuEntstoerung1,
                AccessLevel.AkkuEntstoerung2,
                AccessLevel.AkkuEntstoerung3,
                AccessLevel.AkkuEntstoerung4,
                AccessLevel.AkkuEntstoerung5,
                AccessLevel.AkkuEntstoerung6,
                AccessLevel.AkkuEntstoerung7,
                AccessLevel.AkkuEntstoerung8,
                AccessLevel.AkkuEntstoerung9,
                AccessLevel.AkkuEntstoerung10,
                AccessLevel.AkkuEntstoerung11,
                AccessLevel.AkkuEntstoerung12,
                AccessLevel.AkkuAusschalten,
                AccessLevel.AkkuAnschalten
            ];

            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [
                AccessLevel.ZweihandschalterSchaltung,
                AccessLevel.StarteingabeSchaltung,
                AccessLevel.KommandogeraetSchaltung,
                AccessLevel.Betriebsart,
                AccessLevel.BetriebsartAutomatik,
                AccessLevel.AkkuAnschalten,
                AccessLevel.AkkuAusschalten,
                AccessLevel.AkkuServicetest,
                AccessLevel.AkkuServicetest1,
                AccessLevel.AkkuServicetest2,
                AccessLevel.AkkuServicetest3,
                AccessLevel.AkkuServicetest4,
                AccessLevel.AkkuServicetest5,
                AccessLevel.AkkuServicetest6,
                AccessLevel.AkkuServicetest7,
                AccessLevel.AkkuServicetest8,
                AccessLevel.AkkuServicetest9,
                AccessLevel.AkkuServicetest10,
                AccessLevel.AkkuServicetest11,
                AccessLevel.AkkuServicetest12,
                AccessLevel.AkkuEntstoerung1,
                AccessLevel.AkkuEntstoerung2,
                AccessLevel.AkkuEntstoerung3,
                AccessLevel.AkkuEntstoerung4,
                AccessLevel.AkkuEntstoerung5,
                AccessLevel.AkkuEntstoerung6,
                AccessLevel.AkkuEntstoerung7,
                AccessLevel.AkkuEntstoerung8,
                AccessLevel.AkkuEntstoerung9,
                AccessLevel.AkkuEntstoerung10,
                AccessLevel.AkkuEntstoerung11,
                AccessLevel.AkkuEntstoerung12
            ];

            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [
                AccessLevel.RohteileflussAnfordernReady,
                AccessLevel.RohteileflussAnfordern,
                AccessLevel.RohteileflussQuittierenReady,
                AccessLevel.RohteileflussQuittieren,
                AccessLevel.BereitSchlagendRein,
                AccessLevel.BereitSchlagendRein50Hz,
                AccessLevel.BereitSchlagendRein100Hz,
                AccessLevel.BereitWennFreigabeRein,
                AccessLevel.BereitWennFreigabeRein50Hz,
                AccessLevel.BereitWennFreigabeRein100Hz,
                AccessLevel.BereitSchlagendDurchUngesteuert,
                AccessLevel.BereitSchlagendDurchUngesteuert50Hz,
                AccessLevel.BereitSchlagendDurchUngesteuert100Hz,
                AccessLevel.BereitWennFreigabeDurchGesteuert,
                AccessLevel.BereitWennFreigabeDurchGesteuert50Hz,
                AccessLevel.BereitWennFreigabeDurchGesteuert100Hz,
                AccessLevel.Betriebsart,
                AccessLevel.BetriebsartAutomatik
            ];

            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [
                AccessLevel.BereitSchlagendRein,
                AccessLevel.BereitWennFreigabeRein,
                AccessLevel.BereitSchlagendDurchUngesteuert,
                AccessLevel.BereitWennFreigabeDurchGesteuert,
                AccessLevel.Betriebsart,
                AccessLevel.BetriebsartAutomatik
            ];

            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [
                AccessLevel.SichtschutzeinrichtungFreigabe,
                AccessLevel.Puls,
                AccessLevel.SchaltervorwahlAktiv,
                AccessLevel.Betriebsart,
                AccessLevel.BetriebsartAutomatik
            ];

            public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [
                AccessLevel.Puls,
                AccessLevel.SichtschutzeinrichtungFreigabe,
                AccessLevel.Betriebsart,
                AccessLevel.BetriebsartAutomatik
            ];

            public const ushort ChangeCtr = 1507;

            public const ushort ChangeCtr_Length = 2;

            public const ushort Reserved = 1605;

            public const ushort Reserved_Length = 16;

            public const ushort _EndOffset = 1621;

            public const ushort _Length = 114;

            public static ushort GetChangeCtrFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1507)
            {
                return data.Slice(1507 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
            }

            public static Array16 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1507)
            {
                return Array16.FromSpan(data.Slice(1605 - dataStartsAt, 16));
            }

            internal static class DivTKAOCKey
            {
                public const ushort _StartOffset = 1509;

                public const ushort EnableKeyEntry = 1509;

                public const ushort EnableKeyEntry_Length = 1;

                public const ushort KeyNoCek = 1510;

                public const ushort KeyNoCek_Length = 1;

                public const ushort KeyVerCek = 1511;

                public const ushort KeyVerCek_Length = 1;

                public const ushort KeyVerA = 1512;

                public const ushort KeyVerA_Length = 1;

                public const ushort KeyVerB = 1513;

                public const ushort KeyVerB_Length = 1;

                public const ushort KeyVerC = 1514;

                public const ushort KeyVerC_Length = 1;

                public const ushort _EndOffset = 1515;

                public const ushort _Length = 6;

                public static byte GetEnableKeyEntryFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1509)
                {
                    return data.Slice(1509 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
                }

                public static byte GetKeyNoCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1509)
                {
                    return data.Slice(1510 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
                }

                public static byte GetKeyVerCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1509)
                {
                    return data.Slice(1511 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
                }

                public static byte GetKeyVerAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1509)
                {
                    return data.Slice(1512 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
                }

                public static byte GetKeyVerBFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1509)
                {
                    return data.Slice(1513 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
                }

                public static byte GetKeyVerCFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1509)
                {
                    return data.Slice(1514 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
                }
            }

            internal static class TRATKXAKey
            {
                public const ushort _StartOffset = 1515;

                public const ushort EnableKeyEntry = 1515;

                public const ushort EnableKeyEntry_Length = 1;

                public const ushort KeyNoCek = 1516;

                public const ushort KeyNoCek_Length = 1;

                public const ushort KeyVerCek = 1517;

                public const ushort KeyVerCek_Length = 1;

                public const ushort KeyVerA = 1518;

                public const ushort KeyVerA_Length = 1;

                public const ushort KeyVerB = 1519;

                public const ushort KeyVerB_Length = 1;

                public const ushort KeyVerC = 1520;

                public const ushort KeyVerC_Length = 1;

                public const ushort _EndOffset = 1521;

                public const ushort _Length = 6;

                public static byte GetEnableKeyEntryFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1515)
                {
                    return data.Slice(1515 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
                }

                public static byte GetKeyNoCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1515)
                {
                    return data.Slice(1516 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
                }

                public static byte GetKeyVerCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1515)
                {
                    return data.Slice(1517 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
                }

                public static byte GetKeyVerAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1515)
                {
                    return data.Slice(1518 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
                }

                public static byte GetKeyVerBFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1515)
                {
                    return data.Slice(1519 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
                }

                public static byte GetKeyVerCFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1515)
                {
                    return data.Slice(1520 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
                }
            }

            internal static class DivTKABXPKey
            {
                public const ushort _StartOffset = 1521;

                public const ushort EnableKeyEntry = 1521;

                public const ushort EnableKeyEntry_Length = 1;

                public const ushort KeyNoCek = 1522;

                public const ushort KeyNoCek_Length = 1;

                public const ushort KeyVerCek = 1523;

                public const ushort KeyVerCek_Length = 1;

                public const ushort KeyVerA = 1524;

                public const ushort KeyVerA_Length = 1;

                public const ushort KeyVerB = 1525;

                public const ushort KeyVerB_Length = 1;

                public const ushort KeyVerC = 1526;

                public const ushort KeyVerC_Length = 1;

                public const ushort _EndOffset = 1527;

                public const ushort _Length = 6;

                public static byte GetEnableKeyEntryFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1521)
                {
                    return data.Slice(1521 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
                }

                public static byte GetKeyNoCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1521)
                {
                    return data.Slice(1522 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
                }

                public static byte GetKeyVerCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1521)
                {
                    return data.Slice(1523 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
                }

                public static byte GetKeyVerAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1521)
                {
                    return data.Slice(1524 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
                }

                public static byte GetKeyVerBFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1521)
                {
                    return data.Slice(1525 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
                }

                public static byte GetKeyVerCFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1521)
                {
                    return data.Slice(1526 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
                }
            }

            internal static partial class DivTKABEAKey
            {
                public const ushort _StartOffset = 1527;

                public const ushort EnableKeyEntry = 1527;

                public const ushort EnableKeyEntry_Length = 1;

                public const ushort KeyNoCek = 1528;

                public const ushort KeyNoCek_Length = 1;

                public const ushort KeyVerCek = 1529;

                public const ushort KeyVerCek_Length = 1;

                public const ushort KeyVerA = 1530;

                public const ushort KeyVerA_Length = 1;

                public const ushort KeyVerB = 1531;

                public const ushort KeyVerB_Length = 1;

                public const ushort KeyVerC = 1532;

                public const ushort KeyVerC_Length = 1;

                public const ushort _EndOffset = 1533;

                public const ushort _Length = 6;

                public static byte GetEnableKeyEntryFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1527)
                {
                    return data.Slice(1527 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
                }
            }
        }
    }
}

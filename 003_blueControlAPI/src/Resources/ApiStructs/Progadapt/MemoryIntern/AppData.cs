using System;
using System.Collections.Immutable;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Progadapt.Access;
using blueControlAPI.Resources.ApiStructs.Progadapt.Types;

namespace blueControlAPI.Resources.ApiStructs.Progadapt.MemoryIntern;

/// <summary>
/// Provides static access to structured data regions within application memory,
/// corresponding to proprietary communication protocols.
/// This class acts as a central container for defining offsets, lengths, and access levels,
/// and offering methods for reading data from RAM according to the defined memory map.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static class AppData
{
    /// <summary>
    /// General manufacturing data provided by the manufacturer. These values are only written in the factory.
    /// </summary>
    internal static class ManufacturingData
    {
        /// <summary>
        /// The offset of the first byte of this structure.
        /// </summary>
        public const ushort _StartOffset = 0;

        /// <summary>
        /// Default read access.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsDefaultR = ImmutableHashSet.Create(AccessLevel.Debug, AccessLevel.Reader);

        /// <summary>
        /// Default write access.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsDefaultW = ImmutableHashSet.Create(AccessLevel.Debug, AccessLevel.Reader);

        /// <summary>
        /// Product name. Unicode coded. If few characters are used, pad with 0.
        /// At this point, only English names should be used, no further coding like Hanza or Katakana.
        /// </summary>
        public const ushort ProductName = 0;
        public const ushort ProductName_Length = 64;

        /// <summary>
        /// World-wide unique identity addressing the reader.
        /// </summary>
        public const ushort LANBENEX = 64;
        public const ushort LANBENEX_Length = 4;

        /// <summary>
        /// Manufacturing time (UTC).
        /// </summary>
        public const ushort MfgTimeUtc = 68;
        public const ushort MfgTimeUtc_Length = 12;

        /// <summary>
        /// Software version after HW reset.
        /// </summary>
        public const ushort MfgSwVers = 80;
        public const ushort MfgSwVers_Length = 3;

        /// <summary>
        /// Hardware iteration.
        /// </summary>
        public const ushort HWIteration = 83;
        public const ushort HWIteration_Length = 1;

        /// <summary>
        /// Unique serial number of the reader. This is always displayed in order of significance from left to right when used for example in WHProg.Exe. (e.g. serial “0001020304” displayed “0001020304.”).
        /// </summary>
        public const ushort WHSeriennummer = 84;
        public const ushort WHSeriennummer_Length = 32;

        /// <summary>
        /// Clock deviation in ppm.
        /// </summary>
        public const ushort Gangabweichung = 116;
        public const ushort Gangabweichung_Length = 2;

        /// <summary>
        /// Additional software version(to 16:16:16 bit). Displayed as decimals with point. For example, the value 0x020A0400 is text-coded 02.10.04.
        /// </summary>
        public const ushort MfgSwAdditionalInfos = 118;
        public const ushort MfgSwAdditionalInfos_Length = 3;

        /// <summary>
        /// If not 0xA5, the PIC software is programmed initially.
        /// </summary>
        public const ushort MfgSwFlag = 121;
        public const ushort MfgSwFlag_Length = 1;

        /// <summary>
        /// Reserved.
        /// </summary>
        public const ushort Reserved = 122;
        public const ushort Reserved_Length = 25;

        /// <summary>
        /// The offset of the last byte of this structure.
        /// </summary>
        public const ushort _EndOffset = 147;

        /// <summary>
        /// The length of this structure.
        /// </summary>
        public const ushort _Length = 147;

        /// <summary>
        /// <para>Product name. Unicode coded. If few characters are used, pad with 0.
        /// At this point, only English names should be used, no further coding like Hanza or Katakana.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data Array64.</param>
        /// <returns><see cref="Array64"/> from the given values.</returns>
        public static Array64 GetProductNameFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0)
        {
            return Array64.FromSpan(data.Slice((ProductName - dataStartsAt), 64));
        }

        /// <summary>
        /// <para>World-wide unique identity addressing the reader.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="uint"/> from the given values.</returns>
        public static uint GetLANBENEXFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0)
        {
            return StructHelper.ReadAsLittleEndian<uint>(data.Slice((LANBENEX - dataStartsAt), 4), true);
        }

        /// <summary>
        /// <para>Manufacturing time (UTC).</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data Array12.</param>
        /// <returns><see cref="Array12"/> from the given values.</returns>
        public static Array12 GetMfgTimeUtcFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0)
        {
            return Array12.FromSpan(data.Slice((MfgTimeUtc - dataStartsAt), 12));
        }

        /// <summary>
        /// <para>Software version after HW reset.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data Array3.</param>
        /// <returns><see cref="Array3"/> from the given values.</returns>
        public static Array3 GetMfgSwVersFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0)
        {
            return Array3.FromSpan(data.Slice((MfgSwVers - dataStartsAt), 3));
        }

        /// <summary>
        /// <para>Hardware iteration.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetHWIterationFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((HWIteration - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Unique serial number of the reader. This is always displayed in order of significance from left to right when used for example in WHProg.Exe. (e.g. serial “0001020304” displayed “0001020304.”).</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data Array32.</param>
        /// <returns><see cref="Array32"/> from the given values.</returns>
        public static Array32 GetWHSeriennummerFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0)
        {
            return Array32.FromSpan(data.Slice((WHSeriennummer - dataStartsAt), 32));
        }

        /// <summary>
        /// <para>Clock deviation in ppm.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="short"/> from the given values.</returns>
        public static short GetGangabweichungFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0)
        {
            return StructHelper.ReadAsLittleEndian<short>(data.Slice((Gangabweichung - dataStartsAt), 2), false);
        }

        /// <summary>
        /// <para>Additional software version(to 16:16:16 bit). Displayed as decimals with point. For example, the value 0x020A0400 is text-coded 02.10.04.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data Array3.</param>
        /// <returns><see cref="Array3"/> from the given values.</returns>
        public static Array3 GetMfgSwAdditionalInfosFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0)
        {
            return Array3.FromSpan(data.Slice((MfgSwAdditionalInfos - dataStartsAt), 3));
        }

        /// <summary>
        /// <para>If not 0xA5, the PIC software is programmed initially.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetMfgSwFlagFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((MfgSwFlag - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Reserved.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data Array25.</param>
        /// <returns><see cref="Array25"/> from the given values.</returns>
        public static Array25 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0)
        {
            return Array25.FromSpan(data.Slice((Reserved - dataStartsAt), 25));
        }
    }

    /// <summary>
    /// Data provided by the GUI for the reader. Written in download mode.
    /// </summary>
    internal static class FrontendToReader
    {
        /// <summary>
        /// The offset of the first byte of this structure.
        /// </summary>
        public const ushort _StartOffset = 147;

        /// <summary>
        /// Default read access.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsDefaultR = ImmutableHashSet.Create(AccessLevel.Debug, AccessLevel.Reader);

        /// <summary>
        /// Default write access.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsDefaultW = ImmutableHashSet.Create(AccessLevel.Debug, AccessLevel.Reader);

        /// <summary>
        /// Power adapter protocol for C2 interface.
        /// </summary>
        public const ushort PoweradapterC2Switch = 147;
        public const ushort PoweradapterC2Switch_Length = 1;

        /// <summary>
        /// Control variable for power adapter protocol for C2 interface.
        /// </summary>
        public const ushort PoweradapterC2Var = 148;
        public const ushort PoweradapterC2Var_Length = 1;

        /// <summary>
        /// Demodulator gain while again synchronization after voltage changing.
        /// </summary>
        public const ushort PoweradapterDemodLowGain = 149;
        public const ushort PoweradapterDemodLowGain_Length = 1;

        /// <summary>
        /// Voltage for speed up power up in [100 mV].
        /// </summary>
        public const ushort PoweradapterInitVoltage = 150;
        public const ushort PoweradapterInitVoltage_Length = 2;

        /// <summary>
        /// Maximum current limit to use during power up [10 mA].
        /// </summary>
        public const ushort PoweradapterInitCurrentLimit = 152;
        public const ushort PoweradapterInitCurrentLimit_Length = 1;

        /// <summary>
        /// Time the init voltage should be on in [100 us].
        /// </summary>
        public const ushort PoweradapterInitDuration = 153;
        public const ushort PoweradapterInitDuration_Length = 2;

        /// <summary>
        /// Voltage level to use after power up in [100 mV]. Voltage level after power up in 10v steps.
        /// </summary>
        public const ushort PoweradapterVoltage = 155;
        public const ushort PoweradapterVoltage_Length = 2;

        /// <summary>
        /// Current limitation level to use after power up [10 mA].
        /// </summary>
        public const ushort PoweradapterCurrentLimit = 157;
        public const ushort PoweradapterCurrentLimit_Length = 1;

        /// <summary>
        /// Idle mode for C2 interface.
        /// </summary>
        public const ushort IdleModeC2Switch = 158;
        public const ushort IdleModeC2Switch_Length = 1;

        /// <summary>
        /// Control variables for idle mode for C2 interface.
        /// </summary>
        public const ushort IdleModeC2Var = 159;
        public const ushort IdleModeC2Var_Length = 1;

        /// <summary>
        /// Card mode for C2 interface.
        /// </summary>
        public const ushort CardModeC2Switch = 160;
        public const ushort CardModeC2Switch_Length = 1;

        /// <summary>
        /// Control variables for card mode for C2 interface.
        /// </summary>
        public const ushort CardModeC2Var = 161;
        public const ushort CardModeC2Var_Length = 1;

        /// <summary>
        /// Ping voltage for keep power up [100 mV].
        /// </summary>
        public const ushort PingVoltage = 162;
        public const ushort PingVoltage_Length = 2;

        /// <summary>
        /// Ping current [10 mA].
        /// </summary>
        public const ushort PingCurrentLimit = 164;
        public const ushort PingCurrentLimit_Length = 1;

        /// <summary>
        /// Ping duration at lowest voltage level [100 us].
        /// </summary>
        public const ushort PingDurationUs = 165;
        public const ushort PingDurationUs_Length = 2;

        /// <summary>
        /// Power up modulation transmitter configuration.
        /// </summary>
        public const ushort CardModeModulatorConfig = 167;
        public const ushort CardModeModulatorConfig_Length = 1;

        /// <summary>
        /// Power adapter modulation transmitter configuration.
        /// </summary>
        public const ushort PoweradapterModulatorConfig = 168;
        public const ushort PoweradapterModulatorConfig_Length = 1;

        /// <summary>
        /// Custom configuration of cylinder search.
        /// </summary>
        public const ushort CylinderSearchCustomParameters = 169;
        public const ushort CylinderSearchCustomParameters_Length = 1;

        /// <summary>
        /// Cylinder search power C2 switch.
        /// </summary>
        public const ushort CylinderSearchC2Switch = 170;
        public const ushort CylinderSearchC2Switch_Length = 1;

        /// <summary>
        /// Cylinder search power C2 variables.
        /// </summary>
        public const ushort CylinderSearchC2Var = 171;
        public const ushort CylinderSearchC2Var_Length = 1;

        /// <summary>
        /// Cylinder search power voltage.
        /// </summary>
        public const ushort CylinderSearchVoltage = 172;
        public const ushort CylinderSearchVoltage_Length = 2;

        /// <summary>
        /// Cylinder search power current limit.
        /// </summary>
        public const ushort CylinderSearchCurrentLimit = 174;
        public const ushort CylinderSearchCurrentLimit_Length = 1;

        /// <summary>
        /// Cylinder search detection threshold.
        /// </summary>
        public const ushort CylinderSearchDetectionVoltage = 175;
        public const ushort CylinderSearchDetectionVoltage_Length = 2;

        /// <summary>
        /// Reserved.
        /// </summary>
        public const ushort Reserved = 177;
        public const ushort Reserved_Length = 34;

        /// <summary>
        /// The offset of the last byte of this structure.
        /// </summary>
        public const ushort _EndOffset = 211;

        /// <summary>
        /// The length of this structure.
        /// </summary>
        public const ushort _Length = 64;

        /// <summary>
        /// <para>Power adapter protocol for C2 interface.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetPoweradapterC2SwitchFrom(ReadOnlySpan<byte> data, int dataStartsAt = 147)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((PoweradapterC2Switch - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Control variable for power adapter protocol for C2 interface.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetPoweradapterC2VarFrom(ReadOnlySpan<byte> data, int dataStartsAt = 147)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((PoweradapterC2Var - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Demodulator gain while again synchronization after voltage changing.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetPoweradapterDemodLowGainFrom(ReadOnlySpan<byte> data, int dataStartsAt = 147)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((PoweradapterDemodLowGain - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Voltage for speed up power up in [100 mV].</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="ushort"/> from the given values.</returns>
        public static ushort GetPoweradapterInitVoltageFrom(ReadOnlySpan<byte> data, int dataStartsAt = 147)
        {
            return StructHelper.ReadAsLittleEndian<ushort>(data.Slice((PoweradapterInitVoltage - dataStartsAt), 2), true);
        }

        /// <summary>
        /// <para>Maximum current limit to use during power up [10 mA].</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetPoweradapterInitCurrentLimitFrom(ReadOnlySpan<byte> data, int dataStartsAt = 147)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((PoweradapterInitCurrentLimit - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Time the init voltage should be on in [100 us].</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="ushort"/> from the given values.</returns>
        public static ushort GetPoweradapterInitDurationFrom(ReadOnlySpan<byte> data, int dataStartsAt = 147)
        {
            return StructHelper.ReadAsLittleEndian<ushort>(data.Slice((PoweradapterInitDuration - dataStartsAt), 2), true);
        }

        /// <summary>
        /// <para>Voltage level to use after power up in [100 mV]. Voltage level after power up in 10v steps.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="ushort"/> from the given values.</returns>
        public static ushort GetPoweradapterVoltageFrom(ReadOnlySpan<byte> data, int dataStartsAt = 147)
        {
            return StructHelper.ReadAsLittleEndian<ushort>(data.Slice((PoweradapterVoltage - dataStartsAt), 2), true);
        }

        /// <summary>
        /// <para>Current limitation level to use after power up [10 mA].</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetPoweradapterCurrentLimitFrom(ReadOnlySpan<byte> data, int dataStartsAt = 147)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((PoweradapterCurrentLimit - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Idle mode for C2 interface.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetIdleModeC2SwitchFrom(ReadOnlySpan<byte> data, int dataStartsAt = 147)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((IdleModeC2Switch - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Control variables for idle mode for C2 interface.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetIdleModeC2VarFrom(ReadOnlySpan<byte> data, int dataStartsAt = 147)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((IdleModeC2Var - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Card mode for C2 interface.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetCardModeC2SwitchFrom(ReadOnlySpan<byte> data, int dataStartsAt = 147)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((CardModeC2Switch - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Control variables for card mode for C2 interface.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetCardModeC2VarFrom(ReadOnlySpan<byte> data, int dataStartsAt = 147)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((CardModeC2Var - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Ping voltage for keep power up [100 mV].</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="ushort"/> from the given values.</returns>
        public static ushort GetPingVoltageFrom(ReadOnlySpan<byte> data, int dataStartsAt = 147)
        {
            return StructHelper.ReadAsLittleEndian<ushort>(data.Slice((PingVoltage - dataStartsAt), 2), true);
        }

        /// <summary>
        /// <para>Ping current [10 mA].</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetPingCurrentLimitFrom(ReadOnlySpan<byte> data, int dataStartsAt = 147)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((PingCurrentLimit - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Ping duration at lowest voltage level [100 us].</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="ushort"/> from the given values.</returns>
        public static ushort GetPingDurationUsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 147)
        {
            return StructHelper.ReadAsLittleEndian<ushort>(data.Slice((PingDurationUs - dataStartsAt), 2), true);
        }

        /// <summary>
        /// <para>Power up modulation transmitter configuration.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetCardModeModulatorConfigFrom(ReadOnlySpan<byte> data, int dataStartsAt = 147)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((CardModeModulatorConfig - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Power adapter modulation transmitter configuration.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetPoweradapterModulatorConfigFrom(ReadOnlySpan<byte> data, int dataStartsAt = 147)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((PoweradapterModulatorConfig - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Custom configuration of cylinder search.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetCylinderSearchCustomParametersFrom(ReadOnlySpan<byte> data, int dataStartsAt = 147)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((CylinderSearchCustomParameters - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Cylinder search power C2 switch.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetCylinderSearchC2SwitchFrom(ReadOnlySpan<byte> data, int dataStartsAt = 147)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((CylinderSearchC2Switch - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Cylinder search power C2 variables.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetCylinderSearchC2VarFrom(ReadOnlySpan<byte> data, int dataStartsAt = 147)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((CylinderSearchC2Var - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Cylinder search power voltage.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="ushort"/> from the given values.</returns>
        public static ushort GetCylinderSearchVoltageFrom(ReadOnlySpan<byte> data, int dataStartsAt = 147)
        {
            return StructHelper.ReadAsLittleEndian<ushort>(data.Slice((CylinderSearchVoltage - dataStartsAt), 2), true);
        }

        /// <summary>
        /// <para>Cylinder search power current limit.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetCylinderSearchCurrentLimitFrom(ReadOnlySpan<byte> data, int dataStartsAt = 147)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((CylinderSearchCurrentLimit - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Cylinder search detection threshold.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="ushort"/> from the given values.</returns>
        public static ushort GetCylinderSearchDetectionVoltageFrom(ReadOnlySpan<byte> data, int dataStartsAt = 147)
        {
            return StructHelper.ReadAsLittleEndian<ushort>(data.Slice((CylinderSearchDetectionVoltage - dataStartsAt), 2), true);
        }

        /// <summary>
        /// <para>Reserved.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data Array34.</param>
        /// <returns><see cref="Array34"/> from the given values.</returns>
        public static Array34 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 147)
        {
            return Array34.FromSpan(data.Slice((Reserved - dataStartsAt), 34));
        }
    }

    /// <summary>
    /// Data provided by the GUI for the reader. Written in download mode. Structure for extended connection parameters.
    /// </summary>
    internal static class DoorConnection
    {
        /// <summary>
        /// The offset of the first byte of this structure.
        /// </summary>
        public const ushort _StartOffset = 211;

        /// <summary>
        /// Default read access.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsDefaultR = ImmutableHashSet.Create(AccessLevel.Debug, AccessLevel.Reader);

        /// <summary>
        /// Default write access.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsDefaultW = ImmutableHashSet.Create(AccessLevel.Debug, AccessLevel.Reader);

        /// <summary>
        /// External polling transponder config. Changed to DoorConnection.PollingConfig.
        /// </summary>
        public const ushort AutoPollExtTransponderObsolet = 259;
        public const ushort AutoPollExtTransponderObsolet_Length = 1;

        /// <summary>
        /// Control parameter to disable card emulation mode override at external RF field (request to disable field by this controller). Supported by Hardware.ControlInterface version = 22. If 1, the reader won't switch to card emulation mode if there is an external RF field. The reader won't emulate any transponders. If 0, reader switches to card emulation mode to save power for its own needs if reader can't communicate with power adapter.
        /// </summary>
        public const ushort DisableCardEmulationOnExternalRf = 260;
        public const ushort DisableCardEmulationOnExternalRf_Length = 1;

        /// <summary>
        /// Reserved.
        /// </summary>
        public const ushort Reserve = 261;
        public const ushort Reserve_Length = 78;

        /// <summary>
        /// The offset of the last byte of this structure.
        /// </summary>
        public const ushort _EndOffset = 339;

        /// <summary>
        /// The length of this structure.
        /// </summary>
        public const ushort _Length = 128;

        /// <summary>
        /// <para>External polling transponder config. Changed to DoorConnection.PollingConfig.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetAutoPollExtTransponderObsoletFrom(ReadOnlySpan<byte> data, int dataStartsAt = 211)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((AutoPollExtTransponderObsolet - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Control parameter to disable card emulation mode override at external RF field (request to disable field by this controller). Supported by Hardware.ControlInterface version = 22. If 1, the reader won't switch to card emulation mode if there is an external RF field. The reader won't emulate any transponders. If 0, reader switches to card emulation mode to save power for its own needs if reader can't communicate with power adapter.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetDisableCardEmulationOnExternalRfFrom(ReadOnlySpan<byte> data, int dataStartsAt = 211)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((DisableCardEmulationOnExternalRf - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Reserved.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data Array78.</param>
        /// <returns><see cref="Array78"/> from the given values.</returns>
        public static Array78 GetReserveFrom(ReadOnlySpan<byte> data, int dataStartsAt = 211)
        {
            return Array78.FromSpan(data.Slice((Reserve - dataStartsAt), 78));
        }

        /// <summary>
        /// Structure: Extended connection parameters: Programming Connection.
        /// </summary>
        internal static class ProgrammingConnection
        {
            /// <summary>
            /// The offset of the first byte of this structure.
            /// </summary>
            public const ushort _StartOffset = 211;

            /// <summary>
            /// Parameters for connection establishment: Programming Connection.
            /// </summary>
            public const ushort WaitForPollingTimeMs = 211;
            public const ushort WaitForPollingTimeMs_Length = 2;

            /// <summary>
            /// For future use, no function yet.
            /// </summary>
            public const ushort Reserve1 = 213;
            public const ushort Reserve1_Length = 2;

            /// <summary>
            /// Parameters for negotiation of power supply (primarily for lift systems): Programming Connection.
            /// </summary>
            public const ushort WaitForPoweradapterTimeMs = 215;
            public const ushort WaitForPoweradapterTimeMs_Length = 2;

            /// <summary>
            /// Parameters for shutdown of power supply (primarily for lift systems): Programming Connection.
            /// </summary>
            public const ushort StopPoweradapterDelayTimeRfOnMs = 217;
            public const ushort StopPoweradapterDelayTimeRfOnMs_Length = 2;

            /// <summary>
            /// Parameters for shutdown of power supply (primarily for lift systems): Programming Connection.
            /// </summary>
            public const ushort StopPoweradapterDelayTimeRfOffMs = 219;
            public const ushort StopPoweradapterDelayTimeRfOffMs_Length = 2;

            /// <summary>
            /// For future use, no function yet.
            /// </summary>
            public const ushort Reserve2 = 221;
            public const ushort Reserve2_Length = 6;

            /// <summary>
            /// The offset of the last byte of this structure.
            /// </summary>
            public const ushort _EndOffset = 227;

            /// <summary>
            /// The length of this structure.
            /// </summary>
            public const ushort _Length = 16;

            /// <summary>
            /// <para>Parameters for connection establishment: Programming Connection.</para>
            /// </summary>
            /// <param name="data">Memory of the app.</param>
            /// <param name="dataStartsAt">Offset of the data.</param>
            /// <returns><see cref="ushort"/> from the given values.</returns>
            public static ushort GetWaitForPollingTimeMsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 211)
            {
                return StructHelper.ReadAsLittleEndian<ushort>(data.Slice((WaitForPollingTimeMs - dataStartsAt), 2), true);
            }

            /// <summary>
            /// <para>For future use, no function yet.</para>
            /// </summary>
            /// <param name="data">Memory of the app.</param>
            /// <param name="dataStartsAt">Offset of the data.</param>
            /// <returns><see cref="ushort"/> from the given values.</returns>
            public static ushort GetReserve1From(ReadOnlySpan<byte> data, int dataStartsAt = 211)
            {
                return StructHelper.ReadAsLittleEndian<ushort>(data.Slice((Reserve1 - dataStartsAt), 2), true);
            }

            /// <summary>
            /// <para>Parameters for negotiation of power supply (primarily for lift systems): Programming Connection.</para>
            /// </summary>
            /// <param name="data">Memory of the app.</param>
            /// <param name="dataStartsAt">Offset of the data.</param>
            /// <returns><see cref="ushort"/> from the given values.</returns>
            public static ushort GetWaitForPoweradapterTimeMsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 211)
            {
                return StructHelper.ReadAsLittleEndian<ushort>(data.Slice((WaitForPoweradapterTimeMs - dataStartsAt), 2), true);
            }

            /// <summary>
            /// <para>Parameters for shutdown of power supply (primarily for lift systems): Programming Connection.</para>
            /// </summary>
            /// <param name="data">Memory of the app.</param>
            /// <param name="dataStartsAt">Offset of the data.</param>
            /// <returns><see cref="ushort"/> from the given values.</returns>
            public static ushort GetStopPoweradapterDelayTimeRfOnMsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 211)
            {
                return StructHelper.ReadAsLittleEndian<ushort>(data.Slice((StopPoweradapterDelayTimeRfOnMs - dataStartsAt), 2), true);
            }

            /// <summary>
            /// <para>Parameters for shutdown of power supply (primarily for lift systems): Programming Connection.</para>
            /// </summary>
            /// <param name="data">Memory of the app.</param>
            /// <param name="dataStartsAt">Offset of the data.</param>
            /// <returns><see cref="ushort"/> from the given values.</returns>
            public static ushort GetStopPoweradapterDelayTimeRfOffMsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 211)
            {
                return StructHelper.ReadAsLittleEndian<ushort>(data.Slice((StopPoweradapterDelayTimeRfOffMs - dataStartsAt), 2), true);
            }

            /// <summary>
            /// <para>For future use, no function yet.</para>
            /// </summary>
            /// <param name="data">Memory of the app.</param>
            /// <param name="dataStartsAt">Offset of the data Array6.</param>
            /// <returns><see cref="Array6"/> from the given values.</returns>
            public static Array6 GetReserve2From(ReadOnlySpan<byte> data, int dataStartsAt = 211)
            {
                return Array6.FromSpan(data.Slice((Reserve2 - dataStartsAt), 6));
            }
        }

        /// <summary>
        /// Structure: Extended connection parameters: Reader only Connection.
        /// </summary>
        internal static class ReaderOnlyConnection
        {
            /// <summary>
            /// The offset of the first byte of this structure.
            /// </summary>
            public const ushort _StartOffset = 227;

            /// <summary>
            /// Parameters for connection establishment: Reader only Connection.
            /// </summary>
            public const ushort WaitForPollingTimeMs = 227;
            public const ushort WaitForPollingTimeMs_Length = 2;

            /// <summary>
            /// For future use, no function yet.
            /// </summary>
            public const ushort Reserve = 229;
            public const ushort Reserve_Length = 14;

            /// <summary>
            /// The offset of the last byte of this structure.
            /// </summary>
            public const ushort _EndOffset = 243;

            /// <summary>
            /// The length of this structure.
            /// </summary>
            public const ushort _Length = 16;

            /// <summary>
            /// <para>Parameters for connection establishment: Reader only Connection.</para>
            /// </summary>
            /// <param name="data">Memory of the app.</param>
            /// <param name="dataStartsAt">Offset of the data.</param>
            /// <returns><see cref="ushort"/> from the given values.</returns>
            public static ushort GetWaitForPollingTimeMsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 227)
            {
                return StructHelper.ReadAsLittleEndian<ushort>(data.Slice((WaitForPollingTimeMs - dataStartsAt), 2), true);
            }

            /// <summary>
            /// <para>For future use, no function yet.</para>
            /// </summary>
            /// <param name="data">Memory of the app.</param>
            /// <param name="dataStartsAt">Offset of the data Array14.</param>
            /// <returns><see cref="Array14"/> from the given values.</returns>
            public static Array14 GetReserveFrom(ReadOnlySpan<byte> data, int dataStartsAt = 227)
            {
                return Array14.FromSpan(data.Slice((Reserve - dataStartsAt), 14));
            }
        }

        /// <summary>
        /// Structure: Extended connection parameters: Poweradapter Connection.
        /// </summary>
        internal static class PoweradapterConnection
        {
            /// <summary>
            /// The offset of the first byte of this structure.
            /// </summary>
            public const ushort _StartOffset = 243;

            /// <summary>
            /// Parameters for shutdown of power supply (primarily for lift systems): Poweradapter connection.
            /// </summary>
            public const ushort StopPoweradapterDelayTimeRfOnMs = 243;
            public const ushort StopPoweradapterDelayTimeRfOnMs_Length = 2;

            /// <summary>
            /// Parameters for negotiation of power supply (primarily for lift systems): Poweradapter connection.
            /// </summary>
            public const ushort WaitForPoweradapterTimeMs = 245;
            public const ushort WaitForPoweradapterTimeMs_Length = 2;

            /// <summary>
            /// Parameters for shutdown of power supply (primarily for lift systems): Poweradapter connection.
            /// </summary>
            public const ushort StopPoweradapterDelayTimeRfOffMs = 247;
            public const ushort StopPoweradapterDelayTimeRfOffMs_Length = 2;

            /// <summary>
            /// For future use, no function yet.
            /// </summary>
            public const ushort Reserve = 249;
            public const ushort Reserve_Length = 10;

            /// <summary>
            /// The offset of the last byte of this structure.
            /// </summary>
            public const ushort _EndOffset = 259;

            /// <summary>
            /// The length of this structure.
            /// </summary>
            public const ushort _Length = 16;

            /// <summary>
            /// <para>Parameters for shutdown of power supply (primarily for lift systems): Poweradapter connection.</para>
            /// </summary>
            /// <param name="data">Memory of the app.</param>
            /// <param name="dataStartsAt">Offset of the data.</param>
            /// <returns><see cref="ushort"/> from the given values.</returns>
            public static ushort GetStopPoweradapterDelayTimeRfOnMsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 243)
            {
                return StructHelper.ReadAsLittleEndian<ushort>(data.Slice((StopPoweradapterDelayTimeRfOnMs - dataStartsAt), 2), true);
            }

            /// <summary>
            /// <para>Parameters for negotiation of power supply (primarily for lift systems): Poweradapter connection.</para>
            /// </summary>
            /// <param name="data">Memory of the app.</param>
            /// <param name="dataStartsAt">Offset of the data.</param>
            /// <returns><see cref="ushort"/> from the given values.</returns>
            public static ushort GetWaitForPoweradapterTimeMsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 243)
            {
                return StructHelper.ReadAsLittleEndian<ushort>(data.Slice((WaitForPoweradapterTimeMs - dataStartsAt), 2), true);
            }

            /// <summary>
            /// <para>Parameters for shutdown of power supply (primarily for lift systems): Poweradapter connection.</para>
            /// </summary>
            /// <param name="data">Memory of the app.</param>
            /// <param name="dataStartsAt">Offset of the data.</param>
            /// <returns><see cref="ushort"/> from the given values.</returns>
            public static ushort GetStopPoweradapterDelayTimeRfOffMsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 243)
            {
                return StructHelper.ReadAsLittleEndian<ushort>(data.Slice((StopPoweradapterDelayTimeRfOffMs - dataStartsAt), 2), true);
            }

            /// <summary>
            /// <para>For future use, no function yet.</para>
            /// </summary>
            /// <param name="data">Memory of the app.</param>
            /// <param name="dataStartsAt">Offset of the data Array10.</param>
            /// <returns><see cref="Array10"/> from the given values.</returns>
            public static Array10 GetReserveFrom(ReadOnlySpan<byte> data, int dataStartsAt = 243)
            {
                return Array10.FromSpan(data.Slice((Reserve - dataStartsAt), 10));
            }
        }
    }

    /// <summary>
    /// This structure keeps the FPGA configuration and the localization for the FPGA load function.
    /// </summary>
    internal static class Fpga
    {
        /// <summary>
        /// The offset of the first byte of this structure.
        /// </summary>
        public const ushort _StartOffset = 339;

        /// <summary>
        /// Default read access.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsDefaultR = ImmutableHashSet.Create(AccessLevel.Debug, AccessLevel.Bootloader);

        /// <summary>
        /// Default write access.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsDefaultW = ImmutableHashSet.Create(AccessLevel.Debug, AccessLevel.Bootloader);

        /// <summary>
        /// Mask for Configuraiton Word required for reader software update.
        /// </summary>
        public const ushort UpdateRequired = 339;
        public const ushort UpdateRequired_Length = 1;

        /// <summary>
        /// Mask for Configuraiton Word required for reader software update.
        /// </summary>
        public const ushort UpdateStatus = 340;
        public const ushort UpdateStatus_Length = 4;

        /// <summary>
        /// Mask for configuration word that causes FPGA pin indication.
        /// </summary>
        public const ushort FpgaTestpin0 = 344;
        public const ushort FpgaTestpin0_Length = 1;

        /// <summary>
        /// Mask for configuration word that causes FPGA pin indication.
        /// </summary>
        public const ushort FpgaTestpin1 = 345;
        public const ushort FpgaTestpin1_Length = 1;

        /// <summary>
        /// Mask for configuration word that causes FPGA pin indication.
        /// </summary>
        public const ushort FpgaTestpin2 = 346;
        public const ushort FpgaTestpin2_Length = 1;

        /// <summary>
        /// Mask for configuration word that causes FPGA pin indication.
        /// </summary>
        public const ushort FpgaTestpin3 = 347;
        public const ushort FpgaTestpin3_Length = 1;

        /// <summary>
        /// Reserve.
        /// </summary>
        public const ushort Reserve = 348;
        public const ushort Reserve_Length = 7;

        /// <summary>
        /// The offset of the last byte of this structure.
        /// </summary>
        public const ushort _EndOffset = 355;

        /// <summary>
        /// The length of this structure.
        /// </summary>
        public const ushort _Length = 16;

        /// <summary>
        /// <para>Mask for Configuraiton Word required for reader software update.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetUpdateRequiredFrom(ReadOnlySpan<byte> data, int dataStartsAt = 339)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((UpdateRequired - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Mask for Configuraiton Word required for reader software update.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="uint"/> from the given values.</returns>
        public static uint GetUpdateStatusFrom(ReadOnlySpan<byte> data, int dataStartsAt = 339)
        {
            return StructHelper.ReadAsLittleEndian<uint>(data.Slice((UpdateStatus - dataStartsAt), 4), true);
        }

        /// <summary>
        /// <para>Mask for configuration word that causes FPGA pin indication.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetFpgaTestpin0From(ReadOnlySpan<byte> data, int dataStartsAt = 339)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((FpgaTestpin0 - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Mask for configuration word that causes FPGA pin indication.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetFpgaTestpin1From(ReadOnlySpan<byte> data, int dataStartsAt = 339)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((FpgaTestpin1 - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Mask for configuration word that causes FPGA pin indication.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetFpgaTestpin2From(ReadOnlySpan<byte> data, int dataStartsAt = 339)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((FpgaTestpin2 - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Mask for configuration word that causes FPGA pin indication.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetFpgaTestpin3From(ReadOnlySpan<byte> data, int dataStartsAt = 339)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((FpgaTestpin3 - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Reserve.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data Array7.</param>
        /// <returns><see cref="Array7"/> from the given values.</returns>
        public static Array7 GetReserveFrom(ReadOnlySpan<byte> data, int dataStartsAt = 339)
        {
            return Array7.FromSpan(data.Slice((Reserve - dataStartsAt), 7));
        }
    }

    /// <summary>
    /// This structure describes the USB enumeration.
    /// </summary>
    internal static class Usb
    {
        /// <summary>
        /// The offset of the first byte of this structure.
        /// </summary>
        public const ushort _StartOffset = 355;

        /// <summary>
        /// Default read access.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsDefaultR = ImmutableHashSet.Create(AccessLevel.Debug, AccessLevel.Bootloader);

        /// <summary>
        /// Default write access.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsDefaultW = ImmutableHashSet.Create(AccessLevel.Debug, AccessLevel.Bootloader);

        /// <summary>
        /// USB Serial number configuration.
        /// </summary>
        public const ushort UsbSerialNumberConfig = 355;
        public const ushort UsbSerialNumberConfig_Length = 1;

        /// <summary>
        /// Port type of USB Debug CDC COM Port in remote operation. (RemoteCmdPort refers to FunctionHwVersion 30 and higher).
        /// </summary>
        public const ushort UsbDebugPortConfig = 356;
        public const ushort UsbDebugPortConfig_Length = 1;

        /// <summary>
        /// Direct channel to bridged COM Port via USB Bridge on this side (RemoteCmdPort refers to FunctionHwVersion 30 and higher). Default is 7.
        /// </summary>
        public const ushort UsbDebugChannel = 357;
        public const ushort UsbDebugChannel_Length = 1;

        /// <summary>
        /// Reserve.
        /// </summary>
        public const ushort Reserve = 358;
        public const ushort Reserve_Length = 13;

        /// <summary>
        /// The offset of the last byte of this structure.
        /// </summary>
        public const ushort _EndOffset = 371;

        /// <summary>
        /// The length of this structure.
        /// </summary>
        public const ushort _Length = 16;

        /// <summary>
        /// <para>USB Serial number configuration.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetUsbSerialNumberConfigFrom(ReadOnlySpan<byte> data, int dataStartsAt = 355)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((UsbSerialNumberConfig - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Port type of USB Debug CDC COM Port in remote operation. (RemoteCmdPort refers to FunctionHwVersion 30 and higher).</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetUsbDebugPortConfigFrom(ReadOnlySpan<byte> data, int dataStartsAt = 355)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((UsbDebugPortConfig - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Direct channel to bridged COM Port via USB Bridge on this side (RemoteCmdPort refers to FunctionHwVersion 30 and higher). Default is 7.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetUsbDebugChannelFrom(ReadOnlySpan<byte> data, int dataStartsAt = 355)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((UsbDebugChannel - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Reserve.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data Array13.</param>
        /// <returns><see cref="Array13"/> from the given values.</returns>
        public static Array13 GetReserveFrom(ReadOnlySpan<byte> data, int dataStartsAt = 355)
        {
            return Array13.FromSpan(data.Slice((Reserve - dataStartsAt), 13));
        }
    }

    /// <summary>
    /// Structure to host additional manufacturing data. Those may be fingerprints, responses or finally manufacturing deviations to the reader.
    /// </summary>
    internal static class ManufacturingDataExtern
    {
        /// <summary>
        /// The offset of the first byte of this structure.
        /// </summary>
        public const ushort _StartOffset = 371;

        /// <summary>
        /// Default read access.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsDefaultR = ImmutableHashSet.Create(AccessLevel.Debug, AccessLevel.Bootloader);

        /// <summary>
        /// Default write access.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsDefaultW = ImmutableHashSet.Create(AccessLevel.Debug, AccessLevel.Bootloader);

        /// <summary>
        /// Sap manufacturing article number.
        /// </summary>
        public const ushort SapMaterialNummer = 371;
        public const ushort SapMaterialNummer_Length = 7;

        /// <summary>
        /// Sap struct supplier number.
        /// </summary>
        public const ushort SapLieferantenNummer = 378;
        public const ushort SapLieferantenNummer_Length = 7;

        /// <summary>
        /// Maker serial number.
        /// </summary>
        public const ushort FertigerSerienNummer = 385;
        public const ushort FertigerSerienNummer_Length = 10;

        /// <summary>
        /// Manufacturing date (WWYY).
        /// </summary>
        public const ushort Fertigungsdatum = 395;
        public const ushort Fertigungsdatum_Length = 4;

        /// <summary>
        /// version of drawing mechanics.
        /// </summary>
        public const ushort VersionsstandZeichnung = 399;
        public const ushort VersionsstandZeichnung_Length = 20;

        /// <summary>
        /// version state electronic scheme.
        /// </summary>
        public const ushort VersionsstandHardware = 419;
        public const ushort VersionsstandHardware_Length = 20;

        /// <summary>
        /// version state software/firmware.
        /// </summary>
        public const ushort VersionsstandFirmware = 439;
        public const ushort VersionsstandFirmware_Length = 20;

        public const ushort VersionsstandFertigungsvorschrift = 459;
        public const ushort VersionsstandFertigungsvorschrift_Length = 20;

        public const ushort VersionsstandPruefvorschrift = 479;
        public const ushort VersionsstandPruefvorschrift_Length = 20;

        public const ushort VersionsstandPruefzubehoer = 499;
        public const ushort VersionsstandPruefzubehoer_Length = 20;

        /// <summary>
        /// reserved.
        /// </summary>
        public const ushort Reserve = 519;
        public const ushort Reserve_Length = 100;

        /// <summary>
        /// This area is freely usable. It is stored in hex code. For example, a part number is not hex-coded (e.g. 51C0 9FF9: 0x51 0xC0 0x9F 0xF9 is  “Q” “À” “Ÿ” “ù”  instead of “51C09FF9“).
        /// </summary>
        public const ushort Fertigungsmesswerte = 619;
        public const ushort Fertigungsmesswerte_Length = 256;

        /// <summary>
        /// The offset of the last byte of this structure.
        /// </summary>
        public const ushort _EndOffset = 875;

        /// <summary>
        /// The length of this structure.
        /// </summary>
        public const ushort _Length = 504;

        /// <summary>
        /// <para>Sap manufacturing article number.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data Array7.</param>
        /// <returns><see cref="Array7"/> from the given values.</returns>
        public static Array7 GetSapMaterialNummerFrom(ReadOnlySpan<byte> data, int dataStartsAt = 371)
        {
            return Array7.FromSpan(data.Slice((SapMaterialNummer - dataStartsAt), 7));
        }

        /// <summary>
        /// <para>Sap struct supplier number.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data Array7.</param>
        /// <returns><see cref="Array7"/> from the given values.</returns>
        public static Array7 GetSapLieferantenNummerFrom(ReadOnlySpan<byte> data, int dataStartsAt = 371)
        {
            return Array7.FromSpan(data.Slice((SapLieferantenNummer - dataStartsAt), 7));
        }

        /// <summary>
        /// <para>Maker serial number.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data Array10.</param>
        /// <returns><see cref="Array10"/> from the given values.</returns>
        public static Array10 GetFertigerSerienNummerFrom(ReadOnlySpan<byte> data, int dataStartsAt = 371)
        {
            return Array10.FromSpan(data.Slice((FertigerSerienNummer - dataStartsAt), 10));
        }

        /// <summary>
        /// <para>Manufacturing date (WWYY).</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data Array4.</param>
        /// <returns><see cref="Array4"/> from the given values.</returns>
        public static Array4 GetFertigungsdatumFrom(ReadOnlySpan<byte> data, int dataStartsAt = 371)
        {
            return Array4.FromSpan(data.Slice((Fertigungsdatum - dataStartsAt), 4));
        }

        /// <summary>
        /// <para>version of drawing mechanics.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data Array20.</param>
        /// <returns><see cref="Array20"/> from the given values.</returns>
        public static Array20 GetVersionsstandZeichnungFrom(ReadOnlySpan<byte> data, int dataStartsAt = 371)
        {
            return Array20.FromSpan(data.Slice((VersionsstandZeichnung - dataStartsAt), 20));
        }

        /// <summary>
        /// <para>version state electronic scheme.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data Array20.</param>
        /// <returns><see cref="Array20"/> from the given values.</returns>
        public static Array20 GetVersionsstandHardwareFrom(ReadOnlySpan<byte> data, int dataStartsAt = 371)
        {
            return Array20.FromSpan(data.Slice((VersionsstandHardware - dataStartsAt), 20));
        }

        /// <summary>
        /// <para>version state software/firmware.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data Array20.</param>
        /// <returns><see cref="Array20"/> from the given values.</returns>
        public static Array20 GetVersionsstandFirmwareFrom(ReadOnlySpan<byte> data, int dataStartsAt = 371)
        {
            return Array20.FromSpan(data.Slice((VersionsstandFirmware - dataStartsAt), 20));
        }

        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data Array20.</param>
        /// <returns><see cref="Array20"/> from the given values.</returns>
        public static Array20 GetVersionsstandFertigungsvorschriftFrom(ReadOnlySpan<byte> data, int dataStartsAt = 371)
        {
            return Array20.FromSpan(data.Slice((VersionsstandFertigungsvorschrift - dataStartsAt), 20));
        }

        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data Array20.</param>
        /// <returns><see cref="Array20"/> from the given values.</returns>
        public static Array20 GetVersionsstandPruefvorschriftFrom(ReadOnlySpan<byte> data, int dataStartsAt = 371)
        {
            return Array20.FromSpan(data.Slice((VersionsstandPruefvorschrift - dataStartsAt), 20));
        }

        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data Array20.</param>
        /// <returns><see cref="Array20"/> from the given values.</returns>
        public static Array20 GetVersionsstandPruefzubehoerFrom(ReadOnlySpan<byte> data, int dataStartsAt = 371)
        {
            return Array20.FromSpan(data.Slice((VersionsstandPruefzubehoer - dataStartsAt), 20));
        }

        /// <summary>
        /// <para>reserved.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data Array100.</param>
        /// <returns><see cref="Array100"/> from the given values.</returns>
        public static Array100 GetReserveFrom(ReadOnlySpan<byte> data, int dataStartsAt = 371)
        {
            return Array100.FromSpan(data.Slice((Reserve - dataStartsAt), 100));
        }

        /// <summary>
        /// <para>This area is freely usable. It is stored in hex code. For example, a part number is not hex-coded (e.g. 51C0 9FF9: 0x51 0xC0 0x9F 0xF9 is  “Q” “À” “Ÿ” “ù”  instead of “51C09FF9“).</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data Array256.</param>
        /// <returns><see cref="Array256"/> from the given values.</returns>
        public static Array256 GetFertigungsmesswerteFrom(ReadOnlySpan<byte> data, int dataStartsAt = 371)
        {
            return Array256.FromSpan(data.Slice((Fertigungsmesswerte - dataStartsAt), 256));
        }
    }

    /// <summary>
    /// Conecction to transponder.
    /// </summary>
    internal static class TranspConnection
    {
        /// <summary>
        /// The offset of the first byte of this structure.
        /// </summary>
        public const ushort _StartOffset = 875;

        /// <summary>
        /// Default read access.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsDefaultR = ImmutableHashSet.Create(AccessLevel.Debug, AccessLevel.Bootloader);

        /// <summary>
        /// Default write access.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsDefaultW = ImmutableHashSet.Create(AccessLevel.Debug, AccessLevel.Bootloader);

        /// <summary>
        /// Auto disable field if no transponder found within the time in secs. Default 10 sec = disable field before 120 pow-on cycles. Range = 5-120 -> 3,2 million pow-on - 6,4 million pow-on cycles. 0 = Deactivate.
        /// </summary>
        public const ushort AutoFieldOffTimeSecs = 875;
        public const ushort AutoFieldOffTimeSecs_Length = 1;

        /// <summary>
        /// Reserve.
        /// </summary>
        public const ushort Reserve = 876;
        public const ushort Reserve_Length = 63;

        /// <summary>
        /// The offset of the last byte of this structure.
        /// </summary>
        public const ushort _EndOffset = 939;

        /// <summary>
        /// The length of this structure.
        /// </summary>
        public const ushort _Length = 64;

        /// <summary>
        /// <para>Auto disable field if no transponder found within the time in secs. Default 10 sec = disable field before 120 pow-on cycles. Range = 5-120 -> 3,2 million pow-on - 6,4 million pow-on cycles. 0 = Deactivate.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetAutoFieldOffTimeSecsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 875)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((AutoFieldOffTimeSecs - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>Reserve.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data Array63.</param>
        /// <returns><see cref="Array63"/> from the given values.</returns>
        public static Array63 GetReserveFrom(ReadOnlySpan<byte> data, int dataStartsAt = 875)
        {
            return Array63.FromSpan(data.Slice((Reserve - dataStartsAt), 63));
        }
    }

    /// <summary>
    /// General application functions and modes.
    /// </summary>
    internal static class AppFunctionConfig
    {
        /// <summary>
        /// The offset of the first byte of this structure.
        /// </summary>
        public const ushort _StartOffset = 939;

        /// <summary>
        /// Default read access.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsDefaultR = ImmutableHashSet.Create(AccessLevel.Debug, AccessLevel.Bootloader);

        /// <summary>
        /// Default write access.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsDefaultW = ImmutableHashSet.Create(AccessLevel.Debug, AccessLevel.Bootloader);

        /// <summary>
        /// 0 = autonomous normal operation. 1 = Tests standalone Esd_V4 power adapter. 2 = runs reader test program.
        /// </summary>
        public const ushort StandalonePoweradapterMode = 939;
        public const ushort StandalonePoweradapterMode_Length = 1;

        /// <summary>
        /// reserved.
        /// </summary>
        public const ushort Reserve = 940;
        public const ushort Reserve_Length = 63;

        /// <summary>
        /// The offset of the last byte of this structure.
        /// </summary>
        public const ushort _EndOffset = 1003;

        /// <summary>
        /// The length of this structure.
        /// </summary>
        public const ushort _Length = 64;

        /// <summary>
        /// <para>0 = autonomous normal operation. 1 = Tests standalone Esd_V4 power adapter. 2 = runs reader test program.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data.</param>
        /// <returns><see cref="byte"/> from the given values.</returns>
        public static byte GetStandalonePoweradapterModeFrom(ReadOnlySpan<byte> data, int dataStartsAt = 939)
        {
            return StructHelper.ReadAsLittleEndian<byte>(data.Slice((StandalonePoweradapterMode - dataStartsAt), 1), true);
        }

        /// <summary>
        /// <para>reserved.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data Array63.</param>
        /// <returns><see cref="Array63"/> from the given values.</returns>
        public static Array63 GetReserveFrom(ReadOnlySpan<byte> data, int dataStartsAt = 939)
        {
            return Array63.FromSpan(data.Slice((Reserve - dataStartsAt), 63));
        }
    }

    /// <summary>
    /// reserved.
    /// </summary>
    internal static class Reserved
    {
        /// <summary>
        /// The offset of the first byte of this structure.
        /// </summary>
        public const ushort _StartOffset = 1003;

        /// <summary>
        /// Default read access.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsDefaultR = ImmutableHashSet.Create(AccessLevel.Debug, AccessLevel.Bootloader);

        /// <summary>
        /// Default write access.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsDefaultW = ImmutableHashSet.Create(AccessLevel.Debug, AccessLevel.Bootloader);

        /// <summary>
        /// reserved.
        /// </summary>
        public const ushort Reserved_ = 1003;
        public const ushort Reserved__Length = 2565;

        /// <summary>
        /// The offset of the last byte of this structure.
        /// </summary>
        public const ushort _EndOffset = 3568;

        /// <summary>
        /// The length of this structure.
        /// </summary>
        public const ushort _Length = 2565;

        /// <summary>
        /// <para>reserved.</para>
        /// </summary>
        /// <param name="data">Memory of the app.</param>
        /// <param name="dataStartsAt">Offset of the data Array2565.</param>
        /// <returns><see cref="Array2565"/> from the given values.</returns>
        public static Array2565 GetReserved_From(ReadOnlySpan<byte> data, int dataStartsAt = 1003)
        {
            return Array2565.FromSpan(data.Slice((Reserved_ - dataStartsAt), 2565));
        }
    }
}

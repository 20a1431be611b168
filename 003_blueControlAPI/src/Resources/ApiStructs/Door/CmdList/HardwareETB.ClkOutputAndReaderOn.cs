using blueControlAPI.Helper;
using System.Diagnostics.CodeAnalysis;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using System.Collections.Generic;
using System;
using System.Collections.Immutable;
#nullable enable
namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;
internal static partial class HardwareETB
{
    /// <summary>
    /// Test of the Card Reader
    /// </summary>
    internal static partial class ReaderTest
    {
        /// <summary>
        /// There is no Command transmitted; a received Response has this Structure
        /// </summary>
        internal sealed partial record RespData : IApiDoorRespData<RespData>
        {
            /// <summary>
            /// Compares two <see cref="RespData"/> instances for equality based on their property values.
            /// </summary>
            /// <remarks>Two <see cref="RespData"/> instances are considered equal if all corresponding
            /// public properties, including <see cref="LpcdAdValue"/>, <see
            /// cref="MfcrValueQ"/> and <see cref="MfcrValueI"/>, are equal. This
            /// method is useful for unit tests or verifying device responses.</remarks>
            /// <param name="other">The other <see cref="RespData"/> instance to compare with.</param>
            /// <returns><see langword="true"/> if both instances have identical values for all public properties; otherwise, <see
            /// langword="false"/>.</returns>
            public bool Equals(RespData other)
            {
                if (other is null) return false;
                if (ReferenceEquals(this, other)) return true;

                return LpcdAdValue == other.LpcdAdValue
                       && MfcrValueQ == other.MfcrValueQ
                       && MfcrValueI == other.MfcrValueI;
            }

            /// <summary>
            /// Serves as the default hash function for the object.
            /// </summary>
            /// <remarks>The hash code is computed using the values of the
            /// <see cref="LpcdAdValue"/>,  <see cref="MfcrValueQ"/> and <see cref="MfcrValueI"/>
            /// properties. This method is typically used in scenarios such as storing objects in hash-based
            /// collections (e.g., dictionaries or sets).</remarks>
            public override int GetHashCode()
            {
                var hash = new HashCode();
                hash.Add(LpcdAdValue);
                hash.Add(MfcrValueQ);
                hash.Add(MfcrValueI);
                return hash.ToHashCode();
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class ClkOutput
    {
        /// <summary>
        /// This command Id {15} was set in the xml file.
        /// </summary>
        public const byte Id = (byte)15;
        /// <summary>
        /// This command Code {33295} was set in the xml file.
        /// </summary>
        public const ushort CmdCode = (ushort)33295;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];
        /// <summary>
        /// The command is transfered to RC-522 Reader and defines Test Pin, Oscillator and Output on or off
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = (int)3;
            /// <summary>
            /// DES il/fo - AD0 AD1 AD2 is driven with 1 / 0 / 0
            /// </summary>
            private readonly byte testPin;
            /// <summary>
            /// DES il/fo - Oscillator Is on or off
            /// </summary>
            private readonly byte oscillator;
            /// <summary>
            /// DES il/fo - The CLKout of HT32F1656 is driven to RC522 - OSCIN
            /// </summary>
            private readonly byte oscOn;
            /// <summary>
            /// DES il/fo - AD0 AD1 AD2 is driven with 1 / 0 / 0
            /// </summary>
            public required byte TestPin { get => testPin; init => testPin = value; }
            /// <summary>
            /// DES il/fo - Oscillator Is on or off
            /// </summary>
            public required byte Oscillator { get => oscillator; init => oscillator = value; }
            /// <summary>
            /// DES il/fo - The CLKout of HT32F1656 is driven to RC522 - OSCIN
            /// </summary>
            public required byte OscOn { get => oscOn; init => oscOn = value; }
            public ushort GetCmdCode()
            {
                return (ushort)33295;
            }
            public int GetBinaryLength()
            {
                return (int)3;
            }
            public void ToSpan(System.Span<byte> span)
            {
                if (span.Length != 3)
                {
                    throw new blueControlAPI.Autogenerated.CustomException.ConvertErrorInStructHelper();
                }

                blueControlAPI.Helper.StructHelper.WriteLittleEndian<byte>(TestPin, span.Slice(0 + 0, 1));
                blueControlAPI.Helper.StructHelper.WriteLittleEndian<byte>(Oscillator, span.Slice(0 + 1, 1));
                blueControlAPI.Helper.StructHelper.WriteLittleEndian<byte>(OscOn, span.Slice(0 + 2, 1));
            }
            public static CmdData FromSpan(System.ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 3)
                {
                    throw new blueControlAPI.Autogenerated.CustomException.ConvertErrorInStructHelper();
                }

                bytesRead = 3;
                return FromSpan(span.Slice(0 + 0, 3));
            }
            public static CmdData FromSpan(System.ReadOnlySpan<byte> span)
            {
                if (span.Length != 3)
                {
                    throw new blueControlAPI.Autogenerated.CustomException.ConvertErrorInStructHelper();
                }
                return new HardwareETB.ClkOutput.CmdData
                {
                    TestPin = blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(span.Slice(0 + 0, 1), true), /* DES:TestPin - DES il/fo - AD0 AD1 AD2 is driven with 1 / 0 / 0*/
                    Oscillator = blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(span.Slice(0 + 1, 1), true), /* DES:Oscillator - DES il/fo - Oscillator Is on or off*/
                    OscOn = blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(span.Slice(0 + 2, 1), true), /* DES:OscOn - DES il/fo - The CLKout of HT32F1656 is driven to RC522 - OSCIN*/
                };
            }
            System.Collections.Generic.IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                var result = componentState switch
                {
                    ComponentState.FertigungsAnlage => HardwareETB.ClkOutput.AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => HardwareETB.ClkOutput.AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => HardwareETB.ClkOutput.AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
                return result;
            }

            /// <summary>
            /// Compares two <see cref="CmdData"/> instances for equality.
            /// </summary>
            /// <remarks>Two <see cref="CmdData"/> instances are considered equal if all of their
            /// properties—<see cref="TestPin"/>, <see cref="Oscillator"/>, and <see cref="OscOn"/>—are equal. This
            /// method is useful for unit tests or verifying device responses.</remarks>
            /// <param name="other">The other <see cref="CmdData"/> instance to compare with.</param>
            /// <returns><see langword="true"/> if the specified instance matches the current instance;  otherwise, <see
            /// langword="false"/>.</returns>
            public bool Equals(CmdData other)
            {
                if (other is null) return false;
                if (ReferenceEquals(this, other)) return true;

                return TestPin == other.TestPin
                       && Oscillator == other.Oscillator
                       && OscOn == other.OscOn;
            }
            /// <summary>
            /// Serves as the default hash function for the object.
            /// </summary>
            /// <remarks>The hash code is computed using the values of the
            /// <see cref="TestPin"/>,  <see cref="Oscillator"/> and <see cref="OscOn"/>.</remarks>
            public override int GetHashCode()
            {
                var hash = new HashCode();
                hash.Add(TestPin);
                hash.Add(Oscillator);
                hash.Add(OscOn);
                return hash.ToHashCode();
            }
        }
        /// <summary>
        /// There is no Command transmitted; a received Response has this Structure
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = (int)0;
            public ushort GetCmdCode()
            {
                return (ushort)33295;
            }
            public int GetBinaryLength()
            {
                return (int)0;
            }
            public void ToSpan(System.Span<byte> span)
            {
                if (span.Length != 0)
                {
                    throw new blueControlAPI.Autogenerated.CustomException.ConvertErrorInStructHelper();
                }

            }
            public static RespData FromSpan(System.ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 0)
                {
                    throw new blueControlAPI.Autogenerated.CustomException.ConvertErrorInStructHelper();
                }

                bytesRead = 0;
                return FromSpan(span.Slice(0 + 0, 0));
            }
            public static RespData FromSpan(System.ReadOnlySpan<byte> span)
            {
                if (span.Length != 0)
                {
                    throw new blueControlAPI.Autogenerated.CustomException.ConvertErrorInStructHelper();
                }
                return new HardwareETB.ClkOutput.RespData
                {
                };
            }

            /// <summary>
            /// Determines whether the specified <see cref="RespData"/> object is equal to the current instance.
            /// </summary>
            /// <remarks>This method can be used to test instances from xml defined media command.</remarks>
            /// <param name="other">The <see cref="RespData"/> object to compare with the current instance.  The object must not be <see
            /// langword="null"/>.</param>
            /// <returns></returns>
            public bool Equals(RespData other)
            {
                if (other is null) return false;
                if (ReferenceEquals(this, other)) return true;

                return true; // no members to compare
            }

            /// <summary>
            /// Serves as the default hash function for the type.
            /// </summary>
            /// <remarks>This method can be used to test instances from xml defined media command</remarks>
            /// <returns>A hash code for the current instance.</returns>
            public override int GetHashCode()
            {
                var hash = new HashCode();
                return hash.ToHashCode();
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class ReaderOn
    {
        /// <summary>
        /// This command Id {16} was set in the xml file.
        /// </summary>
        public const byte Id = (byte)16;
        /// <summary>
        /// This command Code {33296} was set in the xml file.
        /// </summary>
        public const ushort CmdCode = (ushort)33296;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];
        /// <summary>
        /// Requests to transmit 65 times RC 522 Command TRANSMIT + 0ms RC522 Command IDLE.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = (int)3;
            /// <summary>
            /// Bit0: OFF=0/ON=1 (MF-Feld)
            /// </summary>
            private readonly byte mfOn;
            /// <summary>
            /// MF-Feld ein in Millisekunden
            /// </summary>
            private readonly ushort timeRfOnMs;
            /// <summary>
            /// Bit0: OFF=0/ON=1 (MF-Feld)
            /// </summary>
            public required byte MfOn { get => mfOn; init => mfOn = value; }
            /// <summary>
            /// MF Feld ein in Millisekunden
            /// </summary>
            public required ushort TimeRfOnMs { get => timeRfOnMs; init => timeRfOnMs = value; }
            public ushort GetCmdCode()
            {
                return (ushort)33296;
            }
            public int GetBinaryLength()
            {
                return (int)3;
            }
            public void ToSpan(System.Span<byte> span)
            {
                if (span.Length != 3)
                {
                    throw new blueControlAPI.Autogenerated.CustomException.ConvertErrorInStructHelper();
                }

                blueControlAPI.Helper.StructHelper.WriteLittleEndian<byte>(MfOn, span.Slice(0 + 0, 1));
                blueControlAPI.Helper.StructHelper.WriteLittleEndian<ushort>(TimeRfOnMs, span.Slice(0 + 1, 2));
            }
            public static CmdData FromSpan(System.ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 3)
                {
                    throw new blueControlAPI.Autogenerated.CustomException.ConvertErrorInStructHelper();
                }

                bytesRead = 3;
                return FromSpan(span.Slice(0 + 0, 3));
            }
            public static CmdData FromSpan(System.ReadOnlySpan<byte> span)
            {
                if (span.Length != 3)
                {
                    throw new blueControlAPI.Autogenerated.CustomException.ConvertErrorInStructHelper();
                }
                return new HardwareETB.ReaderOn.CmdData
                {
                    MfOn = blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(span.Slice(0 + 0, 1), true), /* DES:MfOn - Bit0: OFF=0/ON=1 (MF-Feld)*/
                    TimeRfOnMs = blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0 + 1, 2), true), /* DES:TimeRfOnMs - MF-Feld ein in Millisekunden*/
                };
            }
            System.Collections.Generic.IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                var result = componentState switch
                {
                    ComponentState.FertigungsAnlage => HardwareETB.ReaderOn.AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => HardwareETB.ReaderOn.AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => HardwareETB.ReaderOn.AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
                return result;
            }

            /// <summary>
            /// Compares two <see cref="CmdData"/> instances for equality.
            /// </summary>
            /// <remarks>Two <see cref="CmdData"/> instances are considered equal if all of their
            /// properties—<see cref="MfOn"/> and <see cref="TimeRfOnMs"/>—are equal. This
            /// method is useful for unit tests or verifying device responses.</remarks>
            /// <param name="other">The other <see cref="CmdData"/> instance to compare with.</param>
            /// <returns><see langword="true"/> if the specified instance matches the current instance;  otherwise, <see
            /// langword="false"/>.</returns>
            public bool Equals(CmdData other)
            {
                if (other is null) return false;
                if (ReferenceEquals(this, other)) return true;

                return MfOn == other.MfOn
                       && TimeRfOnMs == other.TimeRfOnMs;
            }
            /// <summary>
            /// Serves as the default hash function for the object.
            /// </summary>
            /// <remarks>The hash code is computed using the values of the
            /// <see cref="MfOn"/> and <see cref="TimeRfOnMs"/>.</remarks>
            public override int GetHashCode()
            {
                var hash = new HashCode();
                hash.Add(MfOn);
                hash.Add(TimeRfOnMs);
                return hash.ToHashCode();
            }
        }
        /// <summary>
        /// There is no Command transmitted; a received Response has this Structure
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = (int)0;
            public ushort GetCmdCode()
            {
                return (ushort)33296;
            }
            public int GetBinaryLength()
            {
                return (int)0;
            }
            public void ToSpan(System.Span<byte> span)
            {
                if (span.Length != 0)
                {
                    throw new blueControlAPI.Autogenerated.CustomException.ConvertErrorInStructHelper();
                }

            }
            public static RespData FromSpan(System.ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 0)
                {
                    throw new blueControlAPI.Autogenerated.CustomException.ConvertErrorInStructHelper();
                }

                bytesRead = 0;
                return FromSpan(span.Slice(0 + 0, 0));
            }
            public static RespData FromSpan(System.ReadOnlySpan<byte> span)
            {
                if (span.Length != 0)
                {
                    throw new blueControlAPI.Autogenerated.CustomException.ConvertErrorInStructHelper();
                }
                return new HardwareETB.ReaderOn.RespData
                {
                };
            }

            /// <summary>
            /// Determines whether the specified <see cref="RespData"/> object is equal to the current instance.
            /// </summary>
            /// <remarks>This method can be used to test instances from xml defined media command.</remarks>
            /// <param name="other">The <see cref="RespData"/> object to compare with the current instance.  The object must not be <see
            /// langword="null"/>.</param>
            /// <returns></returns>
            public bool Equals(RespData other)
            {
                if (other is null) return false;
                if (ReferenceEquals(this, other)) return true;

                return true; // no members to compare
            }

            /// <summary>
            /// Serves as the default hash function for the type.
            /// </summary>
            /// <remarks>This method can be used to test instances from xml defined media command</remarks>
            /// <returns>A hash code for the current instance.</returns>
            public override int GetHashCode()
            {
                var hash = new HashCode();
                return hash.ToHashCode();
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class SelfTest
    {
        /// <summary>
        /// This command Id {17} was set in the xml file.
        /// </summary>
        public const byte Id = 17;
        /// <summary>
        /// This command Code {33297} was set in the xml file.
        /// </summary>
        public const ushort CmdCode = 33297;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];
        /// <summary>
        /// Requests the selftest. The selftest reads 4 ADwandler-Channels, switches the mf_Feld on and reads 2 ADwandler-Channels, executes mf_Register automatic, reads 2 ADwandler-Channels once more.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = (int)0;
            public ushort GetCmdCode()
            {
                return (ushort)33297;
            }
            public int GetBinaryLength()
            {
                return (int)0;
            }
            public void ToSpan(System.Span<byte> span)
            {
                if (span.Length != 0)
                {
                    throw new blueControlAPI.Autogenerated.CustomException.ConvertErrorInStructHelper();
                }

            }
            public static CmdData FromSpan(System.ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 0)
                {
                    throw new blueControlAPI.Autogenerated.CustomException.ConvertErrorInStructHelper();
                }

                bytesRead = 0;
                return FromSpan(span.Slice(0 + 0, 0));
            }
            public static CmdData FromSpan(System.ReadOnlySpan<byte> span)
            {
                if (span.Length != 0)
                {
                    throw new blueControlAPI.Autogenerated.CustomException.ConvertErrorInStructHelper();
                }
                return new HardwareETB.SelfTest.CmdData
                {
                };
            }
            System.Collections.Generic.IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                var result = componentState switch
                {
                    ComponentState.FertigungsAnlage => HardwareETB.SelfTest.AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => HardwareETB.SelfTest.AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => HardwareETB.SelfTest.AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
                return result;
            }

            /// <summary>
            /// Determines whether the specified <see cref="CmdData"/> object is equal to the current instance.
            /// </summary>
            /// <remarks>This method can be used to test instances from xml defined media command.</remarks>
            /// <param name="other">The <see cref="CmdData"/> object to compare with the current instance.  The object must not be <see
            /// langword="null"/>.</param>
            /// <returns></returns>
            public bool Equals(CmdData other)
            {
                if (other is null) return false;
                if (ReferenceEquals(this, other)) return true;

                return true; // no members to compare
            }

            /// <summary>
            /// Serves as the default hash function for the type.
            /// </summary>
            /// <remarks>This method can be used to test instances from xml defined media command</remarks>
            /// <returns>A hash code for the current instance.</returns>
            public override int GetHashCode()
            {
                var hash = new HashCode();
                return hash.ToHashCode();
            }
        }
        /// <summary>
        /// Requests the selftest. The selftest reads 4 ADwandler-Channels, switches the mf_Feld on and reads 2 ADwandler-Channels, executes mf_Register automatic, reads 2 ADwandler-Channels once more.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed partial record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 14;
            /// <summary>
            /// Raw LPCD Teiler-Wert
            /// </summary>
            private readonly ushort lpcdAdValueMfon;
            /// <summary>
            /// Raw Teiler-Wert
            /// </summary>
            private readonly byte mfcrValueQMfon;
            /// <summary>
            /// Raw I-Teiler-Wert
            /// </summary>
            private readonly byte mfcrValueIMfon;
            /// <summary>
            /// Raw LPCD Teiler-Wert
            /// </summary>
            private readonly ushort lpcdAdValue;
            /// <summary>
            /// Raw Q-Teiler-Wert
            /// </summary>
            private readonly byte mfcrValueQ;
            /// <summary>
            /// Raw I-Teiler-Wert
            /// </summary>
            private readonly byte mfcrValueI;
            /// <summary>
            /// Raw Batterie-Spannung in Millivolt
            /// </summary>
            private readonly ushort batterieVoltage;
            /// <summary>
            /// Raw LDR-Teiler-Wert (MF on)
            /// </summary>
            private readonly ushort mcuVoltage;
            /// <summary>
            /// Temperatur des Controllers
            /// </summary>
            private readonly short temperature;
            /// <summary>
            /// Raw LPCD Teiler-Wert
            /// </summary>
            public required ushort LpcdAdValueMfon { get => lpcdAdValueMfon; init => lpcdAdValueMfon = value; }
            /// <summary>
            /// Raw Teiler-Wert
            /// </summary>
            public required byte MfcrValueQMfon { get => mfcrValueQMfon; init => mfcrValueQMfon = value; }
            /// <summary>
            /// Raw I-Teiler-Wert
            /// </summary>
            public required byte MfcrValueIMfon { get => mfcrValueIMfon; init => mfcrValueIMfon = value; }
            /// <summary>
            /// Raw LPCD Teiler-Wert
            /// </summary>
            public required ushort LpcdAdValue { get => lpcdAdValue; init => lpcdAdValue = value; }
            /// <summary>
            /// Raw Q-Teiler-Wert
            /// </summary>
            public required byte MfcrValueQ { get => mfcrValueQ; init => mfcrValueQ = value; }
            /// <summary>
            /// Raw I-Teiler-Wert
            /// </summary>
            public required byte MfcrValueI { get => mfcrValueI; init => mfcrValueI = value; }
            /// <summary>
            /// Raw Batterie-Spannung in Millivolt
            /// </summary>
            public required ushort BatterieVoltage { get => batterieVoltage; init => batterieVoltage = value; }
        }
    }
}
#nullable restore

#nullable enable
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Text;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList {
	/// <summary>
	/// Zugriffsberechtigung: System<br/>
    /// <br/>
    /// Objekt ID: 1
	/// </summary>
	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal static class Time
	{
        /// <summary>
        /// Die Objekt ID: 1<br/>
        /// </summary>
        public const byte Id = 1;

        /// <summary>
        /// Zugriffsberechtigung: Admin, Fertigungsanlage, Kundenanlage<br/>
        /// <br/>
        /// Obj ID: 1<br/>
        /// Meth ID: 0 (Activate)<br/>
        /// <br/>
        /// Write<br/>
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class ActivateSetTime
        {
            /// <summary>
            /// Die Methoden ID: 0<br/>      
            /// </summary>  
            public const byte Id = 0;
            /// <summary>
            /// Die Objekt- und Methodenkombination als vorberechneter Befehlscode: 256<br/>
            /// Die Zehnerstellen entsprechen der JSON-Version: 256<br/>
            /// </summary>   
            public const ushort CmdCode = 256;

            /// <summary>
            /// Die von <see cref="CmdData"/> benötigte Höhe der Zugriffsberechtigung<br/>
            /// </summary>
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [
                AccessLevel.Admin_FertigungsAnlage,
                AccessLevel.FertigungsAnlage
            ];

            /// <summary>
            /// Die von <see cref="CmdData"/> benötigte Höhe der Zugriffsberechtigung<br/>
            /// </summary>
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [
                AccessLevel.Admin_RohlingAnlage
            ];

            /// <summary>
            /// Die von <see cref="CmdData"/> benötigte Höhe der Zugriffsberechtigung<br/>
            /// </summary>
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [
                AccessLevel.Admin_KundenAnlage,
                AccessLevel.KundenAnlage
            ];

            /// <summary>
            /// Die eigentliche Nutzdaten des API Befehl<br/>
            /// </summary>    
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiDoorCmdData<CmdData> {
                /// <summary>
	            /// Die Länge in Byte der binär kopierten Nutzdaten (ohne Header); Die Binärdaten sind Little Endian<br/>
	            /// </summary>
                public const int BinarySize = 
                    0
                ;

                /// <summary>
                /// Konstruktor<br/>
                /// </summary>
                public CmdData() { /* Constructor */ }

                /// <summary>
                /// Copy Konstruktor; tief kopierende "with"-Methode<br/>
                /// </summary>
                [SetsRequiredMembers]
                private CmdData(CmdData original) {
                }

                /// <inheritdoc/>
                private Type EqualityContract => typeof(CmdData);

                /// <summary>
                /// Erstellt aus den Nutzdaten einen vorberechneten Befehlscode<br/>
                /// </summary>
                /// <returns>der vorberechnete Befehlscode</returns>
                public ushort GetCmdCode() {
                    return CmdCode;
                }

                /// <summary>
                /// Gibt die konstante Größe in Byte des rohen Byte Arrays aus ohne den Header<br/>
                /// Die Nutzdaten sind Little Endian<br/>
                /// </summary>
                /// <returns><inheritdoc cref="BinarySize" path="/summary"/></returns>
                public int GetBinaryLength() {
                    return BinarySize;
                }

                /// <summary>
                /// Überträgt die Nutzdaten verlustfrei in das rohe Byte Array<br/>
                /// Erwartet Little Endian<br/>
                /// </summary>
                /// <param name="span">das rohe Byte Array ohne den Header</param>
                /// <exception cref="ConvertErrorInStructHelper">wenn die Größe falsch ist</exception>
                public void ToSpan(Span<byte> span) {
                    if (span.Length != BinarySize) {
                        throw new ConvertErrorInStructHelper();
                    }
                }

                /// <summary>
                /// Überträgt ein rohes Byte Array verlustfrei in die Nutzdaten<br/>
                /// Erwartet Little Endian<br/>
                /// </summary>
                /// <param name="span">das rohe Byte Array ohne den Header welches mehr Daten halten kann als notwendig</param>
                /// <param name="bytesRead">die genutzte Größe des rohen Byte Arrays</param>
                /// <returns>die Nutzdaten</returns>
                /// <exception cref="ConvertErrorInStructHelper">wenn die Größe nicht ausreichend ist</exception>
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
                    if (span.Length < BinarySize) {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = BinarySize;
                    return FromSpan(span[..BinarySize]);
                }

                /// <summary>
                /// Überträgt ein rohes Byte Array verlustfrei in die Nutzdaten<br/>
                /// Erwartet Little endian<br/>
                /// </summary>
                /// <param name="span">das rohe Byte Array ohne den Header</param>
                /// <returns>die Nutzdaten</returns>
                /// <exception cref="ConvertErrorInStructHelper">wenn die Größe falsch ist</exception>
                public static CmdData FromSpan(ReadOnlySpan<byte> span) {
                    if (span.Length != BinarySize) {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new CmdData() {
                    };
                }

                IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

                /// <summary>
                /// Die aktuell für den Befehl notwendige Zugriffsberechtigung<br/>
                /// </summary>
                /// <returns>Die aktuell für den Befehl notwendige Zugriffsberechtigung</returns>
                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };


                /// <inheritdoc/>
                public bool Equals(CmdData? other) {
                    return other is not null;
                }

                /// <inheritdoc/>
                public override int GetHashCode() {
                    HashCode hash = default;
                    return hash.ToHashCode();
                }

                /// <inheritdoc/>
                public override string ToString() {
                    StringBuilder builder = new();
                    builder.Append(nameof(CmdData));
                    builder.Append(" { ");
                    if (PrintMembers(builder)) {
                        builder.Append(' ');
                    }
                    builder.Append('}');
                    return builder.ToString();
                }

                private bool PrintMembers(StringBuilder builder) {
                    return false;
                }
            }

            /// <summary>
            /// Die Antwort der API<br/>
            /// </summary>      
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiDoorRespData<RespData> {
                /// <summary>
	            /// Die Länge in Byte der binär kopierten Nutzdaten (ohne Header); Die Binärdaten sind Little Endian<br/>
	            /// </summary>
                public const int BinarySize = 
                    8
                ;

                private readonly Array8 setTimeActivationRnd;
	            /// <summary>
	            /// Test<br/>
	            /// </summary>
                public required Array8 SetTimeActivationRnd {
                    get => setTimeActivationRnd;
                    init => setTimeActivationRnd = value;
                }

                /// <summary>
                /// Konstruktor<br/>
                /// </summary>
                public RespData() { /* Constructor */ }

                /// <summary>
                /// Copy Konstruktor; tief kopierende "with"-Methode<br/>
                /// </summary>
                [SetsRequiredMembers]
                private RespData(RespData original) {
                    setTimeActivationRnd = original.setTimeActivationRnd;
                }

                /// <inheritdoc/>
                private Type EqualityContract => typeof(RespData);

                /// <summary>
                /// Erstellt aus den Nutzdaten einen vorberechneten Befehlscode<br/>
                /// </summary>
                /// <returns>der vorberechnete Befehlscode</returns>
                public ushort GetCmdCode() {
                    return CmdCode;
                }

                /// <summary>
                /// Gibt die konstante Größe in Byte des rohen Byte Arrays aus ohne den Header<br/>
                /// Die Nutzdaten sind Little Endian<br/>
                /// </summary>
                /// <returns><inheritdoc cref="BinarySize" path="/summary"/></returns>
                public int GetBinaryLength() {
                    return BinarySize;
                }

                /// <summary>
                /// Überträgt die Nutzdaten verlustfrei in das rohe Byte Array<br/>
                /// Erwartet Little Endian<br/>
                /// </summary>
                /// <param name="span">das rohe Byte Array ohne den Header</param>
                /// <exception cref="ConvertErrorInStructHelper">wenn die Größe falsch ist</exception>
                public void ToSpan(Span<byte> span) {
                    if (span.Length != BinarySize) {
                        throw new ConvertErrorInStructHelper();
                    }
                    SetTimeActivationRnd.ToSpan(span.Slice(0, 8));
                }

                /// <summary>
                /// Überträgt ein rohes Byte Array verlustfrei in die Nutzdaten<br/>
                /// Erwartet Little Endian<br/>
                /// </summary>
                /// <param name="span">das rohe Byte Array ohne den Header welches mehr Daten halten kann als notwendig</param>
                /// <param name="bytesRead">die genutzte Größe des rohen Byte Arrays</param>
                /// <returns>die Nutzdaten</returns>
                /// <exception cref="ConvertErrorInStructHelper">wenn die Größe nicht ausreichend ist</exception>
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
                    if (span.Length < BinarySize) {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = BinarySize;
                    return FromSpan(span[..BinarySize]);
                }

                /// <summary>
                /// Überträgt ein rohes Byte Array verlustfrei in die Nutzdaten<br/>
                /// Erwartet Little endian<br/>
                /// </summary>
                /// <param name="span">das rohe Byte Array ohne den Header</param>
                /// <returns>die Nutzdaten</returns>
                /// <exception cref="ConvertErrorInStructHelper">wenn die Größe falsch ist</exception>
                public static RespData FromSpan(ReadOnlySpan<byte> span) {
                    if (span.Length != BinarySize) {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new RespData() {
                        SetTimeActivationRnd = Array8.FromSpan(span.Slice(0, 8)),
                    };
                }

                /// <inheritdoc/>
                public bool Equals(RespData? other) {
                    return other is not null && (ReferenceEquals(this, other) || SetTimeActivationRnd.Equals(other.SetTimeActivationRnd));
                }

                /// <inheritdoc/>
                public override int GetHashCode() {
                    HashCode hash = default;
                    hash.Add(SetTimeActivationRnd);
                    return hash.ToHashCode();
                }

                /// <inheritdoc/>
                public override string ToString() {
                    StringBuilder builder = new();
                    builder.Append(nameof(RespData));
                    builder.Append(" { ");
                    if (PrintMembers(builder)) {
                        builder.Append(' ');
                    }
                    builder.Append('}');
                    return builder.ToString();
                }

                private bool PrintMembers(StringBuilder builder) {
                    RuntimeHelpers.EnsureSufficientExecutionStack();
                    builder.Append(nameof(SetTimeActivationRnd));
                    builder.Append(" = ");
                    builder.Append(SetTimeActivationRnd.ToString());
                    return true;
                }
            }
        }

        /// <summary>
        /// Zugriffsberechtigung: Admin, Fertigungsanlage, Kundenanlage<br/>
        /// <br/>
        /// Obj ID: 1<br/>
        /// Meth ID: 1 (SetTimeUtc)<br/>
        /// <br/>
        /// Write<br/>
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class SetTimeUtc
        {
            /// <summary>
            /// Die Methoden ID: 1<br/>      
            /// </summary>  
            public const byte Id = 1;
            /// <summary>
            /// Die Objekt- und Methodenkombination als vorberechneter Befehlscode: 257<br/>
            /// Die Zehnerstellen entsprechen der JSON-Version: 257<br/>
            /// </summary>   
            public const ushort CmdCode = 257;

            /// <summary>
            /// Die von <see cref="CmdData"/> benötigte Höhe der Zugriffsberechtigung<br/>
            /// </summary>
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [
                AccessLevel.Admin_FertigungsAnlage,
                AccessLevel.FertigungsAnlage
            ];

            /// <summary>
            /// Die von <see cref="CmdData"/> benötigte Höhe der Zugriffsberechtigung<br/>
            /// </summary>
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [
                AccessLevel.Admin_RohlingAnlage
            ];

            /// <summary>
            /// Die von <see cref="CmdData"/> benötigte Höhe der Zugriffsberechtigung<br/>
            /// </summary>
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [
                AccessLevel.Admin_KundenAnlage,
                AccessLevel.KundenAnlage
            ];

            /// <summary>
            /// Die eigentliche Nutzdaten des API Befehl<br/>
            /// </summary>    
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiDoorCmdData<CmdData> {
                /// <summary>
	            /// Die Länge in Byte der binär kopierten Nutzdaten (ohne Header); Die Binärdaten sind Little Endian<br/>
	            /// </summary>
                public const int BinarySize = 
                    4
                    +8
                ;

                private readonly uint timeUtc;
	            /// <summary>
	            /// Utc Zeit in Sekunden seit dem 1.1.1970 00:00 Uhr<br/>
	            /// </summary>
                public required uint TimeUtc {
                    get => timeUtc;
                    init => timeUtc = value;
                }

                private readonly Array8 setTimeActivationRnd;
	            /// <summary>
	            /// Test<br/>
	            /// </summary>
                public required Array8 SetTimeActivationRnd {
                    get => setTimeActivationRnd;
                    init => setTimeActivationRnd = value;
                }

                /// <summary>
                /// Konstruktor<br/>
                /// </summary>
                public CmdData() { /* Constructor */ }

                /// <summary>
                /// Copy Konstruktor; tief kopierende "with"-Methode<br/>
                /// </summary>
                [SetsRequiredMembers]
                private CmdData(CmdData original) {
                    timeUtc = original.timeUtc;
                    setTimeActivationRnd = original.setTimeActivationRnd;
                }

                /// <inheritdoc/>
                private Type EqualityContract => typeof(CmdData);

                /// <summary>
                /// Erstellt aus den Nutzdaten einen vorberechneten Befehlscode<br/>
                /// </summary>
                /// <returns>der vorberechnete Befehlscode</returns>
                public ushort GetCmdCode() {
                    return CmdCode;
                }

                /// <summary>
                /// Gibt die konstante Größe in Byte des rohen Byte Arrays aus ohne den Header<br/>
                /// Die Nutzdaten sind Little Endian<br/>
                /// </summary>
                /// <returns><inheritdoc cref="BinarySize" path="/summary"/></returns>
                public int GetBinaryLength() {
                    return BinarySize;
                }

                /// <summary>
                /// Überträgt die Nutzdaten verlustfrei in das rohe Byte Array<br/>
                /// Erwartet Little Endian<br/>
                /// </summary>
                /// <param name="span">das rohe Byte Array ohne den Header</param>
                /// <exception cref="ConvertErrorInStructHelper">wenn die Größe falsch ist</exception>
                public void ToSpan(Span<byte> span) {
                    if (span.Length != BinarySize) {
                        throw new ConvertErrorInStructHelper();
                    }
                    StructHelper.WriteLittleEndian(TimeUtc, span.Slice(0, 4));
                    SetTimeActivationRnd.ToSpan(span.Slice(4, 8));
                }

                /// <summary>
                /// Überträgt ein rohes Byte Array verlustfrei in die Nutzdaten<br/>
                /// Erwartet Little Endian<br/>
                /// </summary>
                /// <param name="span">das rohe Byte Array ohne den Header welches mehr Daten halten kann als notwendig</param>
                /// <param name="bytesRead">die genutzte Größe des rohen Byte Arrays</param>
                /// <returns>die Nutzdaten</returns>
                /// <exception cref="ConvertErrorInStructHelper">wenn die Größe nicht ausreichend ist</exception>
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
                    if (span.Length < BinarySize) {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = BinarySize;
                    return FromSpan(span[..BinarySize]);
                }

                /// <summary>
                /// Überträgt ein rohes Byte Array verlustfrei in die Nutzdaten<br/>
                /// Erwartet Little endian<br/>
                /// </summary>
                /// <param name="span">das rohe Byte Array ohne den Header</param>
                /// <returns>die Nutzdaten</returns>
                /// <exception cref="ConvertErrorInStructHelper">wenn die Größe falsch ist</exception>
                public static CmdData FromSpan(ReadOnlySpan<byte> span) {
                    if (span.Length != BinarySize) {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new CmdData() {
                        TimeUtc = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4), true),
                        SetTimeActivationRnd = Array8.FromSpan(span.Slice(4, 8)),
                    };
                }

                IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

                /// <summary>
                /// Die aktuell für den Befehl notwendige Zugriffsberechtigung<br/>
                /// </summary>
                /// <returns>Die aktuell für den Befehl notwendige Zugriffsberechtigung</returns>
                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };


                /// <inheritdoc/>
                public bool Equals(CmdData? other) {
                    return other is not null && (ReferenceEquals(this, other) || TimeUtc == other.TimeUtc && SetTimeActivationRnd.Equals(other.SetTimeActivationRnd));
                }

                /// <inheritdoc/>
                public override int GetHashCode() {
                    HashCode hash = default;
                    hash.Add(TimeUtc);
                    hash.Add(SetTimeActivationRnd);
                    return hash.ToHashCode();
                }

                /// <inheritdoc/>
                public override string ToString() {
                    StringBuilder builder = new();
                    builder.Append(nameof(CmdData));
                    builder.Append(" { ");
                    if (PrintMembers(builder)) {
                        builder.Append(' ');
                    }
                    builder.Append('}');
                    return builder.ToString();
                }

                private bool PrintMembers(StringBuilder builder) {
                    RuntimeHelpers.EnsureSufficientExecutionStack();
                    builder.Append(nameof(TimeUtc));
                    builder.Append(" = ");
                    builder.Append(TimeUtc.ToString());
                    builder.Append(", ");
                    builder.Append(nameof(SetTimeActivationRnd));
                    builder.Append(" = ");
                    builder.Append(SetTimeActivationRnd.ToString());
                    return true;
                }
            }

            /// <summary>
            /// Die Antwort der API<br/>
            /// </summary>      
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiDoorRespData<RespData> {
                /// <summary>
	            /// Die Länge in Byte der binär kopierten Nutzdaten (ohne Header); Die Binärdaten sind Little Endian<br/>
	            /// </summary>
                public const int BinarySize = 
                    0
                ;

                /// <summary>
                /// Konstruktor<br/>
                /// </summary>
                public RespData() { /* Constructor */ }

                /// <summary>
                /// Copy Konstruktor; tief kopierende "with"-Methode<br/>
                /// </summary>
                [SetsRequiredMembers]
                private RespData(RespData original) {
                }

                /// <inheritdoc/>
                private Type EqualityContract => typeof(RespData);

                /// <summary>
                /// Erstellt aus den Nutzdaten einen vorberechneten Befehlscode<br/>
                /// </summary>
                /// <returns>der vorberechnete Befehlscode</returns>
                public ushort GetCmdCode() {
                    return CmdCode;
                }

                /// <summary>
                /// Gibt die konstante Größe in Byte des rohen Byte Arrays aus ohne den Header<br/>
                /// Die Nutzdaten sind Little Endian<br/>
                /// </summary>
                /// <returns><inheritdoc cref="BinarySize" path="/summary"/></returns>
                public int GetBinaryLength() {
                    return BinarySize;
                }

                /// <summary>
                /// Überträgt die Nutzdaten verlustfrei in das rohe Byte Array<br/>
                /// Erwartet Little Endian<br/>
                /// </summary>
                /// <param name="span">das rohe Byte Array ohne den Header</param>
                /// <exception cref="ConvertErrorInStructHelper">wenn die Größe falsch ist</exception>
                public void ToSpan(Span<byte> span) {
                    if (span.Length != BinarySize) {
                        throw new ConvertErrorInStructHelper();
                    }
                }

                /// <summary>
                /// Überträgt ein rohes Byte Array verlustfrei in die Nutzdaten<br/>
                /// Erwartet Little Endian<br/>
                /// </summary>
                /// <param name="span">das rohe Byte Array ohne den Header welches mehr Daten halten kann als notwendig</param>
                /// <param name="bytesRead">die genutzte Größe des rohen Byte Arrays</param>
                /// <returns>die Nutzdaten</returns>
                /// <exception cref="ConvertErrorInStructHelper">wenn die Größe nicht ausreichend ist</exception>
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
                    if (span.Length < BinarySize) {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = BinarySize;
                    return FromSpan(span[..BinarySize]);
                }

                /// <summary>
                /// Überträgt ein rohes Byte Array verlustfrei in die Nutzdaten<br/>
                /// Erwartet Little endian<br/>
                /// </summary>
                /// <param name="span">das rohe Byte Array ohne den Header</param>
                /// <returns>die Nutzdaten</returns>
                /// <exception cref="ConvertErrorInStructHelper">wenn die Größe falsch ist</exception>
                public static RespData FromSpan(ReadOnlySpan<byte> span) {
                    if (span.Length != BinarySize) {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new RespData() {
                    };
                }

                /// <inheritdoc/>
                public bool Equals(RespData? other) {
                    return other is not null;
                }

                /// <inheritdoc/>
                public override int GetHashCode() {
                    HashCode hash = default;
                    return hash.ToHashCode();
                }

                /// <inheritdoc/>
                public override string ToString() {
                    StringBuilder builder = new();
                    builder.Append(nameof(RespData));
                    builder.Append(" { ");
                    if (PrintMembers(builder)) {
                        builder.Append(' ');
                    }
                    builder.Append('}');
                    return builder.ToString();
                }

                private bool PrintMembers(StringBuilder builder) {
                    return false;
                }
            }
        }

        /// <summary>
        /// Zugriffsberechtigung: Admin, Fertigungsanlage, Kundenanlage<br/>
        /// <br/>
        /// Obj ID: 1<br/>
        /// Meth ID: 2 (GetTime)<br/>
        /// <br/>
        /// Read<br/>
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class GetTime
        {
            /// <summary>
            /// Die Methoden ID: 2<br/>      
            /// </summary>  
            public const byte Id = 2;
            /// <summary>
            /// Die Objekt- und Methodenkombination als vorberechneter Befehlscode: 258<br/>
            /// Die Zehnerstellen entsprechen der JSON-Version: 258<br/>
            /// </summary>   
            public const ushort CmdCode = 258;

            /// <summary>
            /// Die von <see cref="CmdData"/> benötigte Höhe der Zugriffsberechtigung<br/>
            /// </summary>
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [
                AccessLevel.Admin_FertigungsAnlage,
                AccessLevel.FertigungsAnlage
            ];

            /// <summary>
            /// Die von <see cref="CmdData"/> benötigte Höhe der Zugriffsberechtigung<br/>
            /// </summary>
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [
                AccessLevel.Admin_RohlingAnlage
            ];

            /// <summary>
            /// Die von <see cref="CmdData"/> benötigte Höhe der Zugriffsberechtigung<br/>
            /// </summary>
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [
                AccessLevel.Admin_KundenAnlage,
                AccessLevel.KundenAnlage
            ];

            /// <summary>
            /// Die eigentliche Nutzdaten des API Befehl<br/>
            /// </summary>    
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiDoorCmdData<CmdData> {
                /// <summary>
	            /// Die Länge in Byte der binär kopierten Nutzdaten (ohne Header); Die Binärdaten sind Little Endian<br/>
	            /// </summary>
                public const int BinarySize = 
                    0
                ;

                /// <summary>
                /// Konstruktor<br/>
                /// </summary>
                public CmdData() { /* Constructor */ }

                /// <summary>
                /// Copy Konstruktor; tief kopierende "with"-Methode<br/>
                /// </summary>
                [SetsRequiredMembers]
                private CmdData(CmdData original) {
                }

                /// <inheritdoc/>
                private Type EqualityContract => typeof(CmdData);

                /// <summary>
                /// Erstellt aus den Nutzdaten einen vorberechneten Befehlscode<br/>
                /// </summary>
                /// <returns>der vorberechnete Befehlscode</returns>
                public ushort GetCmdCode() {
                    return CmdCode;
                }

                /// <summary>
                /// Gibt die konstante Größe in Byte des rohen Byte Arrays aus ohne den Header<br/>
                /// Die Nutzdaten sind Little Endian<br/>
                /// </summary>
                /// <returns><inheritdoc cref="BinarySize" path="/summary"/></returns>
                public int GetBinaryLength() {
                    return BinarySize;
                }

                /// <summary>
                /// Überträgt die Nutzdaten verlustfrei in das rohe Byte Array<br/>
                /// Erwartet Little Endian<br/>
                /// </summary>
                /// <param name="span">das rohe Byte Array ohne den Header</param>
                /// <exception cref="ConvertErrorInStructHelper">wenn die Größe falsch ist</exception>
                public void ToSpan(Span<byte> span) {
                    if (span.Length != BinarySize) {
                        throw new ConvertErrorInStructHelper();
                    }
                }

                /// <summary>
                /// Überträgt ein rohes Byte Array verlustfrei in die Nutzdaten<br/>
                /// Erwartet Little Endian<br/>
                /// </summary>
                /// <param name="span">das rohe Byte Array ohne den Header welches mehr Daten halten kann als notwendig</param>
                /// <param name="bytesRead">die genutzte Größe des rohen Byte Arrays</param>
                /// <returns>die Nutzdaten</returns>
                /// <exception cref="ConvertErrorInStructHelper">wenn die Größe nicht ausreichend ist</exception>
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
                    if (span.Length < BinarySize) {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = BinarySize;
                    return FromSpan(span[..BinarySize]);
                }

                /// <summary>
                /// Überträgt ein rohes Byte Array verlustfrei in die Nutzdaten<br/>
                /// Erwartet Little endian<br/>
                /// </summary>
                /// <param name="span">das rohe Byte Array ohne den Header</param>
                /// <returns>die Nutzdaten</returns>
                /// <exception cref="ConvertErrorInStructHelper">wenn die Größe falsch ist</exception>
                public static CmdData FromSpan(ReadOnlySpan<byte> span) {
                    if (span.Length != BinarySize) {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new CmdData() {
                    };
                }

                IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

                /// <summary>
                /// Die aktuell für den Befehl notwendige Zugriffsberechtigung<br/>
                /// </summary>
                /// <returns>Die aktuell für den Befehl notwendige Zugriffsberechtigung</returns>
                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };


                /// <inheritdoc/>
                public bool Equals(CmdData? other) {
                    return other is not null;
                }

                /// <inheritdoc/>
                public override int GetHashCode() {
                    HashCode hash = default;
                    return hash.ToHashCode();
                }

                /// <inheritdoc/>
                public override string ToString() {
                    StringBuilder builder = new();
                    builder.Append(nameof(CmdData));
                    builder.Append(" { ");
                    if (PrintMembers(builder)) {
                        builder.Append(' ');
                    }
                    builder.Append('}');
                    return builder.ToString();
                }

                private bool PrintMembers(StringBuilder builder) {
                    return false;
                }
            }

            /// <summary>
            /// Die Antwort der API<br/>
            /// </summary>      
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiDoorRespData<RespData> {
                /// <summary>
	            /// Die Länge in Byte der binär kopierten Nutzdaten (ohne Header); Die Binärdaten sind Little Endian<br/>
	            /// </summary>
                public const int BinarySize = 
                    4
                    +2
                    +1
                    +2
                    +1
                    +1
                    +1
                    +1
                    +1
                    +2
                    +1
                    +1
                    +1
                ;

                private readonly uint timeUtc;
	            /// <summary>
	            /// Utc Zeit in Sekunden seit dem 1.1.1970 00:00 Uhr<br/>
	            /// </summary>
                public required uint TimeUtc {
                    get => timeUtc;
                    init => timeUtc = value;
                }

                private readonly short zeitzone;
	            /// <summary>
	            /// Zeitzone in Minuten<br/>
	            /// <para>DST Flag aus dem Zeitobjekt; soll verhindern dass der Schrank springt in die Sommerzeit<br/>
	            /// </para>
	            /// </summary>
                public required short Zeitzone {
                    get => zeitzone;
                    init => zeitzone = value;
                }

                private readonly byte flagDst;
	            /// <summary>
	            /// 0=kein DST (Sommerszeit)<br/>
	            /// 1=Hinweis darf DST verwenden<br/>
	            /// </summary>
                public required byte FlagDst {
                    get => flagDst;
                    init => flagDst = value;
                }

                private readonly short wsOffset;
	            /// <summary>
	            /// Wellen in Minuten<br/>
	            /// Offset zur eingestellten Zeitzone zum Wellenscharfschalten<br/>
	            /// </summary>
                public required short WSOffset {
                    get => wsOffset;
                    init => wsOffset = value;
                }

                private readonly byte flagDayChange;
	            /// <summary>
	            /// 0=kein Tag Wechsel<br/>
	            /// 1=wird Umstellung am Tag &lt;DayChange&gt; um 03:00 Uhr erkannt<br/>
	            /// </summary>
                public required byte FlagDayChange {
                    get => flagDayChange;
                    init => flagDayChange = value;
                }

                private readonly byte dayChange;
	            /// <summary>
	            /// der Tag an dem die Umstellung auf Sommer/Winterzeit ist<br/>
	            /// </summary>
                public required byte DayChange {
                    get => dayChange;
                    init => dayChange = value;
                }

                private readonly byte tag;
                public required byte Tag {
                    get => tag;
                    init => tag = value;
                }

                private readonly byte wochentag;
                public required byte Wochentag {
                    get => wochentag;
                    init => wochentag = value;
                }

                private readonly byte monat;
                public required byte Monat {
                    get => monat;
                    init => monat = value;
                }

                private readonly ushort jahr;
                public required ushort Jahr {
                    get => jahr;
                    init => jahr = value;
                }

                private readonly byte stunde;
                public required byte Stunde {
                    get => stunde;
                    init => stunde = value;
                }

                private readonly byte minute;
                public required byte Minute {
                    get => minute;
                    init => minute = value;
                }

                private readonly byte sekunde;
                public required byte Sekunde {
                    get => sekunde;
                    init => sekunde = value;
                }

                /// <summary>
                /// Konstruktor<br/>
                /// </summary>
                public RespData() { /* Constructor */ }

                /// <summary>
                /// Copy Konstruktor; tief kopierende "with"-Methode<br/>
                /// </summary>
                [SetsRequiredMembers]
                private RespData(RespData original) {
                    timeUtc = original.timeUtc;
                    zeitzone = original.zeitzone;
                    flagDst = original.flagDst;
                    wsOffset = original.wsOffset;
                    flagDayChange = original.flagDayChange;
                    dayChange = original.dayChange;
                    tag = original.tag;
                    wochentag = original.wochentag;
                    monat = original.monat;
                    jahr = original.jahr;
                    stunde = original.stunde;
                    minute = original.minute;
                    sekunde = original.sekunde;
                }

                /// <inheritdoc/>
                private Type EqualityContract => typeof(RespData);

                /// <summary>
                /// Erstellt aus den Nutzdaten einen vorberechneten Befehlscode<br/>
                /// </summary>
                /// <returns>der vorberechnete Befehlscode</returns>
                public ushort GetCmdCode() {
                    return CmdCode;
                }

                /// <summary>
                /// Gibt die konstante Größe in Byte des rohen Byte Arrays aus ohne den Header<br/>
                /// Die Nutzdaten sind Little Endian<br/>
                /// </summary>
                /// <returns><inheritdoc cref="BinarySize" path="/summary"/></returns>
                public int GetBinaryLength() {
                    return BinarySize;
                }

                /// <summary>
                /// Überträgt die Nutzdaten verlustfrei in das rohe Byte Array<br/>
                /// Erwartet Little Endian<br/>
                /// </summary>
                /// <param name="span">das rohe Byte Array ohne den Header</param>
                /// <exception cref="ConvertErrorInStructHelper">wenn die Größe falsch ist</exception>
                public void ToSpan(Span<byte> span) {
                    if (span.Length != BinarySize) {
                        throw new ConvertErrorInStructHelper();
                    }
                    StructHelper.WriteLittleEndian(TimeUtc, span.Slice(0, 4));
                    StructHelper.WriteLittleEndian(Zeitzone, span.Slice(4, 2));
                    StructHelper.WriteLittleEndian(FlagDst, span.Slice(6, 1));
                    StructHelper.WriteLittleEndian(WSOffset, span.Slice(7, 2));
                    StructHelper.WriteLittleEndian(FlagDayChange, span.Slice(9, 1));
                    StructHelper.WriteLittleEndian(DayChange, span.Slice(10, 1));
                    StructHelper.WriteLittleEndian(Tag, span.Slice(11, 1));
                    StructHelper.WriteLittleEndian(Wochentag, span.Slice(12, 1));
                    StructHelper.WriteLittleEndian(Monat, span.Slice(13, 1));
                    StructHelper.WriteLittleEndian(Jahr, span.Slice(14, 2));
                    StructHelper.WriteLittleEndian(Stunde, span.Slice(16, 1));
                    StructHelper.WriteLittleEndian(Minute, span.Slice(17, 1));
                    StructHelper.WriteLittleEndian(Sekunde, span.Slice(18, 1));
                }

                /// <summary>
                /// Überträgt ein rohes Byte Array verlustfrei in die Nutzdaten<br/>
                /// Erwartet Little Endian<br/>
                /// </summary>
                /// <param name="span">das rohe Byte Array ohne den Header welches mehr Daten halten kann als notwendig</param>
                /// <param name="bytesRead">die genutzte Größe des rohen Byte Arrays</param>
                /// <returns>die Nutzdaten</returns>
                /// <exception cref="ConvertErrorInStructHelper">wenn die Größe nicht ausreichend ist</exception>
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
                    if (span.Length < BinarySize) {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = BinarySize;
                    return FromSpan(span[..BinarySize]);
                }

                /// <summary>
                /// Überträgt ein rohes Byte Array verlustfrei in die Nutzdaten<br/>
                /// Erwartet Little endian<br/>
                /// </summary>
                /// <param name="span">das rohe Byte Array ohne den Header</param>
                /// <returns>die Nutzdaten</returns>
                /// <exception cref="ConvertErrorInStructHelper">wenn die Größe falsch ist</exception>
                public static RespData FromSpan(ReadOnlySpan<byte> span) {
                    if (span.Length != BinarySize) {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new RespData() {
                        TimeUtc = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4), true),
                        Zeitzone = StructHelper.ReadAsLittleEndian<short>(span.Slice(4, 2), false),
                        FlagDst = StructHelper.ReadAsLittleEndian<byte>(span.Slice(6, 1), true),
                        WSOffset = StructHelper.ReadAsLittleEndian<short>(span.Slice(7, 2), false),
                        FlagDayChange = StructHelper.ReadAsLittleEndian<byte>(span.Slice(9, 1), true),
                        DayChange = StructHelper.ReadAsLittleEndian<byte>(span.Slice(10, 1), true),
                        Tag = StructHelper.ReadAsLittleEndian<byte>(span.Slice(11, 1), true),
                        Wochentag = StructHelper.ReadAsLittleEndian<byte>(span.Slice(12, 1), true),
                        Monat = StructHelper.ReadAsLittleEndian<byte>(span.Slice(13, 1), true),
                        Jahr = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(14, 2), true),
                        Stunde = StructHelper.ReadAsLittleEndian<byte>(span.Slice(16, 1), true),
                        Minute = StructHelper.ReadAsLittleEndian<byte>(span.Slice(17, 1), true),
                        Sekunde = StructHelper.ReadAsLittleEndian<byte>(span.Slice(18, 1), true),
                    };
                }

                /// <inheritdoc/>
                public bool Equals(RespData? other) {
                    return other is not null && (
                        ReferenceEquals(this, other)
                        || TimeUtc == other.TimeUtc
                            && Zeitzone == other.Zeitzone
                            && FlagDst == other.FlagDst
                            && WSOffset == other.WSOffset
                            && FlagDayChange == other.FlagDayChange
                            && DayChange == other.DayChange
                            && Tag == other.Tag
                            && Wochentag == other.Wochentag
                            && Monat == other.Monat
                            && Jahr == other.Jahr
                            && Stunde == other.Stunde
                            && Minute == other.Minute
                            && Sekunde == other.Sekunde
                    );
                }

                /// <inheritdoc/>
                public override int GetHashCode() {
                    HashCode hash = default;
                    hash.Add(TimeUtc);
                    hash.Add(Zeitzone);
                    hash.Add(FlagDst);
                    hash.Add(WSOffset);
                    hash.Add(FlagDayChange);
                    hash.Add(DayChange);
                    hash.Add(Tag);
                    hash.Add(Wochentag);
                    hash.Add(Monat);
                    hash.Add(Jahr);
                    hash.Add(Stunde);
                    hash.Add(Minute);
                    hash.Add(Sekunde);
                    return hash.ToHashCode();
                }

                /// <inheritdoc/>
                public override string ToString() {
                    StringBuilder builder = new();
                    builder.Append(nameof(RespData));
                    builder.Append(" { ");
                    if (PrintMembers(builder)) {
                        builder.Append(' ');
                    }
                    builder.Append('}');
                    return builder.ToString();
                }

                private bool PrintMembers(StringBuilder builder) {
                    RuntimeHelpers.EnsureSufficientExecutionStack();
                    builder.Append(nameof(TimeUtc));
                    builder.Append(" = ");
                    builder.Append(TimeUtc.ToString());
                    builder.Append(", ");
                    builder.Append(nameof(Zeitzone));
                    builder.Append(" = ");
                    builder.Append(Zeitzone.ToString());
                    builder.Append(", ");
                    builder.Append(nameof(FlagDst));
                    builder.Append(" = ");
                    builder.Append(FlagDst.ToString());
                    builder.Append(", ");
                    builder.Append(nameof(WSOffset));
                    builder.Append(" = ");
                    builder.Append(WSOffset.ToString());
                    builder.Append(", ");
                    builder.Append(nameof(FlagDayChange));
                    builder.Append(" = ");
                    builder.Append(FlagDayChange.ToString());
                    builder.Append(", ");
                    builder.Append(nameof(DayChange));
                    builder.Append(" = ");
                    builder.Append(DayChange.ToString());
                    builder.Append(", ");
                    builder.Append(nameof(Tag));
                    builder.Append(" = ");
                    builder.Append(Tag.ToString());
                    builder.Append(", ");
                    builder.Append(nameof(Wochentag));
                    builder.Append(" = ");
                    builder.Append(Wochentag.ToString());
                    builder.Append(", ");
                    builder.Append(nameof(Monat));
                    builder.Append(" = ");
                    builder.Append(Monat.ToString());
                    builder.Append(", ");
                    builder.Append(nameof(Jahr));
                    builder.Append(" = ");
                    builder.Append(Jahr.ToString());
                    builder.Append(", ");
                    builder.Append(nameof(Stunde));
                    builder.Append(" = ");
                    builder.Append(Stunde.ToString());
                    builder.Append(", ");
                    builder.Append(nameof(Minute));
                    builder.Append(" = ");
                    builder.Append(Minute.ToString());
                    builder.Append(", ");
                    builder.Append(nameof(Sekunde));
                    builder.Append(" = ");
                    builder.Append(Sekunde.ToString());
                    return true;
                }
            }
        }

        /// <summary>
        /// Zugriffsberechtigung: Admin, Fertigungsanlage, Kundenanlage<br/>
        /// <br/>
        /// Obj ID: 1<br/>
        /// Meth ID: 3 (SetTemporaryTimeUtc)<br/>
        /// <br/>
        /// Write<br/>
        /// </summary>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class SetTemporaryTimeUtc
        {
            /// <summary>
            /// Die Methoden ID: 3<br/>      
            /// </summary>  
            public const byte Id = 3;
            /// <summary>
            /// Die Objekt- und Methodenkombination als vorberechneter Befehlscode: 259<br/>
            /// Die Zehnerstellen entsprechen der JSON-Version: 259<br/>
            /// </summary>   
            public const ushort CmdCode = 259;

            /// <summary>
            /// Die von <see cref="CmdData"/> benötigte Höhe der Zugriffsberechtigung<br/>
            /// </summary>
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [
                AccessLevel.Admin_FertigungsAnlage,
                AccessLevel.FertigungsAnlage
            ];

            /// <summary>
            /// Die von <see cref="CmdData"/> benötigte Höhe der Zugriffsberechtigung<br/>
            /// </summary>
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [
                AccessLevel.Admin_RohlingAnlage
            ];

            /// <summary>
            /// Die von <see cref="CmdData"/> benötigte Höhe der Zugriffsberechtigung<br/>
            /// </summary>
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [
                AccessLevel.Admin_KundenAnlage,
                AccessLevel.KundenAnlage
            ];

            /// <summary>
            /// Die eigentliche Nutzdaten des API Befehl<br/>
            /// </summary>    
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiDoorCmdData<CmdData> {
                /// <summary>
	            /// Die Länge in Byte der binär kopierten Nutzdaten (ohne Header); Die Binärdaten sind Little Endian<br/>
	            /// </summary>
                public const int BinarySize = 
                    4
                ;

                private readonly uint temporaryTimeUtc;
	            /// <summary>
	            /// Utc Zeit in Sekunden seit dem 1.1.1970 00:00 Uhr<br/>
	            /// </summary>
                public required uint TemporaryTimeUtc {
                    get => temporaryTimeUtc;
                    init => temporaryTimeUtc = value;
                }

                /// <summary>
                /// Konstruktor<br/>
                /// </summary>
                public CmdData() { /* Constructor */ }

                /// <summary>
                /// Copy Konstruktor; tief kopierende "with"-Methode<br/>
                /// </summary>
                [SetsRequiredMembers]
                private CmdData(CmdData original) {
                    temporaryTimeUtc = original.temporaryTimeUtc;
                }

                /// <inheritdoc/>
                private Type EqualityContract => typeof(CmdData);

                /// <summary>
                /// Erstellt aus den Nutzdaten einen vorberechneten Befehlscode<br/>
                /// </summary>
                /// <returns>der vorberechnete Befehlscode</returns>
                public ushort GetCmdCode() {
                    return CmdCode;
                }

                /// <summary>
                /// Gibt die konstante Größe in Byte des rohen Byte Arrays aus ohne den Header<br/>
                /// Die Nutzdaten sind Little Endian<br/>
                /// </summary>
                /// <returns><inheritdoc cref="BinarySize" path="/summary"/></returns>
                public int GetBinaryLength() {
                    return BinarySize;
                }

                /// <summary>
                /// Überträgt die Nutzdaten verlustfrei in das rohe Byte Array<br/>
                /// Erwartet Little Endian<br/>
                /// </summary>
                /// <param name="span">das rohe Byte Array ohne den Header</param>
                /// <exception cref="ConvertErrorInStructHelper">wenn die Größe falsch ist</exception>
                public void ToSpan(Span<byte> span) {
                    if (span.Length != BinarySize) {
                        throw new ConvertErrorInStructHelper();
                    }
                    StructHelper.WriteLittleEndian(TemporaryTimeUtc, span.Slice(0, 4));
                }

                /// <summary>
                /// Überträgt ein rohes Byte Array verlustfrei in die Nutzdaten<br/>
                /// Erwartet Little Endian<br/>
                /// </summary>
                /// <param name="span">das rohe Byte Array ohne den Header welches mehr Daten halten kann als notwendig</param>
                /// <param name="bytesRead">die genutzte Größe des rohen Byte Arrays</param>
                /// <returns>die Nutzdaten</returns>
                /// <exception cref="ConvertErrorInStructHelper">wenn die Größe nicht ausreichend ist</exception>
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
                    if (span.Length < BinarySize) {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = BinarySize;
                    return FromSpan(span[..BinarySize]);
                }

                /// <summary>
                /// Überträgt ein rohes Byte Array verlustfrei in die Nutzdaten<br/>
                /// Erwartet Little endian<br/>
                /// </summary>
                /// <param name="span">das rohe Byte Array ohne den Header</param>
                /// <returns>die Nutzdaten</returns>
                /// <exception cref="ConvertErrorInStructHelper">wenn die Größe falsch ist</exception>
                public static CmdData FromSpan(ReadOnlySpan<byte> span) {
                    if (span.Length != BinarySize) {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new CmdData() {
                        TemporaryTimeUtc = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4), true),
                    };
                }

                IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

                /// <summary>
                /// Die aktuell für den Befehl notwendige Zugriffsberechtigung<br/>
                /// </summary>
                /// <returns>Die aktuell für den Befehl notwendige Zugriffsberechtigung</returns>
                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };


                /// <inheritdoc/>
                public bool Equals(CmdData? other) {
                    return other is not null && (ReferenceEquals(this, other) || TemporaryTimeUtc == other.TemporaryTimeUtc);
                }

                /// <inheritdoc/>
                public override int GetHashCode() {
                    HashCode hash = default;
                    hash.Add(TemporaryTimeUtc);
                    return hash.ToHashCode();
                }

                /// <inheritdoc/>
                public override string ToString() {
                    StringBuilder builder = new();
                    builder.Append(nameof(CmdData));
                    builder.Append(" { ");
                    if (PrintMembers(builder)) {
                        builder.Append(' ');
                    }
                    builder.Append('}');
                    return builder.ToString();
                }

                private bool PrintMembers(StringBuilder builder) {
                    RuntimeHelpers.EnsureSufficientExecutionStack();
                    builder.Append(nameof(TemporaryTimeUtc));
                    builder.Append(" = ");
                    builder.Append(TemporaryTimeUtc.ToString());
                    return true;
                }
            }

            /// <summary>
            /// Die Antwort der API<br/>
            /// </summary>      
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiDoorRespData<RespData> {
                /// <summary>
	            /// Die Länge in Byte der binär kopierten Nutzdaten (ohne Header); Die Binärdaten sind Little Endian<br/>
	            /// </summary>
                public const int BinarySize = 
                    0
                ;

                /// <summary>
                /// Konstruktor<br/>
                /// </summary>
                public RespData() { /* Constructor */ }

                /// <summary>
                /// Copy Konstruktor; tief kopierende "with"-Methode<br/>
                /// </summary>
                [SetsRequiredMembers]
                private RespData(RespData original) {
                }

                /// <inheritdoc/>
                private Type EqualityContract => typeof(RespData);

                /// <summary>
                /// Erstellt aus den Nutzdaten einen vorberechneten Befehlscode<br/>
                /// </summary>
                /// <returns>der vorberechnete Befehlscode</returns>
                public ushort GetCmdCode() {
                    return CmdCode;
                }

                /// <summary>
                /// Gibt die konstante Größe in Byte des rohen Byte Arrays aus ohne den Header<br/>
                /// Die Nutzdaten sind Little Endian<br/>
                /// </summary>
                /// <returns><inheritdoc cref="BinarySize" path="/summary"/></returns>
                public int GetBinaryLength() {
                    return BinarySize;
                }

                /// <summary>
                /// Überträgt die Nutzdaten verlustfrei in das rohe Byte Array<br/>
                /// Erwartet Little Endian<br/>
                /// </summary>
                /// <param name="span">das rohe Byte Array ohne den Header</param>
                /// <exception cref="ConvertErrorInStructHelper">wenn die Größe falsch ist</exception>
                public void ToSpan(Span<byte> span) {
                    if (span.Length != BinarySize) {
                        throw new ConvertErrorInStructHelper();
                    }
                }

                /// <summary>
                /// Überträgt ein rohes Byte Array verlustfrei in die Nutzdaten<br/>
                /// Erwartet Little Endian<br/>
                /// </summary>
                /// <param name="span">das rohe Byte Array ohne den Header welches mehr Daten halten kann als notwendig</param>
                /// <param name="bytesRead">die genutzte Größe des rohen Byte Arrays</param>
                /// <returns>die Nutzdaten</returns>
                /// <exception cref="ConvertErrorInStructHelper">wenn die Größe nicht ausreichend ist</exception>
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
                    if (span.Length < BinarySize) {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = BinarySize;
                    return FromSpan(span[..BinarySize]);
                }

                /// <summary>
                /// Überträgt ein rohes Byte Array verlustfrei in die Nutzdaten<br/>
                /// Erwartet Little endian<br/>
                /// </summary>
                /// <param name="span">das rohe Byte Array ohne den Header</param>
                /// <returns>die Nutzdaten</returns>
                /// <exception cref="ConvertErrorInStructHelper">wenn die Größe falsch ist</exception>
                public static RespData FromSpan(ReadOnlySpan<byte> span) {
                    if (span.Length != BinarySize) {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new RespData() {
                    };
                }

                /// <inheritdoc/>
                public bool Equals(RespData? other) {
                    return other is not null;
                }

                /// <inheritdoc/>
                public override int GetHashCode() {
                    HashCode hash = default;
                    return hash.ToHashCode();
                }

                /// <inheritdoc/>
                public override string ToString() {
                    StringBuilder builder = new();
                    builder.Append(nameof(RespData));
                    builder.Append(" { ");
                    if (PrintMembers(builder)) {
                        builder.Append(' ');
                    }
                    builder.Append('}');
                    return builder.ToString();
                }

                private bool PrintMembers(StringBuilder builder) {
                    return false;
                }
            }
        }
    }
}

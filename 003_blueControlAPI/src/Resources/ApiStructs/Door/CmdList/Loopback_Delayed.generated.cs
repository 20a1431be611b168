#nullable enable
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using System.Collections.Generic;
using System.Collections.Immutable;
using System;
using System.Runtime.CompilerServices;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

internal static partial class General
{
    /// <summary>
    /// Diese Kommunikation dient der Überprüfung einer erweiterten Kommunikationsstrecke. Der einzige Unterschied zu <see cref="Loopback"/> ist das Einfügen je einer auf der L2 einstellbaren Verzögerungszeit vor und hinter der Spiegelung.
    /// </summary>
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class LoopbackDelayed
    {
        /// <summary>
        /// Die Kommunikations-ID dieser Funktion. Einige SSPs unterstützen diese ID nicht.
        /// </summary>
        public const byte Id = 23;
            
        /// <summary>
        /// Der Kommandocode dieser Funktion. Einige SSPs unterstützen diesen CMD-Code nicht.
        /// </summary>
        public const ushort CmdCode = 23;
        
        /// <summary>
        /// Die Standard-Benutzerrechte, die benötigt werden, um diesen Kommando-Code auf der A-Anlage (Fertigungsanlage) zu nutzen.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = new [] { AccessLevel.MaschinenbedienerFertigungsAnlage, AccessLevel.DiagnosebedienerFertigungsAnlage }.ToImmutableHashSet();
        
        /// <summary>
        /// Die Standard-Benutzerrechte, die benötigt werden, um diesen Kommando-Code auf der R-Anlage (Verpackungsanlage) zu nutzen.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = new [] { AccessLevel.MaschinenbedienerRohlingAnlage, AccessLevel.DiagnosebedienerRohlingAnlage }.ToImmutableHashSet();
        
        /// <summary>
        /// Die Standard-Benutzerrechte, die benötigt werden, um diesen Kommando-Code auf der K-Anlage (Zielanlage) zu nutzen.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = new [] { AccessLevel.MaschinenbedienerKundenAnlage, AccessLevel.DiagnosebedienerKundenAnlage }.ToImmutableHashSet();

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed partial record CmdData : IApiDoorCmdData<CmdData>
        {
            /// <summary>
            /// Liefert die Größe der Binärdarstellung dieser Struktur in Byte.
            /// </summary>
            public const int BinarySize = 8;
            
            /// <summary>
            /// Erstellt eine exakte Kopie der angegebenen Instanz.
            /// </summary>
            /// <param name="original">
            /// Die <see cref="CmdData"/> Instanz, deren Werte kopiert werden.
            /// </param>
            [SetsRequiredMembers]
            private CmdData(CmdData original)
            {
                ResponseDelayMs = original.ResponseDelayMs;
                BusyIntervalMs = original.BusyIntervalMs;
                Data = original.Data;
            }

            /// <summary>
            /// Erstellt eine neue Instanz.
            /// </summary>
            public CmdData()
            {
            }
            
            /// <summary>
            /// Pausenzeit in ms vor dem Zurücksenden (Reaktion der Gegenstelle).
            /// </summary>
            public required uint ResponseDelayMs
            {
                get;
                init;
            }
            
            /// <summary>
            /// Dauer in ms, während dessen sich die Gegenstelle in einem, auch für die Regionals sichtbaren, Busy-Zustand befindet.
            /// </summary>
            public required uint BusyIntervalMs
            {
                get;
                init;
            }
            
            /// <summary>
            /// Die zu sendenden Testdaten
            /// </summary>
            public required byte[] Data
            {
                get;
                init;
            }
            
            /// <summary>
            /// Berechnet die Größe der Binärdarstellung dieser Struktur.
            /// </summary>
            /// <returns>
            /// Die Größe in Byte.
            /// </returns>
            public int GetBinaryLength() => 8 + Data.Length;
            
            /// <summary>
            /// Serialisiert diese Struktur in das angegebene Speicherfeld.
            /// </summary>
            /// <param name="span">
            /// Das Speicherfeld, in welches die Struktur geschrieben werden soll. Die Länge muss genau mit <see cref="GetBinaryLength"/> übereinstimmen.
            /// </param>
            /// <exception cref="ConvertErrorInStructHelper">
            /// Wird geworfen, wenn die Struktur nicht serialisiert werden kann, z.B. weil die interne Datenstruktur nicht konform zur Spezifikation ist.
            /// </exception>
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != GetBinaryLength())
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(ResponseDelayMs, span[..(0 + 4)]);
                StructHelper.WriteLittleEndian(BusyIntervalMs, span[4..(4 + 4)]);
                ((ReadOnlySpan<byte>)Data).CopyTo(span[8..]);
            }
            
            /// <summary>
            /// Liefert den Command-Code, der der Struktur zugeordnet ist.
            /// </summary>
            public ushort GetCmdCode() => 23;
            
            /// <summary>
            /// Deserialisiert die Instanz dieser Struktur aus einem Speicherfeld.
            /// </summary>
            /// <param name="span">
            /// Das Speicherfeld, von welchem die Instanz gelesen werden soll. Die Länge kann zudem größer sein als für diese Struktur erforderlich.
            /// </param>
            /// <param name="bytesRead">
            /// Wie viele Bytes aus <paramref name="span"/> gelesen wurden.
            /// </param>
            /// <exception cref="ConvertErrorInStructHelper">
            /// Wird geworfen, wenn die Struktur nicht deserialisiert werden kann, z.B. weil das Speicherfeld zu klein ist.
            /// </exception>
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 8)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = span.Length;
                return FromSpan(span);
            }
            
            /// <summary>
            /// Deserialisiert die Instanz dieser Struktur aus einem Speicherfeld.
            /// </summary>
            /// <param name="span">
            /// Das Speicherfeld, von welchem die Instanz gelesen werden soll. Die Länge muss genau mit <see cref="GetBinaryLength"/> übereinstimmen.
            /// </param>
            /// <exception cref="ConvertErrorInStructHelper">
            /// Wird geworfen, wenn die Struktur nicht deserialisiert werden kann, z.B. weil das Feldlänge falsch ist.
            /// </exception>
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length < 8)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new()
                {
                    ResponseDelayMs = StructHelper.ReadAsLittleEndian<uint>(span[..(0 + 4)], true), 
                    BusyIntervalMs = StructHelper.ReadAsLittleEndian<uint>(span[4..(4 + 4)], true), 
                    Data = span[8..].ToArray(), 
                };
            }
            
            
            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
                => GetAccessLevelsFor(componentState);
            
            /// <inheritdoc />
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                => componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
            
            /// <summary>
            /// Gibt an, ob die aktuelle <see cref="CmdData"/> Instanz gleich einer anderen Instanz ist.
            /// </summary>
            /// <param name="other">
            /// Die <see cref="CmdData"/> Instanz, die mit der aktuellen Instanz verglichen werden soll.
            /// </param>
            public bool Equals(CmdData? other)
                => other is not null &&
                   (ReferenceEquals(this, other) || ResponseDelayMs == other.ResponseDelayMs && BusyIntervalMs == other.BusyIntervalMs && ((ReadOnlySpan<byte>)Data).SequenceEqual(other.Data));
            
            /// <inheritdoc />
            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                hashCode.Add(ResponseDelayMs);
                hashCode.Add(BusyIntervalMs);
                hashCode.AddBytes(Data);
                return hashCode.ToHashCode();
            }
            
            /// <inheritdoc />
            public override string ToString()
            {
                var stringBuilder = new StringBuilder();
                stringBuilder.Append("CmdData");
                stringBuilder.Append(" { ");
                if (PrintMembers(stringBuilder))
                {
                    stringBuilder.Append(' ');
                }

                stringBuilder.Append('}');
                return stringBuilder.ToString();
            }

            private bool PrintMembers(StringBuilder builder)
            {
                RuntimeHelpers.EnsureSufficientExecutionStack();
                builder.Append("ResponseDelayMs = ");
                builder.Append(ResponseDelayMs.ToString());
                builder.Append(", BusyIntervalMs = ");
                builder.Append(BusyIntervalMs.ToString());
                builder.Append(", Data = ");
                builder.Append(Data);
                return true;
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed partial record RespData : IApiDoorRespData<RespData>
        {
            /// <summary>
            /// Liefert die Größe der Binärdarstellung dieser Struktur in Byte.
            /// </summary>
            public const int BinarySize = 0;
            
            /// <summary>
            /// Erstellt eine exakte Kopie der angegebenen Instanz.
            /// </summary>
            /// <param name="original">
            /// Die <see cref="RespData"/> Instanz, deren Werte kopiert werden.
            /// </param>
            [SetsRequiredMembers]
            private RespData(RespData original)
            {
                Data = original.Data;
            }

            /// <summary>
            /// Erstellt eine neue Instanz.
            /// </summary>
            public RespData()
            {
            }
            
            /// <summary>
            /// Die zu sendenden Testdaten
            /// </summary>
            public required byte[] Data
            {
                get;
                init;
            }
            
            /// <summary>
            /// Berechnet die Größe der Binärdarstellung dieser Struktur.
            /// </summary>
            /// <returns>
            /// Die Größe in Byte.
            /// </returns>
            public int GetBinaryLength() => Data.Length;
            
            /// <summary>
            /// Serialisiert diese Struktur in das angegebene Speicherfeld.
            /// </summary>
            /// <param name="span">
            /// Das Speicherfeld, in welches die Struktur geschrieben werden soll. Die Länge muss genau mit <see cref="GetBinaryLength"/> übereinstimmen.
            /// </param>
            /// <exception cref="ConvertErrorInStructHelper">
            /// Wird geworfen, wenn die Struktur nicht serialisiert werden kann, z.B. weil die interne Datenstruktur nicht konform zur Spezifikation ist.
            /// </exception>
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != GetBinaryLength())
                {
                    throw new ConvertErrorInStructHelper();
                }

                ((ReadOnlySpan<byte>)Data).CopyTo(span[..]);
            }
            
            /// <summary>
            /// Liefert den Command-Code, der der Struktur zugeordnet ist.
            /// </summary>
            public ushort GetCmdCode() => 23;
            
            /// <summary>
            /// Deserialisiert die Instanz dieser Struktur aus einem Speicherfeld.
            /// </summary>
            /// <param name="span">
            /// Das Speicherfeld, von welchem die Instanz gelesen werden soll. Die Länge kann zudem größer sein als für diese Struktur erforderlich.
            /// </param>
            /// <param name="bytesRead">
            /// Wie viele Bytes aus <paramref name="span"/> gelesen wurden.
            /// </param>
            /// <exception cref="ConvertErrorInStructHelper">
            /// Wird geworfen, wenn die Struktur nicht deserialisiert werden kann, z.B. weil das Speicherfeld zu klein ist.
            /// </exception>
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 0)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = span.Length;
                return FromSpan(span);
            }
            
            /// <summary>
            /// Deserialisiert die Instanz dieser Struktur aus einem Speicherfeld.
            /// </summary>
            /// <param name="span">
            /// Das Speicherfeld, von welchem die Instanz gelesen werden soll. Die Länge muss genau mit <see cref="GetBinaryLength"/> übereinstimmen.
            /// </param>
            /// <exception cref="ConvertErrorInStructHelper">
            /// Wird geworfen, wenn die Struktur nicht deserialisiert werden kann, z.B. weil das Feldlänge falsch ist.
            /// </exception>
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length < 0)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new()
                {
                    Data = span[..].ToArray(), 
                };
            }
            
            /// <summary>
            /// Gibt an, ob die aktuelle <see cref="RespData"/> Instanz gleich einer anderen Instanz ist.
            /// </summary>
            /// <param name="other">
            /// Die <see cref="RespData"/> Instanz, die mit der aktuellen Instanz verglichen werden soll.
            /// </param>
            public bool Equals(RespData? other)
                => other is not null &&
                   (ReferenceEquals(this, other) || ((ReadOnlySpan<byte>)Data).SequenceEqual(other.Data));
            
            /// <inheritdoc />
            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                hashCode.AddBytes(Data);
                return hashCode.ToHashCode();
            }
            
            /// <inheritdoc />
            public override string ToString()
            {
                var stringBuilder = new StringBuilder();
                stringBuilder.Append("RespData");
                stringBuilder.Append(" { ");
                if (PrintMembers(stringBuilder))
                {
                    stringBuilder.Append(' ');
                }

                stringBuilder.Append('}');
                return stringBuilder.ToString();
            }

            private bool PrintMembers(StringBuilder builder)
            {
                RuntimeHelpers.EnsureSufficientExecutionStack();
                builder.Append("Data = ");
                builder.Append(Data);
                return true;
            }
        }
    };
}

#nullable enable
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using blueControlAPI.Resources.ApiStructs.Door;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using System.Collections.Generic;
using System.Collections.Immutable;
using System;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

internal static partial class General
{
    /// <summary>
    /// Für die ausgewählte Komponente wird die Traglufttemperatur des letzten Einschaltvorganges und die kumulierten Einschaltzeiten angefordert. Für die L2 und die ESL werden keine Werte zurückgegeben. Bemerkung: Die Funktion ist aktuell nur in einer Sonderversion implementiert und führt bei der Standardversion noch zu einem Timeout. (Kommunikationsart CTRL) 
    /// </summary>
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class GetTkBatteryParameter
    {
        /// <summary>
        /// Die Kommunikations-ID dieser Funktion. Einige SSPs unterstützen diese ID nicht.
        /// </summary>
        public const byte Id = 25;
            
        /// <summary>
        /// Der Kommandocode dieser Funktion. Einige SSPs unterstützen diesen CMD-Code nicht.
        /// </summary>
        public const ushort CmdCode = 25;
        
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
            public const int BinarySize = 0;
            
            
            /// <summary>
            /// Berechnet die Größe der Binärdarstellung dieser Struktur.
            /// </summary>
            /// <returns>
            /// Die Größe in Byte.
            /// </returns>
            public int GetBinaryLength() => 0;
            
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

            }
            
            /// <summary>
            /// Liefert den Command-Code, der der Struktur zugeordnet ist.
            /// </summary>
            public ushort GetCmdCode() => 25;
            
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
                if (span.Length < 0)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = 0;
                return FromSpan(span[..0]);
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
                if (span.Length != 0)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new()
                {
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
                => other is not null;
            
            /// <inheritdoc />
            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                return hashCode.ToHashCode();
            }
        }
    };
}

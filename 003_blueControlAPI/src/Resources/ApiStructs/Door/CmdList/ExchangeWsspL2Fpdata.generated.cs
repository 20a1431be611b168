#nullable enable
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using blueControlAPI.Resources.ApiStructs.Door;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Helper;
using System.Collections.Generic;
using System.Collections.Immutable;
using System;
using System.Runtime.CompilerServices;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

internal static partial class General
{
    /// <summary>
    /// Versendet einen Funktion B für PacDrive an die L2-Komponente
    /// </summary>
    internal static partial class ExchangeWsspL2Fpdata
    {
        internal sealed partial record CmdData : IApiDoorCmdData<CmdData>
        {
            /// <summary>
            /// Erstellt eine exakte Kopie der angegebenen Instanz.
            /// </summary>
            /// <param name="original">
            /// Die <see cref="CmdData"/> Instanz, deren Werte kopiert werden.
            /// </param>
            [SetsRequiredMembers]
            private CmdData(CmdData original)
            {
                SlaveAddress = original.SlaveAddress;
                FrameTimeout = original.FrameTimeout;
                Fpdata = original.Fpdata;
            }

            /// <summary>
            /// Erstellt eine neue Instanz.
            /// </summary>
            public CmdData()
            {
            }
            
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
                   (ReferenceEquals(this, other) || SlaveAddress == other.SlaveAddress && FrameTimeout == other.FrameTimeout && ((ReadOnlySpan<byte>)Fpdata).SequenceEqual(other.Fpdata));
            
            /// <inheritdoc />
            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                hashCode.Add(SlaveAddress);
                hashCode.Add(FrameTimeout);
                hashCode.AddBytes(Fpdata);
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
                builder.Append("SlaveAddress = ");
                builder.Append(SlaveAddress.ToString());
                builder.Append(", FrameTimeout = ");
                builder.Append(FrameTimeout.ToString());
                builder.Append(", Fpdata = ");
                builder.Append(Fpdata);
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
                Fpdata = original.Fpdata;
            }

            /// <summary>
            /// Erstellt eine neue Instanz.
            /// </summary>
            public RespData()
            {
            }
            
            /// <summary>
            /// L2-SPS: modbusData
            /// </summary>
            public required byte[] Fpdata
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
            public int GetBinaryLength() => Fpdata.Length;
            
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

                ((ReadOnlySpan<byte>)Fpdata).CopyTo(span[..]);
            }
            
            /// <summary>
            /// Liefert den Command-Code, der der Struktur zugeordnet ist.
            /// </summary>
            public ushort GetCmdCode() => 22;
            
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
                    Fpdata = span[..].ToArray(), 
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
                   (ReferenceEquals(this, other) || ((ReadOnlySpan<byte>)Fpdata).SequenceEqual(other.Fpdata));
            
            /// <inheritdoc />
            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                hashCode.AddBytes(Fpdata);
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
                builder.Append("Fpdata = ");
                builder.Append(Fpdata);
                return true;
            }
        }
    };
}


namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.CmdList;

/// <summary> Antwort auf das Kommando: MarkBatteryChange - Markiert den Zeitpunkt des letzten Batteriewechsels </summary>
internal static partial class DoorCtrl
{
    internal static partial class MarkBatteryChange
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiBxpRfFeRespData<RespData>
        {
            /// <summary> Binäre Größe der Daten </summary>
            public const int BinarySize = 0;

            /// <summary> Liefert den Command Code </summary>
            public ushort GetCmdCode() => CmdCode;

            /// <inheritdoc cref="blueControlAPI.Resources.ApiStructs.BxpRfFe.IData.GetBinaryLength" />
            [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Style",
                             "IDE0060:Nicht verwendete Parameter entfernen",
                             Justification = "Definitionsbedingt nicht benötigt.")]
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Naming",
                             "CA1716:Bezeichner dürfen nicht mit reservierten Schlüsselwörtern in anderen Programmiersprachen übereinstimmen.",
                             Justification =
                                 "Namenskonvention zur Vereinfachung im Backend (Durch SourceGenerator generierten Code).")]
            public int GetBinaryLength() => 0;

            /// <inheritdoc cref="blueControlAPI.Resources.ApiStructs.BxpRfFe.IData.ToSpan" />
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
            }

            /// <summary> Liest die Daten vom Anfang des Spans und liefert die Anzahl gelesener Bytes </summary>
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            /// <inheritdoc cref="blueControlAPI.Resources.ApiStructs.BxpRfFe.ICmdData.FromSpan(System.ReadOnlySpan{byte})" />
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                return new();
            }
        }
    }
}

using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Access;

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.CmdList;

/// <summary> Liefert Daten rund um die Batterie </summary>
internal static partial class DoorCtrl
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class ReadBatteryInfo
    {
        /// <summary> Command Id </summary>
        public const byte Id = 0x14;

        /// <summary> Command Code </summary>
        public const ushort CmdCode = 0x314;

        /// <summary> AccessLevel für eine Fertigungsanlage </summary>
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];

        /// <summary> AccessLevel für eine Rohlingsanlage </summary>
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];

        /// <summary> AccessLevel für eine Anlage beim Kunden </summary>
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];

        [System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed partial record CmdData : IApiBxpRfFeCmdData<CmdData>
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
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            /// <inheritdoc cref="blueControlAPI.Resources.ApiStructs.BxpRfFe.ICmdData.FromSpan(System.ReadOnlySpan{byte})" />
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                return new();
            }

            /// <inheritdoc />
            System.Collections.Generic.IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.
                GetAccessLevelsFor(ComponentState componentState)
                => GetAccessLevelsFor(componentState);

            /// <summary> Liefert die erforderlichen <see cref="AccessLevel" /> je <see cref="ComponentState" /> </summary>
            /// <param name="componentState">Aktueller internen Zustand der Komponente</param>
            /// <returns>Liste der erforderlichen AccessLevels</returns>
            /// <exception cref="ArgumentOutOfRangeException" >Bei ungültigem Wert von <see cref="ComponentState" /></exception>
            public static System.Collections.Generic.IReadOnlySet<AccessLevel> GetAccessLevelsFor(
                ComponentState componentState)
            {
                System.Collections.Immutable.ImmutableHashSet<AccessLevel> result = componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState),
                                                               componentState,
                                                               "Unknown Component State")
                };
                return result;
            }
        }
    }
}

using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.SourceGenerator;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList
{
    internal static partial class General
    {
        /// <summary>
        /// Klasse, die alle API-Strukturen enthält, die für das MarkiereBatteriewechsel-Kommando benötigt werden.
        /// </summary>
        [ApiStructClass]
        [GenerateApiStructHelper]
        internal static partial class MarkBatteryChange
        {
            /// <summary>ID der API-Strukturen.</summary>
            public const byte Id = 0x09;
            /// <summary>Kommando-Code, der den Commandcode für die API-Strukturen representiert.</summary>
            public const ushort CmdCode = DoorApiCmdCodes.CmdList.MarkiereBatteriewechsel;

            /// <summary>
            /// No access levels are listed for any installation mode. Any rule that depends on
            /// these sets for this command therefore sees an empty set.
            /// </summary>
            [AccessLevelField()]
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = new HashSet<AccessLevel>() { }.ToImmutableHashSet();
            /// <summary>
            /// Like the production set, this set for blank installations is empty and immutable, so
            /// it cannot be filled at runtime.
            /// </summary>
            [AccessLevelField()]
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = new HashSet<AccessLevel>() { }.ToImmutableHashSet();
            /// <summary>
            /// The customer-installation set is also empty. Changing it is the place to grant
            /// levels for marking a battery change.
            /// </summary>
            [AccessLevelField()]
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = new HashSet<AccessLevel>() { }.ToImmutableHashSet();

            /// <summary>
            /// Die API-Struktur für die Daten des MarkiereBatteriewechsel-Befehls.
            /// </summary>
            [ApiStruct(ApiId.CmdList3.Name, ApiId.CmdList3.Id, DoorApiCmdCodes.CmdList.MarkiereBatteriewechsel, ByteLengthIs: ApiId.CmdList3.Length)]
            internal sealed partial record CmdData
            {

            }
        }
    }
}

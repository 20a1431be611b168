using blueControlAPI.SourceGenerator;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList
{
    internal static partial class General
    {
        /// <summary>
        /// Klasse, die alle API-Strukturen enthält, die für das VerarbeiteTransaktion-Kommando benötigt werden.
        /// </summary>
        [ApiStructClass]
        [GenerateApiStructHelper(ByteLength: "32")]
        internal static partial class ProcessTransaction
        {
            /// <summary>
            /// Die API-Struktur für die Daten des VerarbeiteTransaktion-Befehls.
            /// </summary>
            [ApiStruct(ApiId.CmdList5.Name, ApiId.CmdList5.Id, DoorApiCmdCodes.CmdList.VerarbeiteTransaktion, ByteLengthIs: ApiId.CmdList5.Length)]
            internal sealed partial record CmdData
            {
                /// <summary>
                /// Das für die Berechtigungsprüfung erforderliche Kommando. Genaueres in BNL Ablaufsteuerung, Seite 11 ff, "Standard-Transaktionsablauf"
                /// </summary>
                [ApiParameter(ApiId.CmdList5.CommandTransaction, TypeIs: OwnType.Bytes, ArrayLengthIs: 32)]
                public required byte[] CommandTransaction
                {
                    // The array must hold exactly 32 bytes, as declared by ArrayLengthIs and by
                    // the ByteLength of 32 on the helper attribute. It is passed through to the
                    // lock unchanged, so its contents are not interpreted here.
                    get; init;
                }
            }

            /// <summary>
            /// Die API-Struktur für die Rückmeldung des VerarbeiteTransaktion-Befehls.
            /// </summary>
            [ApiStruct(ApiId.CmdList5.Name, ApiId.CmdList5.Id, DoorApiCmdCodes.CmdList.VerarbeiteTransaktion, ByteLengthIs: ApiId.CmdList5.Response.Length)]
            internal sealed partial record RespData
            {
                /// <summary>
                /// Der Transaktionsblock für die Quittierung/Rückmeldung. Genaueres in BNL Ablaufsteuerung, Seite 11 ff, "Standard-Transaktionsablauf"
                /// </summary>
                [ApiParameter(ApiId.CmdList5.Response.ResponseTransaction, TypeIs: OwnType.Bytes, ArrayLengthIs: 32)]
                public required byte[] ResponseTransaction
                {
                    // The lock returns a 32-byte block in the same shape as the command
                    // transaction. It is held as a raw byte array, so callers must not assume any
                    // inner structure at this level.
                    get; init;
                }
            }
        }
    }
}

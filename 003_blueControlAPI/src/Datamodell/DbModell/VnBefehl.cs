using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Resources.ApiStructs.Door.CmdList;

namespace blueControlAPI.Datamodell.DbModell
{
    /// <summary>
    /// Basisklasse für VN Befehle
    /// Wird in Subklasse VnBefehlGlobal bzw. VnBefehlLocal weiter spezifiziert
    ///
    /// Wichtig bei Änderungen hier:
    /// Bei Änderungen auf diese Klasse die Felder am besten via Copy&Paste in die Subklassen übernehmen und dort
    /// gegebenenfalls die Fieldmap in blueControlAPI\Api\Resources\Mapper\VnBefehlGlobalMapperProfile.cs
    /// anpassen.
    ///
    /// Die Basisklasse wird hier definiert, um generische Queries etc. auf die VN-Tabellen möglichst einfach zu machen
    /// </summary>
    public abstract class VnBefehl : BaseDataFields
    {
        /// <summary>
        /// Decides whether the command runs before the access check rather than after it.
        /// </summary>
        [Column("execute_before_access_check")]
        public bool ExecuteBeforeAccessCheck { get; set; }

        /// <summary>
        /// After this time the command counts as expired.
        /// </summary>
        [Column("valid_until")]
        public DateTime ValidUntil { get; set; }

        [Column("command_type")]
        public VnBefehlType CommandType { get; set; }

        /// <summary>
        /// Limited to 512 characters; longer values exceed the column length.
        /// </summary>
        [MaxLength(512)]
        [Column("daten")]
        public required string Daten { get; set; }

        [Column("command_status")]
        public VnBefehlStatus CommandStatus { get; set; }

        /// <summary>
        /// Stored in a single column, so it needs a conversion set up in the database mapping.
        /// </summary>
        [Column("command")]
        public required IApiDoorCmdData Command { get; set; }

        /// <summary>
        /// Null when the size on the access medium is not yet known.
        /// </summary>
        [Column("command_size_on_identmedium")]
        public ushort? CommandSizeOnIdentmedium { get; set; }
    }
}

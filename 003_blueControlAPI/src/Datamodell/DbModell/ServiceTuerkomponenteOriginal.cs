/*
 * Holds one row of door component values kept as an original copy: identifiers, product data,
 * battery settings, and the version strings of the component and of an optionally attached control
 * unit. Each property maps to the column named in its Column attribute, and the class satisfies
 * IServiceTuerkomponenteOriginalBackupValues. It has no Table attribute and no data manager method
 * of its own.
 */
using blueControlAPI.Datamodell.DTO;
using Google.Protobuf.WellKnownTypes;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using static blueControlAPI.Datamodell.DTO.TuerkomponenteDTO;

namespace blueControlAPI.Datamodell.DbModell
{
    public class ServiceTuerkomponenteOriginal : IServiceTuerkomponenteOriginalBackupValues
    {
        /// <summary>
        /// LanbeNex and the three version strings are C# required members, so every object
        /// initializer must set them, and the compiler rejects construction without them.
        /// </summary>
        [Column("lanbenex")]
        public required long LanbeNex { get; set; }

        [Column("zusatzkennung")]
        public string? Zusatzkennung { get; set; }

        [Column("produktname")]
        public string? Produktname { get; set; }

        [Column("produkttyp")]
        public string? ProduktTyp { get; set; }

        [Column("sonderausfuehrung")]
        public string? Sonderausfuehrung { get; set; }

        [Column("laengea")]
        public int? Laengea { get; set; }

        [Column("laengeb")]
        public int? Laengeb { get; set; }

        [Column("faerbung")]
        public string? Faerbung { get; set; }

        [Column("mitbatteriemanagement")]
        public bool? MitBatteriemanagement { get; set; }

        [Column("batterietyp_id")]
        public long? BatterietypId { get; set; }

        [Column("neue_batterietyp_id")]
        public long? NeueBatterietypId { get; set; }

        /// <summary>
        /// This is a non-nullable enum imported from TuerkomponenteDTO through using static, so
        /// when it is not set it holds default(BatterieTypUpdateTimings), the value 0.
        /// </summary>
        [Column("batterietyp_update_timing")]
        public BatterieTypUpdateTimings BatterieTypUpdateTiming { get; set; }

        [Column("bootloaderversion")]
        public required string Bootloaderversion { get; set; }

        [Column("firmwareversion")]
        public required string Firmwareversion { get; set; }

        [Column("hardwareversion")]
        public required string Hardwareversion { get; set; }

        /// <summary>
        /// The control unit group below is nullable throughout, unlike the component's own required
        /// version strings.
        /// </summary>
        [Column("mitanbindungsteuereinheit")]
        public bool? MitAnbindungSteuereinheit { get; set; }

        [Column("lanbenex_steuereinheit")]
        public long? LanbeNexSteuereinheit { get; set; }

        [Column("bootloaderversion_steuereinheit")]
        public string? BootloaderversionSteuereinheit { get; set; }

        [Column("firmwareversion_steuereinheit")]
        public string? FirmwareversionSteuereinheit { get; set; }

        [Column("hardwareversion_steuereinheit")]
        public string? HardwareversionSteuereinheit { get; set; }
    }
}

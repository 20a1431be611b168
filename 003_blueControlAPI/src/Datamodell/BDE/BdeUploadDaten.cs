using System.Collections.Immutable;

namespace blueControlAPI.Datamodell.BDE
{
    /// <summary>
    /// Container für Upload-Daten
    /// </summary>
    public class BdeUploadDaten
    {
        /// <summary> 
        /// Enthält die im Dateiheader ausgelesenen Daten
        /// </summary>
        public BdeAnlagenkopf? BdeAnlagenkopf { get; set; }

        /// <summary>
        /// Liste aller Türkomponenten 
        /// </summary>
        public List<BdeTuerkomponente> BdeTuerkomponenten { get; set; } = new List<BdeTuerkomponente>();

        /// <summary>
        /// Liste aller Schließmedien 
        /// </summary>
        public List<BdeSchliessmedium> BdeSchliessmedien { get; set; } = new List<BdeSchliessmedium>();

        /// <summary>
        /// Liste der Komponentenberechtigungen 
        /// </summary>
        public List<BdeKomponentenberechtigung> BdeKomponentenberechtigungen { get; set; } = new List<BdeKomponentenberechtigung>();

        /// <summary>
        /// Has no JsonPropertyName attributes, so if serialized the default PascalCase names apply;
        /// the explicit 0 initializers match the type defaults and mark "not set".
        /// </summary>
        public long Auftragsnummer { get; set; } = 0;
        /// <summary>
        /// 0 means no file version was taken from the header; consumers comparing versions should
        /// treat 0 as unknown.
        /// </summary>
        public int BdeDateiVersion { get; set; } = 0;
        /// <summary>
        /// Starting offsets for door and personnel numbers; with the 0 default, numbering starts at
        /// zero unless set.
        /// </summary>
        public int TuernummerStartIndex { get; set; } = 0;
        public int PersonalnummerStartIndex { get; set; } = 0;

        /// <summary>
        /// No initializer, so this takes the enum's zero value until it is assigned.
        /// </summary>
        public BdeDateiheader.BasicLicenceVersions BasicLicenceVersion { get; set; }
    }
}

/*
 * Holds a license record with its module number, module value, key and system number, and turns
 * module numbers into localized display names. GetModulnummernUebersetzungKey maps each named
 * module to a resource key. ModulnummernUebersetzen looks that key up and falls back to a lookup
 * by the enum member's name when no key exists.
 */
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Resources.Localization;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.Datamodell.DTO;

public class LizenzDTO : BaseDataFieldsDTO, Interface.ILizenzDTO
{
    public enum Modulnummern
    {
        Null = -1,
        Basislizenz = 0,
        Mandantensteuerung = 7,
        Hotelverwaltung = 31,
        Datenschutz = 53,
        SoftwareMaintenanceAgreement = 100,
        BlueConnect = 101,
        DigitaleIdentmedien = 103,
        Anlagenverwaltung = 1000,
    }

    public enum Basislizenzen
    {
        Online = 0,
        Basic = 1,
        Advanced = 2,
        Ultimate = 3,
        Unknown = 99,
    }

    /// <summary>
    /// Null and any number cast to the enum without a case here, such as 5, yield an empty string.
    /// </summary>
    public static string GetModulnummernUebersetzungKey(Modulnummern modulnummer) => modulnummer switch
    {
        Modulnummern.Basislizenz => L10n.Modulnummern.Basislizenz,
        Modulnummern.Mandantensteuerung => L10n.Modulnummern.Mandantensteuerung,
        Modulnummern.Hotelverwaltung => L10n.Modulnummern.Hotelverwaltung,
        Modulnummern.Datenschutz => L10n.Modulnummern.Datenschutz,
        Modulnummern.SoftwareMaintenanceAgreement => L10n.Modulnummern.SoftwareMaintenanceAgreement,
        Modulnummern.BlueConnect => L10n.Modulnummern.BlueConnect,
        Modulnummern.DigitaleIdentmedien => L10n.Modulnummern.DigitaleIdentmedien,
        Modulnummern.Anlagenverwaltung => L10n.Modulnummern.Anlagenverwaltung,
        _ => "",
    };

    public static string ModulnummernUebersetzen(Modulnummern modulnummer, IStringLocalizer<L10n> loc)
    {
        string translationKey = GetModulnummernUebersetzungKey(modulnummer);

        // The empty key sends the lookup to the member's name, and an undefined value such as 5
        // gives "5" from ToString.
        if (string.IsNullOrWhiteSpace(translationKey))
        {
            // Old license keys with not all that well defined "Modulnummer", may still need translation
            return loc.ValueForPropertyName(modulnummer.ToString());
        }

        return loc.ValueForKey(translationKey);
    }

    public Modulnummern Modulnummer { get; set; }
    public int? Modulwert { get; set; }

    public string? Lizenzkey { get; set; }

    public string? Systemnummer { get; set; }

    /// <summary>
    /// Hides the base ListQueryParameters so that listings can also be filtered by module numbers,
    /// with SortBy and Modulnummern empty by default.
    /// </summary>
    public new class ListQueryParameters : PagingQueryParameters
    {
        public override string SortBy { get; set; } = "";
        public List<Modulnummern> Modulnummern { get; set; } = [];
    }
}

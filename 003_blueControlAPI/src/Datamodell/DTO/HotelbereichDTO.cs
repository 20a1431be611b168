/*
 * Hotel areas: the Set DTO has the area kind and the permission group and time profile ids. The
 * Get DTO adds the full group and time profile objects. A static helper turns the area kind into
 * localized text.
 */
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Resources.Localization;
using Microsoft.Extensions.Localization;
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class HotelBereichGetDTO : HotelBereichSetDTO
{
    public BerechtigungsgruppeDTO? Berechtigungsgruppe { get; set; }
    public ZeitprofilHeaderDTO? Zeitprofil { get; set; }
}

public class HotelBereichSetDTO : BaseDataFieldsDTO
{
    public enum Bereichsarten
    {
        Standard,
        Zusatz
    }

    /// <summary>
    /// Each known kind maps to its localization key. Null or an undefined enum value falls to the
    /// discard arm and returns an empty string.
    /// </summary>
    public static string BereichsartUebersetzen(Bereichsarten? bereichsart, IStringLocalizer<L10n> loc) => bereichsart switch
    {
        Bereichsarten.Standard => loc.ValueForKey(L10n.Bereichsarten.Standard),
        Bereichsarten.Zusatz => loc.ValueForKey(L10n.Bereichsarten.Zusatz),
        _ => string.Empty
    };

    public Bereichsarten Bereichsart { get; set; }

    [Required]
    public long BerechtigungsgruppeId { get; set; }

    [Required]
    public long ZeitprofilId { get; set; }
}

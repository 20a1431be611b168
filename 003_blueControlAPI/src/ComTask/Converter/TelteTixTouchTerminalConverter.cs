using System;
using System.Linq;
using System.Text;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Resources.Localization;
using blueControlAPI.WhComm.PinTerminal;
using Microsoft.Extensions.Localization;
using Sprache = blueControlAPI.Helper.GlobalEnums.Sprache;

namespace blueControlAPI.ComTask.Converter;

/// <summary>
/// Static mapper between the door-component data model and the TelteTix PIN terminal messages. It
/// holds no state, so every method depends only on its arguments.
/// </summary>
internal static class WhCommTouchTerminalConverter
{
    /// <summary>
    /// Get <see cref="PinTerminalTexts"/> of a specific TouchTerminal component
    /// </summary>
    /// <param name="tuerkomponente"><see cref="Tuerkomponente" /> in whichs DoorPanel the TouchTerminal is contained</param>
    /// <param name="localizer">IStringLocalizer</param>
    /// <returns>Filled <see cref="PinTerminalTexts"/></returns>
    /// <exception cref="ArgumentException">If TouchTerminal is not present (null)</exception>
    public static PinTerminalTexts GetTouchTerminalTexts(Tuerkomponente tuerkomponente, IStringLocalizer<L10n> localizer)
    {
        // Every text is resolved in the terminal's display language, so a component without a
        // TouchTerminal cannot produce any texts and fails early instead of with a
        // NullReferenceException further down.
        if (tuerkomponente.TouchTerminal == null)
        {
            throw new ArgumentException($"{nameof(tuerkomponente.TouchTerminal)} of Tuerkomponente {tuerkomponente.Id} cannot be null.", nameof(tuerkomponente));
        }

        // The same language drives all the lookups below, so the texts sent to one terminal never
        // mix languages.
        var sprache = tuerkomponente.TouchTerminal.Anzeigesprache;

        // DoorPrimary falls back in three steps: the first actor's Bezeichnung, then the door
        // name, then the localized "door 1" text. Blank or whitespace names count as missing.
        // DoorSecondary skips the door name and falls back straight to "door 2", because the door
        // name describes the door as a whole and would only repeat the primary label.
        var texts = new PinTerminalTexts
        {
            DoorPrimary = tuerkomponente.AktorenList is [var door1, ..] && !string.IsNullOrWhiteSpace(door1.Bezeichnung) ? door1.Bezeichnung : !string.IsNullOrWhiteSpace(tuerkomponente.Tuer?.Tuername) ? tuerkomponente.Tuer.Tuername : L10n.TT35DisplayText.DoorNumber1.ValueForKey(localizer, sprache),
            DoorSecondary = tuerkomponente.AktorenList is [_, var door2, ..] && !string.IsNullOrWhiteSpace(door2.Bezeichnung) ? door2.Bezeichnung : L10n.TT35DisplayText.DoorNumber2.ValueForKey(localizer, sprache),
            AccessDenied = L10n.TT35DisplayText.AccessNotGranted.ValueForKey(localizer, sprache),
            AccessGranted = L10n.TT35DisplayText.AccessGranted.ValueForKey(localizer, sprache),
            AccessPartiallyGranted = L10n.TT35DisplayText.PartialyGranted.ValueForKey(localizer, sprache),
            AutoBlocked = L10n.TT35DisplayText.AutoBlocked.ValueForKey(localizer, sprache),
            AutoOpen = L10n.TT35DisplayText.AutoOpen.ValueForKey(localizer, sprache),
            Booked = L10n.TT35DisplayText.Booked.ValueForKey(localizer, sprache),
            ConfigurePin = L10n.TT35DisplayText.ConfigurePin.ValueForKey(localizer, sprache),
            ErrorAlarm = L10n.TT35DisplayText.ErrorAlarm.ValueForKey(localizer, sprache),
            ErrorBooking = L10n.TT35DisplayText.ErrorBook.ValueForKey(localizer, sprache),
            ErrorDbDisconnect = L10n.TT35DisplayText.ErrorDbDisconnect.ValueForKey(localizer, sprache),
            ErrorDefect = L10n.TT35DisplayText.ErrorDefect.ValueForKey(localizer, sprache),
            ErrorDisconnect = L10n.TT35DisplayText.ErrorDisconnect.ValueForKey(localizer, sprache),
            ErrorPin = L10n.TT35DisplayText.ErrorPin.ValueForKey(localizer, sprache),
            Identmedium = L10n.TT35DisplayText.IDMedium.ValueForKey(localizer, sprache),
            LockerHeadline = L10n.TT35DisplayText.LockerHeadline.ValueForKey(localizer, sprache),
            LastDigitNoAlarmDigit = L10n.TT35DisplayText.LastDigitNoAlarmDigit.ValueForKey(localizer, sprache),
            MenuBright = L10n.TT35DisplayText.MenuBright.ValueForKey(localizer, sprache),
            MenuDark = L10n.TT35DisplayText.MenuDark.ValueForKey(localizer, sprache),
            MenuDfg = L10n.TT35DisplayText.MenuDfg.ValueForKey(localizer, sprache),
            MenuEma = L10n.TT35DisplayText.MenuEma.ValueForKey(localizer, sprache),
            MenuOff = L10n.TT35DisplayText.MenuOff.ValueForKey(localizer, sprache),
            MenuOn = L10n.TT35DisplayText.MenuOn.ValueForKey(localizer, sprache),
            MenuSettings = L10n.TT35DisplayText.MenuSettings.ValueForKey(localizer, sprache),
            MenuView = L10n.TT35DisplayText.MenuView.ValueForKey(localizer, sprache),
            NoLockerOccupied = L10n.TT35DisplayText.NoLockerOccupied.ValueForKey(localizer, sprache),
            NotBooked = L10n.TT35DisplayText.NotBooked.ValueForKey(localizer, sprache),
            NotificationDfgActive = L10n.TT35DisplayText.NotificationDfgActive.ValueForKey(localizer, sprache),
            NotificationDfgActiveUntil = L10n.TT35DisplayText.NotificationDfgActiveUntil.ValueForKey(localizer, sprache),
            NotificationDfgNotActive = L10n.TT35DisplayText.NotificationDfgNotActive.ValueForKey(localizer, sprache),
            NotificationEmaActivationFailed = L10n.TT35DisplayText.NotificationEmaCouldNotBeActivated.ValueForKey(localizer, sprache),
            NotificationEmaActive = L10n.TT35DisplayText.NotificationEmaActive.ValueForKey(localizer, sprache),
            NotificationEmaNotActive = L10n.TT35DisplayText.NotificationEmaNotActive.ValueForKey(localizer, sprache),
            NotificationPresentIdMedium = L10n.TT35DisplayText.NotificationTranspTap.ValueForKey(localizer, sprache),
            NotificationTimeout = L10n.TT35DisplayText.NotificationTimeout.ValueForKey(localizer, sprache),
            NowEnterPin = L10n.TT35DisplayText.NowEnterPin.ValueForKey(localizer, sprache),
            PinIncorrectLength = L10n.TT35DisplayText.PinIncorrectLength.ValueForKey(localizer, sprache),
        };
        // All texts come back filled; none of the entries are left unset for the terminal to
        // default.
        return texts;
    }

    /// <summary>
    /// Creates <see cref="PinTerminalSettings"/> based on the given <see cref="TouchTerminal"/> and <see cref="Systemeinstellungen"/>
    /// </summary>
    /// <remarks>This retrieves and processes the following settings from the system settings: length of the pin, characters for a silent alarm, if alphanumerical keyboards should be randomized and configures the maximum retry count</remarks>
    /// <param name="touchTerminal">TouchTerminal from which the settings for display should be taken from</param>
    /// <param name="systemSettings">Systemeinstellungen that should used for the pin</param>
    /// <returns>Pin Terminal Settings</returns>
    public static PinTerminalSettings GetTouchTerminalSettings(TouchTerminal touchTerminal, Systemeinstellungen systemSettings)
    {
        // Date and time formats follow the display language, so a language that
        // GetFormatStringDate does not handle makes this method throw ArgumentOutOfRangeException.
        var settings = new PinTerminalSettings
        {
            FormatStringDate = GetFormatStringDate(touchTerminal.Anzeigesprache),
            FormatStringTime = GetFormatStringTime(touchTerminal.Anzeigesprache),
            DisplayDoorType = ToTelteTixDisplayDoorType(touchTerminal.DoorType),
            PinCodeActive = touchTerminal.PinCodeActive,
            PinCodeLength = systemSettings.PinCodeLength,
            PinAlphanumericKeyboard = systemSettings.PinAlphanumericKeyboard,
            PinRandomizeKeyboard = systemSettings.PinRandomizeKeyboard,
            PinSilentAlarm = !string.IsNullOrEmpty(systemSettings.PinSilentAlarm) && Rune.TryGetRuneAt(systemSettings.PinSilentAlarm, 0, out var rune) && rune.IsAscii
                ? (uint)rune.Value
                : 0, // Character to Codepoint
            PinRetryCount = systemSettings.PinRetryCount
        };
        // PinSilentAlarm uses only the first character of the setting, as its Unicode code point;
        // for example "9" becomes 57. An empty string, a non-ASCII first character, or a lone
        // surrogate gives 0, which the terminal receives as "no alarm character". Rune is used so
        // that a surrogate pair is read as one character and never split.
        return settings;
    }

    /// <summary>
    /// Returns the DoorType of the given PinTerminal
    /// </summary>
    /// <param name="displayDoorType">DisplayDoorType as a PinTerminal instance</param>
    /// <returns>DoorType as <see cref="TouchTerminalDTO.DoorTypes"/></returns>
    /// <exception cref="ArgumentOutOfRangeException"></exception>
    public static TouchTerminalDTO.DoorTypes FromTelteTixDisplayDoorType(PinTerminalSettings.Types.DisplayDoorType displayDoorType)
        => displayDoorType switch
        {
            PinTerminalSettings.Types.DisplayDoorType.Door => TouchTerminalDTO.DoorTypes.Door,
            PinTerminalSettings.Types.DisplayDoorType.Elevator => TouchTerminalDTO.DoorTypes.Elevator,
            PinTerminalSettings.Types.DisplayDoorType.Gate => TouchTerminalDTO.DoorTypes.Gate,
            PinTerminalSettings.Types.DisplayDoorType.Generic => TouchTerminalDTO.DoorTypes.Generic,
            PinTerminalSettings.Types.DisplayDoorType.Switch => TouchTerminalDTO.DoorTypes.Switch,
            PinTerminalSettings.Types.DisplayDoorType.Wheelchair => TouchTerminalDTO.DoorTypes.Wheelchair,
            _ => throw new ArgumentOutOfRangeException(nameof(displayDoorType), displayDoorType, null)
        };

    /// <summary>
    /// Converts TouchTerminalDTO.DoorTypes to PinTerminalSettings.Types.DisplayDoorType
    /// </summary>
    /// <param name="doorTypes">DoorType as TouchTerminalDTO.DoorTypes</param>
    /// <returns>DisplayDoorType as an instance of PinTerminal</returns>
    /// <exception cref="ArgumentOutOfRangeException"></exception>
    public static PinTerminalSettings.Types.DisplayDoorType ToTelteTixDisplayDoorType(TouchTerminalDTO.DoorTypes doorTypes)
        => doorTypes switch
        {
            TouchTerminalDTO.DoorTypes.Door => PinTerminalSettings.Types.DisplayDoorType.Door,
            TouchTerminalDTO.DoorTypes.Elevator => PinTerminalSettings.Types.DisplayDoorType.Elevator,
            TouchTerminalDTO.DoorTypes.Gate => PinTerminalSettings.Types.DisplayDoorType.Gate,
            TouchTerminalDTO.DoorTypes.Generic => PinTerminalSettings.Types.DisplayDoorType.Generic,
            TouchTerminalDTO.DoorTypes.Switch => PinTerminalSettings.Types.DisplayDoorType.Switch,
            TouchTerminalDTO.DoorTypes.Wheelchair => PinTerminalSettings.Types.DisplayDoorType.Wheelchair,
            _ => throw new ArgumentOutOfRangeException(nameof(doorTypes), doorTypes, null)
        };

    /// <summary>
    /// Returns the format string used for the date in Unicode CLDR format for a specific language of TouchTerminal.
    /// </summary>
    /// <param name="language">Language of the touch terminal</param>
    /// <returns>The format string used for the date in Unicode CLDR format.</returns>
    public static string GetFormatStringDate(Sprache language)
        => language switch
        {
            Sprache.Deutsch or Sprache.Polnisch or Sprache.Tschechisch => "%d.%m.%Y",
            Sprache.Franzoesisch or Sprache.Spanisch or Sprache.Italienisch => "%d/%m/%Y",
            Sprache.Niederlaendisch => "%d-%m-%Y",
            Sprache.Englisch => "%Y-%m-%d",
            _ => throw new ArgumentOutOfRangeException(nameof(language), language, null)
        };

    /// <summary>
    /// Returns the format string used for the time in Unicode CLDR format for a specific language of TouchTerminal.
    /// </summary>
    /// <param name="language">Language of the touch terminal</param>
    /// <returns>The format string used for the time in Unicode CLDR format.</returns>
    public static string GetFormatStringTime(Sprache language)
        => "%H:%M";

    /// <summary>
    /// The texts above name the key first: forwards to <see cref="L10nExtensionMethods.ValueForKey(IStringLocalizer{L10n}, string, Sprache)"/>.
    /// </summary>
    private static string ValueForKey(this string key, IStringLocalizer<L10n> localizer, Sprache sprache)
        => localizer.ValueForKey(key, sprache);
}

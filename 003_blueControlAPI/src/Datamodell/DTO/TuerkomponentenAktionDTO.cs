/*
 * Describes one recorded action on a Tuerkomponente: its kind from the nested Type enum, the
 * creation time, raw payload bytes with a bit-string view, a short component reference, and the
 * creating and changing users. TypeUebersetzen turns a Type into localized display text through an
 * IStringLocalizer<L10n>. The nested ListQueryParameters carries the paging, sorting and filter
 * inputs used when listing such actions.
 */
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Resources.Localization;
using blueControl.Interceptors;

using Microsoft.Extensions.Localization;

namespace blueControlAPI.Datamodell.DTO;

public class TuerkomponentenAktionDTO : BaseDataFieldsDTO
{
    /// <summary>
    /// Maps a Type to its text by choosing the matching L10n.TuerkomponenteAktionType key and
    /// passing it to ValueForKey. Every declared member has its own arm, so the discard arm runs
    /// only for values outside the enum, for example (Type)99. In that case it looks the text up by
    /// property name via ValueForPropertyName, using the string from ToStringType2. Adding an enum
    /// member without adding an arm sends that member down the discard path as well.
    /// </summary>
    static public string TypeUebersetzen(Type type, IStringLocalizer<L10n> loc)
    {
        return type switch {
            Type.Neutralized => loc.ValueForKey(L10n.TuerkomponenteAktionType.Neutralized),
            Type.Synchronised => loc.ValueForKey(L10n.TuerkomponenteAktionType.Synchronised),
            Type.EventsRequested => loc.ValueForKey(L10n.TuerkomponenteAktionType.EventsRequested),
            Type.BatteryChange => loc.ValueForKey(L10n.TuerkomponenteAktionType.BatteryChange),
            Type.TimeSet => loc.ValueForKey(L10n.TuerkomponenteAktionType.TimeSet),
            Type.Identified => loc.ValueForKey(L10n.TuerkomponenteAktionType.Identified),
            Type.None => loc.ValueForKey(L10n.TuerkomponenteAktionType.None),
            Type.FirmwareUpdateAuthorized => loc.ValueForKey(L10n.TuerkomponenteAktionType.FirmwareUpdateAuthorized),
            Type.FirmwareUpdateUploadComplete => loc.ValueForKey(L10n.TuerkomponenteAktionType.FirmwareUpdateUploadComplete),
            Type.FirmwareUpdateVerified => loc.ValueForKey(L10n.TuerkomponenteAktionType.FirmwareUpdateVerified),
            Type.FirmwareUpdateInstallationStarted => loc.ValueForKey(L10n.TuerkomponenteAktionType.FirmwareUpdateInstallationStarted),
            Type.FirmwareUpdateInstallationFinished => loc.ValueForKey(L10n.TuerkomponenteAktionType.FirmwareUpdateInstallationFinished),
            Type.FirmwareUpdateAborted => loc.ValueForKey(L10n.TuerkomponenteAktionType.FirmwareUpdateAborted),
            Type.FirmwareUpdateErrorLoadUpdateContinuationData => loc.ValueForKey(L10n.TuerkomponenteAktionType.FirmwareUpdateErrorLoadUpdateContinuationData),
            Type.TimeSetVn => loc.ValueForKey(L10n.TuerkomponenteAktionType.TimeSetVn),
            Type.TimeInvalid => loc.ValueForKey(L10n.TuerkomponenteAktionType.TimeInvalid),
            Type.TimeSetFailed => loc.ValueForKey(L10n.TuerkomponenteAktionType.TimeSetFailed),
            Type.EventListResetAfterError => loc.ValueForKey(L10n.TuerkomponenteAktionType.EventListResetAfterError),
            Type.DoorComponentManualRelease => loc.ValueForKey(L10n.TuerkomponenteAktionType.DoorComponentManualRelease),
            Type.ResetAfterError => loc.ValueForKey(L10n.TuerkomponenteAktionType.ResetAfterError),
            Type.TouchTerminalAttached => loc.ValueForKey(L10n.TuerkomponenteAktionType.TouchTerminalAttached),
            Type.TouchTerminalRemoved => loc.ValueForKey(L10n.TuerkomponenteAktionType.TouchTerminalRemoved),
            Type.RepairActorConfig => loc.ValueForKey(L10n.TuerkomponenteAktionType.RepairActorConfig),
            Type.ReplacedByServiceComponent => loc.ValueForKey(L10n.TuerkomponenteAktionType.ReplacedByServiceComponent),
            Type.ServiceComponentDetached => loc.ValueForKey(L10n.TuerkomponenteAktionType.ServiceComponentDetached),
            Type.DeactivateCylinderBattery => loc.ValueForKey(L10n.TuerkomponenteAktionType.DeactivateCylinderBattery),
            Type.ReactivateCylinderBattery => loc.ValueForKey(L10n.TuerkomponenteAktionType.ReactivateCylinderBattery),
            Type.SetExtendedParameters => loc.ValueForKey(L10n.TuerkomponenteAktionType.SetExtendedParameters),
            Type.BatteryCapacityCouldNotBeDetermined => loc.ValueForKey(L10n.TuerkomponenteAktionType.BatteryCapacityCouldNotBeDetermined),
            Type.ControlUnitFirmwareUpdateAuthorized => loc.ValueForKey(L10n.TuerkomponenteAktionType.ControlUnitFirmwareUpdateAuthorized),
            Type.ControlUnitFirmwareUpdateUploadComplete => loc.ValueForKey(L10n.TuerkomponenteAktionType.ControlUnitFirmwareUpdateUploadComplete),
            Type.ControlUnitFirmwareUpdateVerified => loc.ValueForKey(L10n.TuerkomponenteAktionType.ControlUnitFirmwareUpdateVerified),
            Type.ControlUnitFirmwareUpdateInstallationStarted => loc.ValueForKey(L10n.TuerkomponenteAktionType.ControlUnitFirmwareUpdateInstallationStarted),
            Type.ControlUnitFirmwareUpdateInstallationFinished => loc.ValueForKey(L10n.TuerkomponenteAktionType.ControlUnitFirmwareUpdateInstallationFinished),
            Type.ControlUnitFirmwareUpdateAborted => loc.ValueForKey(L10n.TuerkomponenteAktionType.ControlUnitFirmwareUpdateAborted),
            Type.MotorUnitFirmwareUpdateAuthorized => loc.ValueForKey(L10n.TuerkomponenteAktionType.MotorUnitFirmwareUpdateAuthorized),
            Type.MotorUnitFirmwareUpdateUploadComplete => loc.ValueForKey(L10n.TuerkomponenteAktionType.MotorUnitFirmwareUpdateUploadComplete),
            Type.MotorUnitFirmwareUpdateVerified => loc.ValueForKey(L10n.TuerkomponenteAktionType.MotorUnitFirmwareUpdateVerified),
            Type.MotorUnitFirmwareUpdateInstallationStarted => loc.ValueForKey(L10n.TuerkomponenteAktionType.MotorUnitFirmwareUpdateInstallationStarted),
            Type.MotorUnitFirmwareUpdateInstallationFinished => loc.ValueForKey(L10n.TuerkomponenteAktionType.MotorUnitFirmwareUpdateInstallationFinished),
            Type.MotorUnitFirmwareUpdateAborted => loc.ValueForKey(L10n.TuerkomponenteAktionType.MotorUnitFirmwareUpdateAborted),
            Type.TouchTerminalFirmwareUpdateInstallationStarted => loc.ValueForKey(L10n.TuerkomponenteAktionType.TouchTerminalFirmwareUpdateInstallationStarted),
            Type.TouchTerminalFirmwareUpdateInstallationFinished => loc.ValueForKey(L10n.TuerkomponenteAktionType.TouchTerminalFirmwareUpdateInstallationFinished),
            Type.TouchTerminalFirmwareUpdateAborted => loc.ValueForKey(L10n.TuerkomponenteAktionType.TouchTerminalFirmwareUpdateAborted),
            _ => loc.ValueForPropertyName(typeof(L10n.TuerkomponenteAktionType), type.ToStringType2()), //Fallback zu altem Resourceformat
        };
    }

    /// <summary>
    /// Members have implicit values by position: Neutralized = 0, Synchronised = 1, and so on
    /// through TouchTerminalFirmwareUpdateAborted = 43. Inserting or reordering members shifts the
    /// number of every later member.
    /// </summary>
    public enum Type
    {
        Neutralized,
        Synchronised,
        EventsRequested,
        BatteryChange,
        TimeSet,
        Identified,
        /// <summary>
        /// None sits at position 6, not 0, so a default-initialized Type is Neutralized rather than
        /// None.
        /// </summary>
        None,
        FirmwareUpdateAuthorized,
        FirmwareUpdateUploadComplete,
        FirmwareUpdateVerified,
        FirmwareUpdateInstallationStarted,
        FirmwareUpdateInstallationFinished,
        FirmwareUpdateAborted,
        FirmwareUpdateErrorLoadUpdateContinuationData,
        TimeSetVn,
        TimeInvalid,
        TimeSetFailed,
        EventListResetAfterError,
        DoorComponentManualRelease,
        ResetAfterError,
        TouchTerminalAttached,
        TouchTerminalRemoved,
        RepairActorConfig,
        ReplacedByServiceComponent,
        ServiceComponentDetached,
        DeactivateCylinderBattery,
        ReactivateCylinderBattery,
        SetExtendedParameters,
        BatteryCapacityCouldNotBeDetermined,

        /// <summary>
        /// Per-unit firmware update steps follow. The control unit and motor unit groups each have
        /// six steps, from Authorized to Aborted. The touch terminal group has only
        /// InstallationStarted, InstallationFinished and Aborted.
        /// </summary>
        ControlUnitFirmwareUpdateAuthorized,
        ControlUnitFirmwareUpdateUploadComplete,
        ControlUnitFirmwareUpdateVerified,
        ControlUnitFirmwareUpdateInstallationStarted,
        ControlUnitFirmwareUpdateInstallationFinished,
        ControlUnitFirmwareUpdateAborted,
        MotorUnitFirmwareUpdateAuthorized,
        MotorUnitFirmwareUpdateUploadComplete,
        MotorUnitFirmwareUpdateVerified,
        MotorUnitFirmwareUpdateInstallationStarted,
        MotorUnitFirmwareUpdateInstallationFinished,
        MotorUnitFirmwareUpdateAborted,
        TouchTerminalFirmwareUpdateInstallationStarted,
        TouchTerminalFirmwareUpdateInstallationFinished,
        TouchTerminalFirmwareUpdateAborted
    }

    /// <summary>
    /// Without an assignment this holds the enum default, Neutralized (value 0).
    /// </summary>
    public Type AktionType { get; set; }

    /// <summary>
    /// Has no initializer, so it stays null until it is assigned.
    /// </summary>
    public TuerkomponenteKurzDTO Tuerkomponente { get; set; }

    /// <summary>
    /// Starts as an empty string instead of null.
    /// </summary>
    public string DisplayValue { get; set; } = "";

    /// <summary>
    /// Stamped in UTC when the object is constructed; deserialization or mapping overwrites it if a
    /// value is supplied.
    /// </summary>
    public DateTime UhrzeitErstellt { get; set; } = DateTime.UtcNow;

    /// <summary>
    /// Defaults to a one-byte array holding zero, so BitString has input even when no payload is
    /// set.
    /// </summary>
    public byte[] AktionPayload { get; set; } = new byte[1] { 0 };

    /// <summary>
    /// Recomputed from AktionPayload on every read; nothing is cached, so it always reflects the
    /// current array.
    /// </summary>
    public string BitString => ByteArray.ToBitString(AktionPayload);

    /// <summary>
    /// A public field, not a property, unlike the other members of this class.
    /// </summary>
    public BenutzerKurzDTO ErstelltBenutzer;

    public BenutzerKurzDTO GeaendertBenutzer;

    /// <summary>
    /// Declared with new, so it hides any ListQueryParameters member inherited from
    /// BaseDataFieldsDTO; code naming TuerkomponentenAktionDTO.ListQueryParameters gets this type.
    /// </summary>
    public new class ListQueryParameters : PagingQueryParameters
    {
        /// <summary>
        /// Has no initializer, unlike the other list filters, so it is null unless it is set.
        /// </summary>
        public List<long> TuerkomponenteId { get; set; }

        /// <summary>
        /// Default sort key is the creation-time property.
        /// </summary>
        public override string SortBy { get; set; } = "UhrzeitErstellt";

        /// <summary>
        /// Empty by default.
        /// </summary>
        public List<Type> AktionType { get; set; } = [];

        public List<long> BenutzerId { get; set; } = [];

        /// <summary>
        /// Defaults to DateTime.MinValue, and the end bound defaults to MaxValue, so an unset range
        /// spans every representable DateTime.
        /// </summary>
        public DateTime DateTimeStart { get; set; } = DateTime.MinValue;

        public DateTime DateTimeEnd { get; set; } = DateTime.MaxValue;
    }
}

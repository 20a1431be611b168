using System.CodeDom.Compiler;

namespace blueControlAPI.Resources.Localization;

public sealed partial class L10n
{
    [GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class TkProgProcessSteps
    {
        public static readonly string Clearstdlist = "TkProgProcessSteps.Clearstdlist";
        public static readonly string CorrectActorConfig = "TkProgProcessSteps.CorrectActorConfig";
        public static readonly string Finished = "TkProgProcessSteps.Finished";
        public static readonly string ServiceComponentChangeSystemConfigure = "TkProgProcessSteps.ServiceComponentChangeSystemConfigure";
        public static readonly string ServiceComponentChangeSystemDone = "TkProgProcessSteps.ServiceComponentChangeSystemDone";
        public static readonly string ServiceComponentChangeSystemFinalize = "TkProgProcessSteps.ServiceComponentChangeSystemFinalize";
        public static readonly string ServiceComponentChangeSystemInit = "TkProgProcessSteps.ServiceComponentChangeSystemInit";
        public static readonly string ServiceComponentChangeSystemInitEventLists = "TkProgProcessSteps.ServiceComponentChangeSystemInitEventLists";
        public static readonly string ServiceComponentChangeSystemInitKeyStore = "TkProgProcessSteps.ServiceComponentChangeSystemInitKeyStore";
        public static readonly string ServiceComponentChangeSystemInitMemInt = "TkProgProcessSteps.ServiceComponentChangeSystemInitMemInt";
        public static readonly string ServiceComponentChangeSystemInitStdLists = "TkProgProcessSteps.ServiceComponentChangeSystemInitStdLists";
        public static readonly string ServiceComponentChangeSystemInitVarSysData = "TkProgProcessSteps.ServiceComponentChangeSystemInitVarSysData";
        public static readonly string ServiceComponentChangeSystemMarkBatteryChange = "TkProgProcessSteps.ServiceComponentChangeSystemMarkBatteryChange";
        public static readonly string ServiceComponentChangeSystemSamPrePerso = "TkProgProcessSteps.ServiceComponentChangeSystemSamPrePerso";
        public static readonly string ServiceComponentChangeSystemSetTime = "TkProgProcessSteps.ServiceComponentChangeSystemSetTime";
        public static readonly string ServiceComponentChangeSystemStarting = "TkProgProcessSteps.ServiceComponentChangeSystemStarting";
        public static readonly string ServiceComponentChangeSystemWriteMinidisplayImages = "TkProgProcessSteps.ServiceComponentChangeSystemWriteMinidisplayImages";
        public static readonly string ServiceComponentChangeSystemWriteProgrammingInfos = "TkProgProcessSteps.ServiceComponentChangeSystemWriteProgrammingInfos";
        public static readonly string Writeactuator1 = "TkProgProcessSteps.Writeactuator1";
        public static readonly string Writeactuator2 = "TkProgProcessSteps.Writeactuator2";
        public static readonly string Writeappconfig = "TkProgProcessSteps.Writeappconfig";
        public static readonly string WriteBatteryParams = "TkProgProcessSteps.WriteBatteryParams";
        public static readonly string Writedaychanginglist = "TkProgProcessSteps.Writedaychanginglist";
        public static readonly string Writedfgcalendar = "TkProgProcessSteps.Writedfgcalendar";
        public static readonly string Writedstintervals = "TkProgProcessSteps.Writedstintervals";
        public static readonly string Writelesertikonfig = "TkProgProcessSteps.Writelesertikonfig";
        public static readonly string Writetime = "TkProgProcessSteps.Writetime";
        public static readonly string Writetimeprofiles = "TkProgProcessSteps.Writetimeprofiles";
        public static readonly string Writetransactions = "TkProgProcessSteps.Writetransactions";
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class TkUpdateProcessSteps
    {
        public static readonly string Authenticate = "TkUpdateProcessSteps.Authenticate";
        public static readonly string AuthorizeUpdate = "TkUpdateProcessSteps.AuthorizeUpdate";
        public static readonly string AwaitResetComponent = "TkUpdateProcessSteps.AwaitResetComponent";
        public static readonly string BootloaderCopy = "TkUpdateProcessSteps.BootloaderCopy";
        public static readonly string ConnectToComponent = "TkUpdateProcessSteps.ConnectToComponent";
        public static readonly string DisconnectFromComponent = "TkUpdateProcessSteps.DisconnectFromComponent";
        public static readonly string Done = "TkUpdateProcessSteps.Done";
        public static readonly string Initializing = "TkUpdateProcessSteps.Initializing";
        public static readonly string InstallUpdate = "TkUpdateProcessSteps.InstallUpdate";
        public static readonly string NewVersion = "TkUpdateProcessSteps.NewVersion";
        public static readonly string OldVersion = "TkUpdateProcessSteps.OldVersion";
        public static readonly string ReadingNewVersion = "TkUpdateProcessSteps.ReadingNewVersion";
        public static readonly string ReadingOldVersion = "TkUpdateProcessSteps.ReadingOldVersion";
        public static readonly string ReadUpdateStatus = "TkUpdateProcessSteps.ReadUpdateStatus";
        public static readonly string TryReconnect = "TkUpdateProcessSteps.TryReconnect";
        public static readonly string UpdateFileVersion = "TkUpdateProcessSteps.UpdateFileVersion";
        public static readonly string UploadUpdate = "TkUpdateProcessSteps.UploadUpdate";
        public static readonly string ValidatingUpdateFile = "TkUpdateProcessSteps.ValidatingUpdateFile";
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class Tooltip
    {
        public static readonly string AnlageAnlegen = "tooltip.AnlageAnlegen";
        public static readonly string BenutzerAnlegen = "tooltip.BenutzerAnlegen";
        public static readonly string BenutzergruppeAnlegen = "tooltip.BenutzergruppeAnlegen";
        public static readonly string EditNextItem = "tooltip.EditNextItem";
        public static readonly string EditPrevItem = "tooltip.EditPrevItem";
        public static readonly string FirmewareUpdateEingeplant = "tooltip.FirmewareUpdateEingeplant";
        public static readonly string FirmwareUpdateDurchfuehren = "tooltip.FirmwareUpdateDurchfuehren";
        public static readonly string GeraeteAnlegen = "tooltip.GeraeteAnlegen";
        public static readonly string ImportExport = "tooltip.ImportExport";
        public static readonly string layoutHeaderAccount = "tooltip.layoutHeaderAccount";
        public static readonly string layoutHeaderAlarme = "tooltip.layoutHeaderAlarme";
        public static readonly string layoutHeaderComStatus = "tooltip.layoutHeaderComStatus";
        public static readonly string layoutHeaderDatabase = "tooltip.layoutHeaderDatabase";
        public static readonly string layoutHeaderHilfe = "tooltip.layoutHeaderHilfe";
        public static readonly string layoutHeaderServiceMode = "tooltip.layoutHeaderServiceMode";
        public static readonly string layoutHeaderTransaktionen = "tooltip.layoutHeaderTransaktionen";
        public static readonly string MandantenprofilAnlegen = "tooltip.MandantenprofilAnlegen";
        public static readonly string MaximaleAnzahlAnlagenErreicht = "tooltip.MaximaleAnzahlAnlagenErreicht";
        public static readonly string MiddlewarezugangAnlegen = "tooltip.MiddlewarezugangAnlegen";
        public static readonly string PersonAnlegen = "tooltip.PersonAnlegen";
        public static readonly string PersonEditNext = "tooltip.PersonEditNext";
        public static readonly string PersonEditPrev = "tooltip.PersonEditPrev";
        public static readonly string PersonenUebersicht = "tooltip.PersonenUebersicht";
        public static readonly string ProgrammierkarteAnlegen = "tooltip.ProgrammierkarteAnlegen";
        public static readonly string SchliessmedienUebersicht = "tooltip.SchliessmedienUebersicht";
        public static readonly string SchliessmediumAnlegen = "tooltip.SchliessmediumAnlegen";
        public static readonly string SchliessmediumEditNext = "tooltip.SchliessmediumEditNext";
        public static readonly string SchliessmediumEditPrev = "tooltip.SchliessmediumEditPrev";
        public static readonly string SchliessmediumGeneralberechtigung = "tooltip.SchliessmediumGeneralberechtigung";
        public static readonly string StandortAnlegen = "tooltip.StandortAnlegen";
        public static readonly string SystemhistorieAnlegen = "tooltip.SystemhistorieAnlegen";
        public static readonly string tableHeaderSettings = "tooltip.tableHeaderSettings";
        public static readonly string TuerAnlegen = "tooltip.TuerAnlegen";
        public static readonly string TuerEditNext = "tooltip.TuerEditNext";
        public static readonly string TuerEditPrev = "tooltip.TuerEditPrev";
        public static readonly string TuerkomponenteEditNext = "tooltip.TuerkomponenteEditNext";
        public static readonly string TuerkomponenteEditPrev = "tooltip.TuerkomponenteEditPrev";
        public static readonly string TuerkomponentenAnlegen = "tooltip.TuerkomponentenAnlegen";
        public static readonly string TuerkomponentenUebersicht = "tooltip.TuerkomponentenUebersicht";
        public static readonly string TuerUebersicht = "tooltip.TuerUebersicht";
        public static readonly string Uebersicht = "tooltip.Uebersicht";
        public static readonly string UnbegrenztGueltigAktivierenDeaktivieren = "tooltip.UnbegrenztGueltigAktivierenDeaktivieren";
        public static readonly string UnternehmenAnlegen = "tooltip.UnternehmenAnlegen";
        public static readonly string VerzeichnisdienstAnlegen = "tooltip.VerzeichnisdienstAnlegen";
        public static readonly string ZeitprofilAnlegen = "tooltip.ZeitprofilAnlegen";
        public static readonly string ZeitprofilAuswaehlen = "tooltip.ZeitprofilAuswaehlen";
        public static readonly string ZeitprofileAuswaehlen = "tooltip.ZeitprofileAuswaehlen";
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class TOTP
    {
        public static readonly string Aktivierung = "TOTP.Aktivierung";
        public static readonly string BackupCodes = "TOTP.BackupCodes";
        public static readonly string BackupCodesErneutGenerieren = "TOTP.BackupCodesErneutGenerieren";
        public static readonly string BackupCodesErneutGenerierenBestaetigung = "TOTP.BackupCodesErneutGenerierenBestaetigung";
        public static readonly string BackupCodesHerunterladen = "TOTP.BackupCodesHerunterladen";
        public static readonly string BackupCodesHinweis = "TOTP.BackupCodesHinweis";
        public static readonly string BackupCodesKopieren = "TOTP.BackupCodesKopieren";
        public static readonly string BackupCodesVerfuegbar = "TOTP.BackupCodesVerfuegbar";
        public static readonly string Bestaetigung = "TOTP.Bestaetigung";
        public static readonly string BestaetigungsCode = "TOTP.BestaetigungsCode";
        public static readonly string BestaetigungsCodeEingeben = "TOTP.BestaetigungsCodeEingeben";
        public static readonly string BestaetigungsCodeEingebenHinweis = "TOTP.BestaetigungsCodeEingebenHinweis";
        public static readonly string BestaetigungsCodeFalsch = "TOTP.BestaetigungsCodeFalsch";
        public static readonly string Einfuehrung = "TOTP.Einfuehrung";
        public static readonly string EinfuehrungAblauf = "TOTP.EinfuehrungAblauf";
        public static readonly string EinfuehrungAblaufHinweis = "TOTP.EinfuehrungAblaufHinweis";
        public static readonly string EinfuehrungBackupCodes = "TOTP.EinfuehrungBackupCodes";
        public static readonly string EinfuehrungBackupCodesHinweis = "TOTP.EinfuehrungBackupCodesHinweis";
        public static readonly string EinfuehrungZusaetzlicherSchutz = "TOTP.EinfuehrungZusaetzlicherSchutz";
        public static readonly string EinfuehrungZusaetzlicherSchutzHinweis = "TOTP.EinfuehrungZusaetzlicherSchutzHinweis";
        public static readonly string Einrichtung = "TOTP.Einrichtung";
        public static readonly string InfoText = "TOTP.InfoText";
        public static readonly string QRCodeScannen = "TOTP.QRCodeScannen";
        public static readonly string QRCodeScannenHinweis = "TOTP.QRCodeScannenHinweis";
        public static readonly string SecretKey = "TOTP.SecretKey";
        public static readonly string Titel = "TOTP.Titel";
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class TouchTerminalDoorType
    {
        public static readonly string Door = "TouchTerminalDoorType.Door";
        public static readonly string Elevator = "TouchTerminalDoorType.Elevator";
        public static readonly string Gate = "TouchTerminalDoorType.Gate";
        public static readonly string Generic = "TouchTerminalDoorType.Generic";
        public static readonly string Switch = "TouchTerminalDoorType.Switch";
        public static readonly string Wheelchair = "TouchTerminalDoorType.Wheelchair";
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class Transaktionsstatus
    {
        public static readonly string Aufbuchleser_Fehler = "Transaktionsstatus.Aufbuchleser_Fehler";
        public static readonly string Freigegeben_Aufbuchleser = "Transaktionsstatus.Freigegeben_Aufbuchleser";
        public static readonly string Im_Aufbuchleser = "Transaktionsstatus.Im_Aufbuchleser";
        public static readonly string In_Uebertragung_Aufbuchleser = "Transaktionsstatus.In_Uebertragung_Aufbuchleser";
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class TT35DisplayText
    {
        public static readonly string AccessGranted = "TT35DisplayText.AccessGranted";
        public static readonly string AccessNotGranted = "TT35DisplayText.AccessNotGranted";
        public static readonly string AutoBlocked = "TT35DisplayText.AutoBlocked";
        public static readonly string AutoOpen = "TT35DisplayText.AutoOpen";
        public static readonly string Booked = "TT35DisplayText.Booked";
        public static readonly string ConfigurePin = "TT35DisplayText.ConfigurePin";
        public static readonly string DoorNumber1 = "TT35DisplayText.DoorNumber1";
        public static readonly string DoorNumber2 = "TT35DisplayText.DoorNumber2";
        public static readonly string ErrorAlarm = "TT35DisplayText.ErrorAlarm";
        public static readonly string ErrorBook = "TT35DisplayText.ErrorBook";
        public static readonly string ErrorDbDisconnect = "TT35DisplayText.ErrorDbDisconnect";
        public static readonly string ErrorDefect = "TT35DisplayText.ErrorDefect";
        public static readonly string ErrorDisconnect = "TT35DisplayText.ErrorDisconnect";
        public static readonly string ErrorPin = "TT35DisplayText.ErrorPin";
        public static readonly string IDMedium = "TT35DisplayText.IDMedium";
        public static readonly string LastDigitNoAlarmDigit = "TT35DisplayText.LastDigitNoAlarmDigit";
        public static readonly string LockerHeadline = "TT35DisplayText.LockerHeadline";
        public static readonly string MenuBright = "TT35DisplayText.MenuBright";
        public static readonly string MenuDark = "TT35DisplayText.MenuDark";
        public static readonly string MenuDfg = "TT35DisplayText.MenuDfg";
        public static readonly string MenuEma = "TT35DisplayText.MenuEma";
        public static readonly string MenuOff = "TT35DisplayText.MenuOff";
        public static readonly string MenuOn = "TT35DisplayText.MenuOn";
        public static readonly string MenuSettings = "TT35DisplayText.MenuSettings";
        public static readonly string MenuView = "TT35DisplayText.MenuView";
        public static readonly string NoLockerOccupied = "TT35DisplayText.NoLockerOccupied";
        public static readonly string NotBooked = "TT35DisplayText.NotBooked";
        public static readonly string NotificationDfgActive = "TT35DisplayText.NotificationDfgActive";
        public static readonly string NotificationDfgActiveUntil = "TT35DisplayText.NotificationDfgActiveUntil";
        public static readonly string NotificationDfgNotActive = "TT35DisplayText.NotificationDfgNotActive";
        public static readonly string NotificationEmaActive = "TT35DisplayText.NotificationEmaActive";
        public static readonly string NotificationEmaCouldNotBeActivated = "TT35DisplayText.NotificationEmaCouldNotBeActivated";
        public static readonly string NotificationEmaNotActive = "TT35DisplayText.NotificationEmaNotActive";
        public static readonly string NotificationTimeout = "TT35DisplayText.NotificationTimeout";
        public static readonly string NotificationTranspTap = "TT35DisplayText.NotificationTranspTap";
        public static readonly string NowEnterPin = "TT35DisplayText.NowEnterPin";
        public static readonly string PartialyGranted = "TT35DisplayText.PartialyGranted";
        public static readonly string PinIncorrectLength = "TT35DisplayText.PinIncorrectLength";
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class TuerkomponenteAktion
    {
        public static readonly string BatteryChange = "TuerkomponenteAktion.BatteryChange";
        public static readonly string ControlUnitFirmwareUpdateAborted = "TuerkomponenteAktion.ControlUnitFirmwareUpdateAborted";
        public static readonly string ControlUnitFirmwareUpdateAuthorized = "TuerkomponenteAktion.ControlUnitFirmwareUpdateAuthorized";
        public static readonly string ControlUnitFirmwareUpdateInstallationFinished = "TuerkomponenteAktion.ControlUnitFirmwareUpdateInstallationFinished";
        public static readonly string ControlUnitFirmwareUpdateInstallationStarted = "TuerkomponenteAktion.ControlUnitFirmwareUpdateInstallationStarted";
        public static readonly string ControlUnitFirmwareUpdateUploadComplete = "TuerkomponenteAktion.ControlUnitFirmwareUpdateUploadComplete";
        public static readonly string ControlUnitFirmwareUpdateVerified = "TuerkomponenteAktion.ControlUnitFirmwareUpdateVerified";
        public static readonly string DeactivateCylinderBattery = "TuerkomponenteAktion.DeactivateCylinderBattery";
        public static readonly string EventListResetAfterError = "TuerkomponenteAktion.EventListResetAfterError";
        public static readonly string EventsRequested = "TuerkomponenteAktion.EventsRequested";
        public static readonly string FirmwareUpdateAborted = "TuerkomponenteAktion.FirmwareUpdateAborted";
        public static readonly string FirmwareUpdateAuthorized = "TuerkomponenteAktion.FirmwareUpdateAuthorized";
        public static readonly string FirmwareUpdateErrorLoadUpdateContinuationData = "TuerkomponenteAktion.FirmwareUpdateErrorLoadUpdateContinuationData";
        public static readonly string FirmwareUpdateInstallationFinished = "TuerkomponenteAktion.FirmwareUpdateInstallationFinished";
        public static readonly string FirmwareUpdateInstallationStarted = "TuerkomponenteAktion.FirmwareUpdateInstallationStarted";
        public static readonly string FirmwareUpdateUploadComplete = "TuerkomponenteAktion.FirmwareUpdateUploadComplete";
        public static readonly string FirmwareUpdateVerified = "TuerkomponenteAktion.FirmwareUpdateVerified";
        public static readonly string Identified = "TuerkomponenteAktion.Identified";
        public static readonly string ManualRelease = "TuerkomponenteAktion.ManualRelease";
        public static readonly string MotorUnitFirmwareUpdateAborted = "TuerkomponenteAktion.MotorUnitFirmwareUpdateAborted";
        public static readonly string MotorUnitFirmwareUpdateAuthorized = "TuerkomponenteAktion.MotorUnitFirmwareUpdateAuthorized";
        public static readonly string MotorUnitFirmwareUpdateInstallationFinished = "TuerkomponenteAktion.MotorUnitFirmwareUpdateInstallationFinished";
        public static readonly string MotorUnitFirmwareUpdateInstallationStarted = "TuerkomponenteAktion.MotorUnitFirmwareUpdateInstallationStarted";
        public static readonly string MotorUnitFirmwareUpdateUploadComplete = "TuerkomponenteAktion.MotorUnitFirmwareUpdateUploadComplete";
        public static readonly string MotorUnitFirmwareUpdateVerified = "TuerkomponenteAktion.MotorUnitFirmwareUpdateVerified";
        public static readonly string Neutralizes = "TuerkomponenteAktion.Neutralizes";
        public static readonly string None = "TuerkomponenteAktion.None";
        public static readonly string ReactivateCylinderBattery = "TuerkomponenteAktion.ReactivateCylinderBattery";
        public static readonly string RepairActorConfig = "TuerkomponenteAktion.RepairActorConfig";
        public static readonly string ReplacedByServiceComponent = "TuerkomponenteAktion.ReplacedByServiceComponent";
        public static readonly string ResetAfterError = "TuerkomponenteAktion.ResetAfterError";
        public static readonly string ServiceComponentDetached = "TuerkomponenteAktion.ServiceComponentDetached";
        public static readonly string Synchronised = "TuerkomponenteAktion.Synchronised";
        public static readonly string TimeInvalid = "TuerkomponenteAktion.TimeInvalid";
        public static readonly string TimeSet = "TuerkomponenteAktion.TimeSet";
        public static readonly string TimeSetFailed = "TuerkomponenteAktion.TimeSetFailed";
        public static readonly string TimeSetVn = "TuerkomponenteAktion.TimeSetVn";
        public static readonly string TouchTerminalAttached = "TuerkomponenteAktion.TouchTerminalAttached";
        public static readonly string TouchTerminalFirmwareUpdateAborted = "TuerkomponenteAktion.TouchTerminalFirmwareUpdateAborted";
        public static readonly string TouchTerminalFirmwareUpdateInstallationFinished = "TuerkomponenteAktion.TouchTerminalFirmwareUpdateInstallationFinished";
        public static readonly string TouchTerminalFirmwareUpdateInstallationStarted = "TuerkomponenteAktion.TouchTerminalFirmwareUpdateInstallationStarted";
        public static readonly string TouchTerminalRemoved = "TuerkomponenteAktion.TouchTerminalRemoved";
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class TuerkomponenteAktionType
    {
        public static readonly string BatteryCapacityCouldNotBeDetermined = "TuerkomponenteAktionType.BatteryCapacityCouldNotBeDetermined";
        public static readonly string BatteryChange = "TuerkomponenteAktionType.BatteryChange";
        public static readonly string ControlUnitFirmwareUpdateAborted = "TuerkomponenteAktionType.ControlUnitFirmwareUpdateAborted";
        public static readonly string ControlUnitFirmwareUpdateAuthorized = "TuerkomponenteAktionType.ControlUnitFirmwareUpdateAuthorized";
        public static readonly string ControlUnitFirmwareUpdateInstallationFinished = "TuerkomponenteAktionType.ControlUnitFirmwareUpdateInstallationFinished";
        public static readonly string ControlUnitFirmwareUpdateInstallationStarted = "TuerkomponenteAktionType.ControlUnitFirmwareUpdateInstallationStarted";
        public static readonly string ControlUnitFirmwareUpdateUploadComplete = "TuerkomponenteAktionType.ControlUnitFirmwareUpdateUploadComplete";
        public static readonly string ControlUnitFirmwareUpdateVerified = "TuerkomponenteAktionType.ControlUnitFirmwareUpdateVerified";
        public static readonly string DeactivateCylinderBattery = "TuerkomponenteAktionType.DeactivateCylinderBattery";
        public static readonly string DoorComponentManualRelease = "TuerkomponenteAktionType.DoorComponentManualRelease";
        public static readonly string EventListResetAfterError = "TuerkomponenteAktionType.EventListResetAfterError";
        public static readonly string EventsRequested = "TuerkomponenteAktionType.EventsRequested";
        public static readonly string FirmwareUpdateAborted = "TuerkomponenteAktionType.FirmwareUpdateAborted";
        public static readonly string FirmwareUpdateAuthorized = "TuerkomponenteAktionType.FirmwareUpdateAuthorized";
        public static readonly string FirmwareUpdateErrorLoadUpdateContinuationData = "TuerkomponenteAktionType.FirmwareUpdateErrorLoadUpdateContinuationData";
        public static readonly string FirmwareUpdateInstallationFinished = "TuerkomponenteAktionType.FirmwareUpdateInstallationFinished";
        public static readonly string FirmwareUpdateInstallationStarted = "TuerkomponenteAktionType.FirmwareUpdateInstallationStarted";
        public static readonly string FirmwareUpdateUploadComplete = "TuerkomponenteAktionType.FirmwareUpdateUploadComplete";
        public static readonly string FirmwareUpdateVerified = "TuerkomponenteAktionType.FirmwareUpdateVerified";
        public static readonly string Identified = "TuerkomponenteAktionType.Identified";
        public static readonly string MotorUnitFirmwareUpdateAborted = "TuerkomponenteAktionType.MotorUnitFirmwareUpdateAborted";
        public static readonly string MotorUnitFirmwareUpdateAuthorized = "TuerkomponenteAktionType.MotorUnitFirmwareUpdateAuthorized";
        public static readonly string MotorUnitFirmwareUpdateInstallationFinished = "TuerkomponenteAktionType.MotorUnitFirmwareUpdateInstallationFinished";
        public static readonly string MotorUnitFirmwareUpdateInstallationStarted = "TuerkomponenteAktionType.MotorUnitFirmwareUpdateInstallationStarted";
        public static readonly string MotorUnitFirmwareUpdateUploadComplete = "TuerkomponenteAktionType.MotorUnitFirmwareUpdateUploadComplete";
        public static readonly string MotorUnitFirmwareUpdateVerified = "TuerkomponenteAktionType.MotorUnitFirmwareUpdateVerified";
        public static readonly string Neutralized = "TuerkomponenteAktionType.Neutralized";
        public static readonly string None = "TuerkomponenteAktionType.None";
        public static readonly string ReactivateCylinderBattery = "TuerkomponenteAktionType.ReactivateCylinderBattery";
        public static readonly string RepairActorConfig = "TuerkomponenteAktionType.RepairActorConfig";
        public static readonly string ReplacedByServiceComponent = "TuerkomponenteAktionType.ReplacedByServiceComponent";
        public static readonly string ResetAfterError = "TuerkomponenteAktionType.ResetAfterError";
        public static readonly string ServiceComponentDetached = "TuerkomponenteAktionType.ServiceComponentDetached";
        public static readonly string SetExtendedParameters = "TuerkomponenteAktionType.SetExtendedParameters";
        public static readonly string Synchronised = "TuerkomponenteAktionType.Synchronised";
        public static readonly string TimeInvalid = "TuerkomponenteAktionType.TimeInvalid";
        public static readonly string TimeSet = "TuerkomponenteAktionType.TimeSet";
        public static readonly string TimeSetFailed = "TuerkomponenteAktionType.TimeSetFailed";
        public static readonly string TimeSetVn = "TuerkomponenteAktionType.TimeSetVn";
        public static readonly string TouchTerminalAttached = "TuerkomponenteAktionType.TouchTerminalAttached";
        public static readonly string TouchTerminalFirmwareUpdateAborted = "TuerkomponenteAktionType.TouchTerminalFirmwareUpdateAborted";
        public static readonly string TouchTerminalFirmwareUpdateInstallationFinished = "TuerkomponenteAktionType.TouchTerminalFirmwareUpdateInstallationFinished";
        public static readonly string TouchTerminalFirmwareUpdateInstallationStarted = "TuerkomponenteAktionType.TouchTerminalFirmwareUpdateInstallationStarted";
        public static readonly string TouchTerminalRemoved = "TuerkomponenteAktionType.TouchTerminalRemoved";
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class TuerkomponenteTransaktionenAbschliessenProgress
    {
        public static readonly string AenderungenAbgeschlossen = "TuerkomponenteTransaktionenAbschliessenProgress.AenderungenAbgeschlossen";
        public static readonly string AenderungenAbschliessen = "TuerkomponenteTransaktionenAbschliessenProgress.AenderungenAbschliessen";
        public static readonly string AenderungenErmitteln = "TuerkomponenteTransaktionenAbschliessenProgress.AenderungenErmitteln";
        public static readonly string BetroffeneBerechtigungenAbschliessen = "TuerkomponenteTransaktionenAbschliessenProgress.BetroffeneBerechtigungenAbschliessen";
        public static readonly string OffeneBerechtigungenAbschliessen = "TuerkomponenteTransaktionenAbschliessenProgress.OffeneBerechtigungenAbschliessen";
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class UhrzeitstellenAuthentication
    {
        public static readonly string Info = "UhrzeitstellenAuthentication.Info";
        public static readonly string Keine = "UhrzeitstellenAuthentication.Keine";
        public static readonly string MitPin = "UhrzeitstellenAuthentication.MitPin";
        public static readonly string MitProgrammierkarte = "UhrzeitstellenAuthentication.MitProgrammierkarte";
        public static readonly string Titel = "UhrzeitstellenAuthentication.Titel";
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class VnBefehlResult
    {
        public static readonly string ExecutionError = "VnBefehlResult.ExecutionError";
        public static readonly string InternalError = "VnBefehlResult.InternalError";
        public static readonly string Success = "VnBefehlResult.Success";
    }
}

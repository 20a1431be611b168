namespace blueControl.Interceptors;

using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

using Datamodell = blueControlAPI.Datamodell;
using Helper = blueControlAPI.Helper;
using TelteTix = blueControlAPI.WhComm;

/// <summary>
/// Extension methods returning the member name of an enumeration value.
/// Values without a known member are returned as their number.
/// </summary>
[GeneratedCode("blueControl.Backend.SourceGenerator.EnumInterceptor.InterceptorGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static class DataModelEnumExtensions
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToStringEventCategory(this Enum value)
    {
        var category = (Datamodell.DTO.EventCategory)value;
        unchecked
        {
            return ((int)category) switch
            {
                (int)Datamodell.DTO.EventCategory.Undefined => "Undefined",
                (int)Datamodell.DTO.EventCategory.Access => "Access",
                (int)Datamodell.DTO.EventCategory.EMA => "EMA",
                (int)Datamodell.DTO.EventCategory.DFG => "DFG",
                (int)Datamodell.DTO.EventCategory.BookUp => "BookUp",
                (int)Datamodell.DTO.EventCategory.Status => "Status",
                (int)Datamodell.DTO.EventCategory.FreeChoiceOfLocker => "FreeChoiceOfLocker",
                _ => ((int)category).ToString()
            };
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToStringPayloadOneofCase(this Enum value)
    {
        var oneofCase = (TelteTix.Events.TransponderEvent.PayloadOneofCase)value;
        unchecked
        {
            return ((int)oneofCase) switch
            {
                (int)TelteTix.Events.TransponderEvent.PayloadOneofCase.None => "None",
                (int)TelteTix.Events.TransponderEvent.PayloadOneofCase.AccessStandard => "AccessStandard",
                (int)TelteTix.Events.TransponderEvent.PayloadOneofCase.AccessRelaisBox => "AccessRelaisBox",
                (int)TelteTix.Events.TransponderEvent.PayloadOneofCase.EventListLevelReached => "EventListLevelReached",
                (int)TelteTix.Events.TransponderEvent.PayloadOneofCase.NumberOfAccessAttempts =>
                    "NumberOfAccessAttempts",
                (int)TelteTix.Events.TransponderEvent.PayloadOneofCase.AccessFreeChoiceOfLocker =>
                    "AccessFreeChoiceOfLocker",
                _ => ((int)oneofCase).ToString()
            };
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToStringPayloadOneofCase2(this Enum value)
    {
        var oneofCase = (TelteTix.Events.TapEvents.PayloadOneofCase)value;
        unchecked
        {
            return ((int)oneofCase) switch
            {
                (int)TelteTix.Events.TapEvents.PayloadOneofCase.None => "None",
                (int)TelteTix.Events.TapEvents.PayloadOneofCase.EventSystem => "EventSystem",
                (int)TelteTix.Events.TapEvents.PayloadOneofCase.EventError => "EventError",
                (int)TelteTix.Events.TapEvents.PayloadOneofCase.SuccessBookupInterval => "SuccessBookupInterval",
                (int)TelteTix.Events.TapEvents.PayloadOneofCase.SuccessBookupData => "SuccessBookupData",
                (int)TelteTix.Events.TapEvents.PayloadOneofCase.VnEvents => "VnEvents",
                (int)TelteTix.Events.TapEvents.PayloadOneofCase.RVnTransactLocal => "RVnTransactLocal",
                (int)TelteTix.Events.TapEvents.PayloadOneofCase.RVnTransactGlobalViral => "RVnTransactGlobalViral",
                (int)TelteTix.Events.TapEvents.PayloadOneofCase.EventInformation => "EventInformation",
                (int)TelteTix.Events.TapEvents.PayloadOneofCase.AccessAuthorized => "AccessAuthorized",
                (int)TelteTix.Events.TapEvents.PayloadOneofCase.AccessBlocked => "AccessBlocked",
                (int)TelteTix.Events.TapEvents.PayloadOneofCase.AccessMonitoring => "AccessMonitoring",
                (int)TelteTix.Events.TapEvents.PayloadOneofCase.AccessSystem => "AccessSystem",
                _ => ((int)oneofCase).ToString()
            };
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToStringPayloadOneofCase3(this Enum value)
    {
        var oneofCase = (TelteTix.Events.ZkzEvents.PayloadOneofCase)value;
        unchecked
        {
            return ((int)oneofCase) switch
            {
                (int)TelteTix.Events.ZkzEvents.PayloadOneofCase.None => "None",
                (int)TelteTix.Events.ZkzEvents.PayloadOneofCase.EventInformation => "EventInformation",
                (int)TelteTix.Events.ZkzEvents.PayloadOneofCase.AccessAuthorized => "AccessAuthorized",
                (int)TelteTix.Events.ZkzEvents.PayloadOneofCase.AccessBlocked => "AccessBlocked",
                (int)TelteTix.Events.ZkzEvents.PayloadOneofCase.AccessMonitoring => "AccessMonitoring",
                (int)TelteTix.Events.ZkzEvents.PayloadOneofCase.AccessSystem => "AccessSystem",
                _ => ((int)oneofCase).ToString()
            };
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToStringStep(this Enum value)
    {
        var step = (TelteTix.Common.FirmwareUpdateProgress.Types.Step)value;
        unchecked
        {
            return ((int)step) switch
            {
                (int)TelteTix.Common.FirmwareUpdateProgress.Types.Step.Initializing => "Initializing",
                (int)TelteTix.Common.FirmwareUpdateProgress.Types.Step.ValidatingUpdateFile => "ValidatingUpdateFile",
                (int)TelteTix.Common.FirmwareUpdateProgress.Types.Step.UpdateFileVersion => "UpdateFileVersion",
                (int)TelteTix.Common.FirmwareUpdateProgress.Types.Step.ConnectToComponent => "ConnectToComponent",
                (int)TelteTix.Common.FirmwareUpdateProgress.Types.Step.Authenticate => "Authenticate",
                (int)TelteTix.Common.FirmwareUpdateProgress.Types.Step.ReadingOldVersion => "ReadingOldVersion",
                (int)TelteTix.Common.FirmwareUpdateProgress.Types.Step.OldVersion => "OldVersion",
                (int)TelteTix.Common.FirmwareUpdateProgress.Types.Step.ReadUpdateStatus => "ReadUpdateStatus",
                (int)TelteTix.Common.FirmwareUpdateProgress.Types.Step.AuthorizeUpdate => "AuthorizeUpdate",
                (int)TelteTix.Common.FirmwareUpdateProgress.Types.Step.UploadUpdate => "UploadUpdate",
                (int)TelteTix.Common.FirmwareUpdateProgress.Types.Step.InstallUpdate => "InstallUpdate",
                (int)TelteTix.Common.FirmwareUpdateProgress.Types.Step.BootloaderCopy => "BootloaderCopy",
                (int)TelteTix.Common.FirmwareUpdateProgress.Types.Step.DisconnectFromComponent =>
                    "DisconnectFromComponent",
                (int)TelteTix.Common.FirmwareUpdateProgress.Types.Step.AwaitResetComponent => "AwaitResetComponent",
                (int)TelteTix.Common.FirmwareUpdateProgress.Types.Step.TryReconnect => "TryReconnect",
                (int)TelteTix.Common.FirmwareUpdateProgress.Types.Step.ReadingNewVersion => "ReadingNewVersion",
                (int)TelteTix.Common.FirmwareUpdateProgress.Types.Step.NewVersion => "NewVersion",
                (int)TelteTix.Common.FirmwareUpdateProgress.Types.Step.Done => "Done",
                _ => ((int)step).ToString()
            };
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToStringCOMServerHersteller(this Enum value)
    {
        var coMServerHersteller = (Datamodell.DTO.COMServerHersteller)value;
        unchecked
        {
            return ((int)coMServerHersteller) switch
            {
                (int)Datamodell.DTO.COMServerHersteller.Unbekannt => "Unbekannt",
                (int)Datamodell.DTO.COMServerHersteller.WundT => "WundT",
                (int)Datamodell.DTO.COMServerHersteller.Moxa => "Moxa",
                (int)Datamodell.DTO.COMServerHersteller.Papouch => "Papouch",
                _ => ((int)coMServerHersteller).ToString()
            };
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToStringGeraeteType(this Enum value)
    {
        var geraeteType = (Datamodell.DTO.GeraeteType)value;
        unchecked
        {
            return ((int)geraeteType) switch
            {
                (int)Datamodell.DTO.GeraeteType.Unbekannt => "Unbekannt",
                (int)Datamodell.DTO.GeraeteType.Bxp => "Bxp",
                (int)Datamodell.DTO.GeraeteType.ComServer => "ComServer",
                (int)Datamodell.DTO.GeraeteType.Zkz => "Zkz",
                _ => ((int)geraeteType).ToString()
            };
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToStringConnectionOneofCase(this Enum value)
    {
        var oneofCase = (TelteTix.Connection.BxpConnection.Types.Connection.ConnectionOneofCase)value;
        unchecked
        {
            return ((int)oneofCase) switch
            {
                (int)TelteTix.Connection.BxpConnection.Types.Connection.ConnectionOneofCase.None => "None",
                (int)TelteTix.Connection.BxpConnection.Types.Connection.ConnectionOneofCase.ViaIp => "ViaIp",
                (int)TelteTix.Connection.BxpConnection.Types.Connection.ConnectionOneofCase.ViaSerial => "ViaSerial",
                (int)TelteTix.Connection.BxpConnection.Types.Connection.ConnectionOneofCase.ViaUsb => "ViaUsb",
                (int)TelteTix.Connection.BxpConnection.Types.Connection.ConnectionOneofCase.ViaGrpcStream =>
                    "ViaGrpcStream",
                _ => ((int)oneofCase).ToString()
            };
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToStringProtokollArt(this Enum value)
    {
        var protokollArt = (Datamodell.DbModell.ProtokollArt)value;
        unchecked
        {
            return ((int)protokollArt) switch
            {
                (int)Datamodell.DbModell.ProtokollArt.Ausgabeprotokoll => "Ausgabeprotokoll",
                (int)Datamodell.DbModell.ProtokollArt.Rueckgabeprotokoll => "Rueckgabeprotokoll",
                _ => ((int)protokollArt).ToString()
            };
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToStringBasislizenzen(this Enum value)
    {
        var basislizenzen = (Datamodell.DTO.LizenzDTO.Basislizenzen)value;
        unchecked
        {
            return ((int)basislizenzen) switch
            {
                (int)Datamodell.DTO.LizenzDTO.Basislizenzen.Online => "Online",
                (int)Datamodell.DTO.LizenzDTO.Basislizenzen.Basic => "Basic",
                (int)Datamodell.DTO.LizenzDTO.Basislizenzen.Advanced => "Advanced",
                (int)Datamodell.DTO.LizenzDTO.Basislizenzen.Ultimate => "Ultimate",
                (int)Datamodell.DTO.LizenzDTO.Basislizenzen.Unknown => "Unknown",
                _ => ((int)basislizenzen).ToString()
            };
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToStringComponentCommand(this Enum value)
    {
        var componentCommand = (TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand)value;
        unchecked
        {
            return ((int)componentCommand) switch
            {
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand.Finished => "Finished",
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand.Writetime => "Writetime",
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand.Writeappconfig =>
                    "Writeappconfig",
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand.Clearstdlist => "Clearstdlist",
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand.Writedstintervals =>
                    "Writedstintervals",
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand.Writedaychanginglist =>
                    "Writedaychanginglist",
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand.Writetimeprofiles =>
                    "Writetimeprofiles",
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand.Writelesertikonfig =>
                    "Writelesertikonfig",
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand.Writeactuator1 =>
                    "Writeactuator1",
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand.Writeactuator2 =>
                    "Writeactuator2",
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand.Writetransactions =>
                    "Writetransactions",
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand.Writedfgcalendar =>
                    "Writedfgcalendar",
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand.WriteBatteryParams =>
                    "WriteBatteryParams",
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand
                        .ServiceComponentChangeSystemInit =>
                    "ServiceComponentChangeSystemInit",
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand
                        .ServiceComponentChangeSystemStarting =>
                    "ServiceComponentChangeSystemStarting",
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand
                        .ServiceComponentChangeSystemSamPrePerso =>
                    "ServiceComponentChangeSystemSamPrePerso",
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand
                        .ServiceComponentChangeSystemInitKeyStore =>
                    "ServiceComponentChangeSystemInitKeyStore",
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand
                        .ServiceComponentChangeSystemInitMemInt =>
                    "ServiceComponentChangeSystemInitMemInt",
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand
                        .ServiceComponentChangeSystemInitVarSysData =>
                    "ServiceComponentChangeSystemInitVarSysData",
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand
                        .ServiceComponentChangeSystemInitEventLists =>
                    "ServiceComponentChangeSystemInitEventLists",
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand
                        .ServiceComponentChangeSystemInitStdLists =>
                    "ServiceComponentChangeSystemInitStdLists",
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand
                        .ServiceComponentChangeSystemWriteMinidisplayImages =>
                    "ServiceComponentChangeSystemWriteMinidisplayImages",
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand
                        .ServiceComponentChangeSystemConfigure =>
                    "ServiceComponentChangeSystemConfigure",
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand
                        .ServiceComponentChangeSystemWriteProgrammingInfos =>
                    "ServiceComponentChangeSystemWriteProgrammingInfos",
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand
                        .ServiceComponentChangeSystemFinalize =>
                    "ServiceComponentChangeSystemFinalize",
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand
                        .ServiceComponentChangeSystemSetTime =>
                    "ServiceComponentChangeSystemSetTime",
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand
                        .ServiceComponentChangeSystemMarkBatteryChange =>
                    "ServiceComponentChangeSystemMarkBatteryChange",
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand
                        .ServiceComponentChangeSystemDone =>
                    "ServiceComponentChangeSystemDone",
                (int)TelteTix.Door.ComponentWriteProgressResponse.Types.ComponentCommand
                        .CorrectActorConfig =>
                    "CorrectActorConfig",
                _ => ((int)componentCommand).ToString()
            };
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToStringResultOneofCase(this Enum value)
    {
        var oneofCase = (TelteTix.Common.LocalRVnTransaction.ResultOneofCase)value;
        unchecked
        {
            return ((int)oneofCase) switch
            {
                (int)TelteTix.Common.LocalRVnTransaction.ResultOneofCase.None => "None",
                (int)TelteTix.Common.LocalRVnTransaction.ResultOneofCase.SuccessResultData => "SuccessResultData",
                (int)TelteTix.Common.LocalRVnTransaction.ResultOneofCase.ExecutionErrorCode => "ExecutionErrorCode",
                (int)TelteTix.Common.LocalRVnTransaction.ResultOneofCase.InternalErrorCode => "InternalErrorCode",
                _ => ((int)oneofCase).ToString()
            };
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToStringFeldsteuerungObjektId(this Enum value)
    {
        var fSteuerungObjektIds = (Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId)value;
        unchecked
        {
            return ((long)fSteuerungObjektIds) switch
            {
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Person => "Person",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Tuer => "Tuer",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Schliessmedium => "Schliessmedium",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Tuerkomponente => "Tuerkomponente",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Aktor => "Aktor",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Mandant => "Mandant",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Berechtigung => "Berechtigung",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Berechtigungsgruppe =>
                    "Berechtigungsgruppe",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Berechtigungsgruppenbaustein =>
                    "Berechtigungsgruppenbaustein",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Berechtigungsmatrix =>
                    "Berechtigungsmatrix",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Transaktion => "Transaktion",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.SchliessmediumwechselHistorie =>
                    "SchliessmediumwechselHistorie",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.SchliessmediumRechte =>
                    "SchliessmediumRechte",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.PersonRechte => "PersonRechte",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.SchliessmedienAktionen =>
                    "SchliessmedienAktionen",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.SchliessmedienAkkuHistorie =>
                    "SchliessmedienAkkuHistorie",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.TuerkomponentewechselHistorie =>
                    "TuerkomponentewechselHistorie",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.TuerkomponenteRechte =>
                    "TuerkomponenteRechte",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.TuerRechte => "TuerRechte",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.TuerkomponentenAktionen =>
                    "TuerkomponentenAktionen",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.TuerkomponentenBatterieHistorie =>
                    "TuerkomponentenBatterieHistorie",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Benutzergruppe => "Benutzergruppe",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Benutzer => "Benutzer",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.BenutzergruppeBerechtigung =>
                    "BenutzergruppeBerechtigung",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Zeitprofil => "Zeitprofil",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.ZeitprofilHeader => "ZeitprofilHeader",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.ZeitprofilTagesliste =>
                    "ZeitprofilTagesliste",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.FeiertagTab => "FeiertagTab",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.FeiertagAllgemein => "FeiertagAllgemein",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.FeiertagRegional => "FeiertagRegional",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Sondertag => "Sondertag",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Abteilung => "Abteilung",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Kostenstelle => "Kostenstelle",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Schliessgruppe => "Schliessgruppe",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Verwaltungsstelle => "Verwaltungsstelle",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.PersonReserveWm1 => "PersonReserveWm1",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.PersonReserveWm2 => "PersonReserveWm2",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.PersonReserveWm3 => "PersonReserveWm3",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.PersonReserveWm4 => "PersonReserveWm4",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.PersonReserveWm5 => "PersonReserveWm5",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.PersonReserveBezeichnung =>
                    "PersonReserveBezeichnung",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Land => "Land",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Region => "Region",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Standort => "Standort",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Firma => "Firma",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Firmeneinheit => "Firmeneinheit",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Gebaeude => "Gebaeude",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Anrede => "Anrede",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Staatsangehoerigkeit =>
                    "Staatsangehoerigkeit",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Taetigkeit => "Taetigkeit",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Tuerart => "Tuerart",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Tuergruppe => "Tuergruppe",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.TuerReserveWm1 => "TuerReserveWm1",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.TuerReserveWm2 => "TuerReserveWm2",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.TuerReserveWm3 => "TuerReserveWm3",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.TuerReserveWm4 => "TuerReserveWm4",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.TuerReserveWm5 => "TuerReserveWm5",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.TuerReserveBezeichnung =>
                    "TuerReserveBezeichnung",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.DfgKalender => "DfgKalender",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.ProtokolleTab => "ProtokolleTab",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.SystemProtokoll => "SystemProtokoll",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.SatzAenderungsProtokoll =>
                    "SatzAenderungsProtokoll",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.FeldAenderungsProtokoll =>
                    "FeldAenderungsProtokoll",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.SchliessmedienBuchungen =>
                    "SchliessmedienBuchungen",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.TuerBuchungen => "TuerBuchungen",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.TuerkomponentenBuchungen =>
                    "TuerkomponentenBuchungen",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.PersonenBuchungen => "PersonenBuchungen",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.AuswertPersonenBuchungen =>
                    "AuswertPersonenBuchungen",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.AuswertTuerBuchungen =>
                    "AuswertTuerBuchungen",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.ProtokollVorlageTab =>
                    "ProtokollVorlageTab",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.ProtokollVorlage => "ProtokollVorlage",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Anwesenheit => "Anwesenheit",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.AlarmTab => "AlarmTab",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Alarm => "Alarm",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Dashboard => "Dashboard",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Notiz => "Notiz",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Programmiergeraet => "Programmiergeraet",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Programmierkarte => "Programmierkarte",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.ProgrammierkartewechselHistorie =>
                    "ProgrammierkartewechselHistorie",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.ProgrammierAdapter => "ProgrammierAdapter",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Kommunikationsgeraet =>
                    "Kommunikationsgeraet",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Zkz => "Zkz",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.ZkzTuerkomponentenZuordnung =>
                    "ZkzTuerkomponentenZuordnung",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.ZkzAktionsliste => "ZkzAktionsliste",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Aenderung => "Aenderung",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.AenderungBestandteil =>
                    "AenderungBestandteil",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.AenderungHistorie => "AenderungHistorie",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.AenderungStatus => "AenderungStatus",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Systemeinstellungen =>
                    "Systemeinstellungen",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Feldsteuerung => "Feldsteuerung",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Systemdaten => "Systemdaten",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Lizenz => "Lizenz",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.SystemInfo => "SystemInfo",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Service => "Service",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.AlarmEinstellung => "AlarmEinstellung",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Anlagenverwaltung => "Anlagenverwaltung",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.AlarmEinstellungBenutzer =>
                    "AlarmEinstellungBenutzer",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Batterietyp => "Batterietyp",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.LdapVerbindung => "LdapVerbindung",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.EntraIdVerbindung => "EntraIdVerbindung",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.MiddlewareZugang => "MiddlewareZugang",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.AufbuchIntervalTab =>
                    "AufbuchIntervalTab",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.AufbuchIntervall => "AufbuchIntervall",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.AufbuchberechtigungTab =>
                    "AufbuchberechtigungTab",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Aufbuchberechtigung =>
                    "Aufbuchberechtigung",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.AufbuchberechtigungZeit =>
                    "AufbuchberechtigungZeit",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.AufbuchberechtigungOrt =>
                    "AufbuchberechtigungOrt",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Kommunikationsgruppe =>
                    "Kommunikationsgruppe",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.HotelArbeitsplatz => "HotelArbeitsplatz",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.HotelBereich => "HotelBereich",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Firmwareupdate => "Firmwareupdate",
                (long)Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.BenutzerEinstellungen =>
                    "BenutzerEinstellungen",
                _ => ((long)fSteuerungObjektIds).ToString()
            };
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToStringModulnummern(this Enum value)
    {
        var modulnummern = (Datamodell.DTO.LizenzDTO.Modulnummern)value;
        unchecked
        {
            return ((int)modulnummern) switch
            {
                (int)Datamodell.DTO.LizenzDTO.Modulnummern.Basislizenz => "Basislizenz",
                (int)Datamodell.DTO.LizenzDTO.Modulnummern.Mandantensteuerung => "Mandantensteuerung",
                (int)Datamodell.DTO.LizenzDTO.Modulnummern.Hotelverwaltung => "Hotelverwaltung",
                (int)Datamodell.DTO.LizenzDTO.Modulnummern.Datenschutz => "Datenschutz",
                (int)Datamodell.DTO.LizenzDTO.Modulnummern.SoftwareMaintenanceAgreement =>
                    "SoftwareMaintenanceAgreement",
                (int)Datamodell.DTO.LizenzDTO.Modulnummern.BlueConnect => "BlueConnect",
                (int)Datamodell.DTO.LizenzDTO.Modulnummern.DigitaleIdentmedien => "DigitaleIdentmedien",
                (int)Datamodell.DTO.LizenzDTO.Modulnummern.Anlagenverwaltung => "Anlagenverwaltung",
                _ => ((int)modulnummern).ToString()
            };
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToStringType(this Enum value)
    {
        var type = (Datamodell.DTO.SchliessmediumAktionDTO.Type)value;
        unchecked
        {
            return ((int)type) switch
            {
                (int)Datamodell.DTO.SchliessmediumAktionDTO.Type.None => "None",
                (int)Datamodell.DTO.SchliessmediumAktionDTO.Type.Added => "Added",
                (int)Datamodell.DTO.SchliessmediumAktionDTO.Type.Neutralized => "Neutralized",
                (int)Datamodell.DTO.SchliessmediumAktionDTO.Type.Identified => "Identified",
                (int)Datamodell.DTO.SchliessmediumAktionDTO.Type.Locked => "Locked",
                (int)Datamodell.DTO.SchliessmediumAktionDTO.Type.Unlocked => "Unlocked",
                (int)Datamodell.DTO.SchliessmediumAktionDTO.Type.MarkedAsDefective => "MarkedAsDefective",
                (int)Datamodell.DTO.SchliessmediumAktionDTO.Type.SynchronizedViaProgrammingDevice =>
                    "SynchronizedViaProgrammingDevice",
                (int)Datamodell.DTO.SchliessmediumAktionDTO.Type.SynchronizedViaVn => "SynchronizedViaVn",
                (int)Datamodell.DTO.SchliessmediumAktionDTO.Type.ConvertedToVn => "ConvertedToVn",
                (int)Datamodell.DTO.SchliessmediumAktionDTO.Type.ConvertedToGeneral => "ConvertedToGeneral",
                (int)Datamodell.DTO.SchliessmediumAktionDTO.Type.FirmwareUpdateInstallationStarted =>
                    "FirmwareUpdateInstallationStarted",
                (int)Datamodell.DTO.SchliessmediumAktionDTO.Type.FirmwareUpdateInstallationFinished =>
                    "FirmwareUpdateInstallationFinished",
                (int)Datamodell.DTO.SchliessmediumAktionDTO.Type.FirmwareUpdateAborted => "FirmwareUpdateAborted",
                (int)Datamodell.DTO.SchliessmediumAktionDTO.Type.TimeSet => "TimeSet",
                (int)Datamodell.DTO.SchliessmediumAktionDTO.Type.TimeSetVn => "TimeSetVn",
                (int)Datamodell.DTO.SchliessmediumAktionDTO.Type.SynchronizedViaUsbOrProgrammingDevice =>
                    "SynchronizedViaUsbOrProgrammingDevice",
                (int)Datamodell.DTO.SchliessmediumAktionDTO.Type.LockedViral => "LockedViral",
                _ => ((int)type).ToString()
            };
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToStringKennungen(this Enum value)
    {
        var kennungen = (Datamodell.DTO.SysteminfoHistorieDTO.Kennungen)value;
        unchecked
        {
            return ((int)kennungen) switch
            {
                (int)Datamodell.DTO.SysteminfoHistorieDTO.Kennungen.Initialisierung => "Initialisierung",
                (int)Datamodell.DTO.SysteminfoHistorieDTO.Kennungen.Installation => "Installation",
                (int)Datamodell.DTO.SysteminfoHistorieDTO.Kennungen.Update => "Update",
                (int)Datamodell.DTO.SysteminfoHistorieDTO.Kennungen.Schulung => "Schulung",
                (int)Datamodell.DTO.SysteminfoHistorieDTO.Kennungen.Inbetriebnahme => "Inbetriebnahme",
                (int)Datamodell.DTO.SysteminfoHistorieDTO.Kennungen.RemoteService => "RemoteService",
                (int)Datamodell.DTO.SysteminfoHistorieDTO.Kennungen.VorOrtService => "VorOrtService",
                (int)Datamodell.DTO.SysteminfoHistorieDTO.Kennungen.Sonstiges => "Sonstiges",
                (int)Datamodell.DTO.SysteminfoHistorieDTO.Kennungen.UpdateComplete => "UpdateComplete",
                _ => ((int)kennungen).ToString()
            };
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToStringType2(this Enum value)
    {
        var type = (Datamodell.DTO.TuerkomponentenAktionDTO.Type)value;
        unchecked
        {
            return ((int)type) switch
            {
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.Neutralized => "Neutralized",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.Synchronised => "Synchronised",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.EventsRequested => "EventsRequested",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.BatteryChange => "BatteryChange",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.TimeSet => "TimeSet",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.Identified => "Identified",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.None => "None",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.FirmwareUpdateAuthorized =>
                    "FirmwareUpdateAuthorized",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.FirmwareUpdateUploadComplete =>
                    "FirmwareUpdateUploadComplete",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.FirmwareUpdateVerified => "FirmwareUpdateVerified",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.FirmwareUpdateInstallationStarted =>
                    "FirmwareUpdateInstallationStarted",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.FirmwareUpdateInstallationFinished =>
                    "FirmwareUpdateInstallationFinished",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.FirmwareUpdateAborted =>
                    "FirmwareUpdateAborted",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.FirmwareUpdateErrorLoadUpdateContinuationData =>
                    "FirmwareUpdateErrorLoadUpdateContinuationData",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.TimeSetVn => "TimeSetVn",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.TimeInvalid => "TimeInvalid",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.TimeSetFailed => "TimeSetFailed",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.EventListResetAfterError => "EventListResetAfterError",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.DoorComponentManualRelease =>
                    "DoorComponentManualRelease",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.ResetAfterError => "ResetAfterError",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.TouchTerminalAttached => "TouchTerminalAttached",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.TouchTerminalRemoved => "TouchTerminalRemoved",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.RepairActorConfig => "RepairActorConfig",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.ReplacedByServiceComponent =>
                    "ReplacedByServiceComponent",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.ServiceComponentDetached =>
                    "ServiceComponentDetached",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.DeactivateCylinderBattery =>
                    "DeactivateCylinderBattery",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.ReactivateCylinderBattery =>
                    "ReactivateCylinderBattery",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.SetExtendedParameters => "SetExtendedParameters",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.BatteryCapacityCouldNotBeDetermined =>
                    "BatteryCapacityCouldNotBeDetermined",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.ControlUnitFirmwareUpdateAuthorized =>
                    "ControlUnitFirmwareUpdateAuthorized",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.ControlUnitFirmwareUpdateUploadComplete =>
                    "ControlUnitFirmwareUpdateUploadComplete",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.ControlUnitFirmwareUpdateVerified =>
                    "ControlUnitFirmwareUpdateVerified",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type
                        .ControlUnitFirmwareUpdateInstallationStarted =>
                    "ControlUnitFirmwareUpdateInstallationStarted",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type
                        .ControlUnitFirmwareUpdateInstallationFinished =>
                    "ControlUnitFirmwareUpdateInstallationFinished",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.ControlUnitFirmwareUpdateAborted =>
                    "ControlUnitFirmwareUpdateAborted",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.MotorUnitFirmwareUpdateAuthorized =>
                    "MotorUnitFirmwareUpdateAuthorized",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.MotorUnitFirmwareUpdateUploadComplete =>
                    "MotorUnitFirmwareUpdateUploadComplete",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.MotorUnitFirmwareUpdateVerified =>
                    "MotorUnitFirmwareUpdateVerified",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type
                        .MotorUnitFirmwareUpdateInstallationStarted =>
                    "MotorUnitFirmwareUpdateInstallationStarted",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type
                        .MotorUnitFirmwareUpdateInstallationFinished =>
                    "MotorUnitFirmwareUpdateInstallationFinished",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.MotorUnitFirmwareUpdateAborted =>
                    "MotorUnitFirmwareUpdateAborted",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type
                        .TouchTerminalFirmwareUpdateInstallationStarted =>
                    "TouchTerminalFirmwareUpdateInstallationStarted",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type
                        .TouchTerminalFirmwareUpdateInstallationFinished =>
                    "TouchTerminalFirmwareUpdateInstallationFinished",
                (int)Datamodell.DTO.TuerkomponentenAktionDTO.Type.TouchTerminalFirmwareUpdateAborted =>
                    "TouchTerminalFirmwareUpdateAborted",
                _ => ((int)type).ToString()
            };
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToStringAktionsTyp(this Enum value)
    {
        var aktionsTyp = (Helper.GlobalEnums.AktionsTyp)value;
        unchecked
        {
            return ((long)aktionsTyp) switch
            {
                (long)Helper.GlobalEnums.AktionsTyp.None => "None",
                (long)Helper.GlobalEnums.AktionsTyp.Angelegt => "Angelegt",
                (long)Helper.GlobalEnums.AktionsTyp.Geaendert => "Geaendert",
                (long)Helper.GlobalEnums.AktionsTyp.Geloescht => "Geloescht",
                (long)Helper.GlobalEnums.AktionsTyp.AutoGeloescht => "AutoGeloescht",
                (long)Helper.GlobalEnums.AktionsTyp.Rueckgaengig => "Rueckgaengig",
                (long)Helper.GlobalEnums.AktionsTyp.Depot => "Depot",
                (long)Helper.GlobalEnums.AktionsTyp.Entfernt => "Entfernt",
                _ => ((long)aktionsTyp).ToString(),
            };
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToStringAlarmtypen(this Enum value)
    {
        var alarmtypen = (Helper.GlobalEnums.Alarmtypen)value;
        unchecked
        {
            return ((int)alarmtypen) switch
            {
                (int)Helper.GlobalEnums.Alarmtypen.AlarmQuittiert => nameof(Helper.GlobalEnums.Alarmtypen.AlarmQuittiert),
                (int)Helper.GlobalEnums.Alarmtypen.Systemstart => nameof(Helper.GlobalEnums.Alarmtypen.Systemstart),
                (int)Helper.GlobalEnums.Alarmtypen.SystemUhrzeitGeaendert => nameof(Helper.GlobalEnums.Alarmtypen.SystemUhrzeitGeaendert),
                (int)Helper.GlobalEnums.Alarmtypen.TuerkomponenteBatterieInnenwiderstandKritisch => nameof(Helper.GlobalEnums.Alarmtypen.TuerkomponenteBatterieInnenwiderstandKritisch),
                (int)Helper.GlobalEnums.Alarmtypen.TuerkomponenteUhrUngueltig => nameof(Helper.GlobalEnums.Alarmtypen.TuerkomponenteUhrUngueltig),
                (int)Helper.GlobalEnums.Alarmtypen.DatenbanksicherungFehlgeschlagen => nameof(Helper.GlobalEnums.Alarmtypen.DatenbanksicherungFehlgeschlagen),
                (int)Helper.GlobalEnums.Alarmtypen.AlarmEmailWeiterleitung => nameof(Helper.GlobalEnums.Alarmtypen.AlarmEmailWeiterleitung),
                (int)Helper.GlobalEnums.Alarmtypen.TuerkomponenteEventlisteFastVoll => nameof(Helper.GlobalEnums.Alarmtypen.TuerkomponenteEventlisteFastVoll),
                (int)Helper.GlobalEnums.Alarmtypen.AlarmTuerAufbruch => nameof(Helper.GlobalEnums.Alarmtypen.AlarmTuerAufbruch),
                (int)Helper.GlobalEnums.Alarmtypen.AlarmTuerZuLangeOffen => nameof(Helper.GlobalEnums.Alarmtypen.AlarmTuerZuLangeOffen),
                (int)Helper.GlobalEnums.Alarmtypen.TuerkomponenteBatterieKapazitaetVerbraucht => nameof(Helper.GlobalEnums.Alarmtypen.TuerkomponenteBatterieKapazitaetVerbraucht),
                (int)Helper.GlobalEnums.Alarmtypen.TuerkomponenteBatterieLebensdauerUeberschritten => nameof(Helper.GlobalEnums.Alarmtypen.TuerkomponenteBatterieLebensdauerUeberschritten),
                (int)Helper.GlobalEnums.Alarmtypen.StillerAlarm => nameof(Helper.GlobalEnums.Alarmtypen.StillerAlarm),
                (int)Helper.GlobalEnums.Alarmtypen.AlarmPinCodeMaximumAttemptsExceeded => nameof(Helper.GlobalEnums.Alarmtypen.AlarmPinCodeMaximumAttemptsExceeded),
                (int)Helper.GlobalEnums.Alarmtypen.FailedToLockIdentMediumVirally => nameof(Helper.GlobalEnums.Alarmtypen.FailedToLockIdentMediumVirally),
                (int)Helper.GlobalEnums.Alarmtypen.LocalVnCommandExpired => nameof(Helper.GlobalEnums.Alarmtypen.LocalVnCommandExpired),
                (int)Helper.GlobalEnums.Alarmtypen.NewVersionAvailable => nameof(Helper.GlobalEnums.Alarmtypen.NewVersionAvailable),
                _ => ((int)alarmtypen).ToString()
            };
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToStringSystemEreignisGruppe(this Enum value)
    {
        var ereignisGruppe = (Helper.GlobalEnums.SystemEreignisGruppe)value;
        unchecked
        {
            return ((int)ereignisGruppe) switch
            {
                (int)Helper.GlobalEnums.SystemEreignisGruppe.System => nameof(Helper.GlobalEnums.SystemEreignisGruppe.System),
                (int)Helper.GlobalEnums.SystemEreignisGruppe.Benutzer => nameof(Helper.GlobalEnums.SystemEreignisGruppe.Benutzer),
                (int)Helper.GlobalEnums.SystemEreignisGruppe.Kommunikation => nameof(Helper.GlobalEnums.SystemEreignisGruppe.Kommunikation),
                (int)Helper.GlobalEnums.SystemEreignisGruppe.Subkommunikation => nameof(Helper.GlobalEnums.SystemEreignisGruppe.Subkommunikation),
                (int)Helper.GlobalEnums.SystemEreignisGruppe.Admin => nameof(Helper.GlobalEnums.SystemEreignisGruppe.Admin),
                (int)Helper.GlobalEnums.SystemEreignisGruppe.Comtask => nameof(Helper.GlobalEnums.SystemEreignisGruppe.Comtask),
                (int)Helper.GlobalEnums.SystemEreignisGruppe.Hotel => nameof(Helper.GlobalEnums.SystemEreignisGruppe.Hotel),
                (int)Helper.GlobalEnums.SystemEreignisGruppe.Transaktionen => nameof(Helper.GlobalEnums.SystemEreignisGruppe.Transaktionen),
                (int)Helper.GlobalEnums.SystemEreignisGruppe.Tuerkomponenten => nameof(Helper.GlobalEnums.SystemEreignisGruppe.Tuerkomponenten),
                (int)Helper.GlobalEnums.SystemEreignisGruppe.Schliessmedien => nameof(Helper.GlobalEnums.SystemEreignisGruppe.Schliessmedien),
                (int)Helper.GlobalEnums.SystemEreignisGruppe.Ldap => nameof(Helper.GlobalEnums.SystemEreignisGruppe.Ldap),
                (int)Helper.GlobalEnums.SystemEreignisGruppe.Zkz => nameof(Helper.GlobalEnums.SystemEreignisGruppe.Zkz),
                (int)Helper.GlobalEnums.SystemEreignisGruppe.Import => nameof(Helper.GlobalEnums.SystemEreignisGruppe.Import),
                (int)Helper.GlobalEnums.SystemEreignisGruppe.Export => nameof(Helper.GlobalEnums.SystemEreignisGruppe.Export),
                (int)Helper.GlobalEnums.SystemEreignisGruppe.EntraId => nameof(Helper.GlobalEnums.SystemEreignisGruppe.EntraId),
                _ => ((int)ereignisGruppe).ToString()
            };
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToStringSystemEreignis(this Enum value)
    {
        var systemEreignis = (Helper.GlobalEnums.SystemEreignis)value;
        unchecked
        {
            return ((int)systemEreignis) switch
            {
                (int)Helper.GlobalEnums.SystemEreignis.SystemStart => nameof(Helper.GlobalEnums.SystemEreignis.SystemStart),
                (int)Helper.GlobalEnums.SystemEreignis.SystemEnde => nameof(Helper.GlobalEnums.SystemEreignis.SystemEnde),
                (int)Helper.GlobalEnums.SystemEreignis.SystemJobStart => nameof(Helper.GlobalEnums.SystemEreignis.SystemJobStart),
                (int)Helper.GlobalEnums.SystemEreignis.SystemJobPersonDeleted => nameof(Helper.GlobalEnums.SystemEreignis.SystemJobPersonDeleted),
                (int)Helper.GlobalEnums.SystemEreignis.SystemBlacklistTokenDeleted => nameof(Helper.GlobalEnums.SystemEreignis.SystemBlacklistTokenDeleted),
                (int)Helper.GlobalEnums.SystemEreignis.SystemKeyStoreFilled => nameof(Helper.GlobalEnums.SystemEreignis.SystemKeyStoreFilled),
                (int)Helper.GlobalEnums.SystemEreignis.SystemJobBewegungsdatenDeleted => nameof(Helper.GlobalEnums.SystemEreignis.SystemJobBewegungsdatenDeleted),
                (int)Helper.GlobalEnums.SystemEreignis.SystemUpdateCompleted => nameof(Helper.GlobalEnums.SystemEreignis.SystemUpdateCompleted),
                (int)Helper.GlobalEnums.SystemEreignis.SystemJobCompleted => nameof(Helper.GlobalEnums.SystemEreignis.SystemJobCompleted),
                (int)Helper.GlobalEnums.SystemEreignis.SystemJobGastPersonDeleted => nameof(Helper.GlobalEnums.SystemEreignis.SystemJobGastPersonDeleted),
                (int)Helper.GlobalEnums.SystemEreignis.SystemDatabaseBackupOk => nameof(Helper.GlobalEnums.SystemEreignis.SystemDatabaseBackupOk),
                (int)Helper.GlobalEnums.SystemEreignis.SystemDatabaseBackupOpenDeviceError => nameof(Helper.GlobalEnums.SystemEreignis.SystemDatabaseBackupOpenDeviceError),
                (int)Helper.GlobalEnums.SystemEreignis.SystemDatabaseBackupDefaultError => nameof(Helper.GlobalEnums.SystemEreignis.SystemDatabaseBackupDefaultError),
                (int)Helper.GlobalEnums.SystemEreignis.SystemDatabaseUpdateStatsPermissionError => nameof(Helper.GlobalEnums.SystemEreignis.SystemDatabaseUpdateStatsPermissionError),
                (int)Helper.GlobalEnums.SystemEreignis.BenutzerLogin => nameof(Helper.GlobalEnums.SystemEreignis.BenutzerLogin),
                (int)Helper.GlobalEnums.SystemEreignis.BenutzerTokenRefresh => nameof(Helper.GlobalEnums.SystemEreignis.BenutzerTokenRefresh),
                (int)Helper.GlobalEnums.SystemEreignis.BenutzerLogout => nameof(Helper.GlobalEnums.SystemEreignis.BenutzerLogout),
                (int)Helper.GlobalEnums.SystemEreignis.BenutzerLogoutAuto => nameof(Helper.GlobalEnums.SystemEreignis.BenutzerLogoutAuto),
                (int)Helper.GlobalEnums.SystemEreignis.BenutzerNotActiv => nameof(Helper.GlobalEnums.SystemEreignis.BenutzerNotActiv),
                (int)Helper.GlobalEnums.SystemEreignis.BenutzerLocked => nameof(Helper.GlobalEnums.SystemEreignis.BenutzerLocked),
                (int)Helper.GlobalEnums.SystemEreignis.BenutzerTokenOnBlacklist => nameof(Helper.GlobalEnums.SystemEreignis.BenutzerTokenOnBlacklist),
                (int)Helper.GlobalEnums.SystemEreignis.BenutzerBdeImportOk => nameof(Helper.GlobalEnums.SystemEreignis.BenutzerBdeImportOk),
                (int)Helper.GlobalEnums.SystemEreignis.BenutzerCheckExternalDatabaseBackup => nameof(Helper.GlobalEnums.SystemEreignis.BenutzerCheckExternalDatabaseBackup),
                (int)Helper.GlobalEnums.SystemEreignis.BenutzerLoginFailed => nameof(Helper.GlobalEnums.SystemEreignis.BenutzerLoginFailed),
                (int)Helper.GlobalEnums.SystemEreignis.KommunikationBxpTimeDifference15Min => nameof(Helper.GlobalEnums.SystemEreignis.KommunikationBxpTimeDifference15Min),
                (int)Helper.GlobalEnums.SystemEreignis.AlarmEmailWeiterleitung => nameof(Helper.GlobalEnums.SystemEreignis.AlarmEmailWeiterleitung),
                (int)Helper.GlobalEnums.SystemEreignis.ImportTueren => nameof(Helper.GlobalEnums.SystemEreignis.ImportTueren),
                (int)Helper.GlobalEnums.SystemEreignis.ImportPersonen => nameof(Helper.GlobalEnums.SystemEreignis.ImportPersonen),
                (int)Helper.GlobalEnums.SystemEreignis.ExportTuer => nameof(Helper.GlobalEnums.SystemEreignis.ExportTuer),
                (int)Helper.GlobalEnums.SystemEreignis.ExportTuerkomponenten => nameof(Helper.GlobalEnums.SystemEreignis.ExportTuerkomponenten),
                (int)Helper.GlobalEnums.SystemEreignis.ExportPersonen => nameof(Helper.GlobalEnums.SystemEreignis.ExportPersonen),
                (int)Helper.GlobalEnums.SystemEreignis.ExportIdentmedien => nameof(Helper.GlobalEnums.SystemEreignis.ExportIdentmedien),
                (int)Helper.GlobalEnums.SystemEreignis.ExportEvents => nameof(Helper.GlobalEnums.SystemEreignis.ExportEvents),
                (int)Helper.GlobalEnums.SystemEreignis.ExportAnwesenheit => nameof(Helper.GlobalEnums.SystemEreignis.ExportAnwesenheit),
                (int)Helper.GlobalEnums.SystemEreignis.ExportMatrixPersonen => nameof(Helper.GlobalEnums.SystemEreignis.ExportMatrixPersonen),
                (int)Helper.GlobalEnums.SystemEreignis.ExportMatrixGruppenSchliessungen => nameof(Helper.GlobalEnums.SystemEreignis.ExportMatrixGruppenSchliessungen),
                (int)Helper.GlobalEnums.SystemEreignis.ExportMatrixGruppenSchliessungsBausteine => nameof(Helper.GlobalEnums.SystemEreignis.ExportMatrixGruppenSchliessungsBausteine),
                (int)Helper.GlobalEnums.SystemEreignis.OpenBxpTransaktionen => nameof(Helper.GlobalEnums.SystemEreignis.OpenBxpTransaktionen),
                (int)Helper.GlobalEnums.SystemEreignis.TransaktionenGeloescht => nameof(Helper.GlobalEnums.SystemEreignis.TransaktionenGeloescht),
                (int)Helper.GlobalEnums.SystemEreignis.VnBefehleLocalGeloescht => nameof(Helper.GlobalEnums.SystemEreignis.VnBefehleLocalGeloescht),
                (int)Helper.GlobalEnums.SystemEreignis.VnBefehleGlobalGeloescht => nameof(Helper.GlobalEnums.SystemEreignis.VnBefehleGlobalGeloescht),
                (int)Helper.GlobalEnums.SystemEreignis.TuerkomponenteDeleted => nameof(Helper.GlobalEnums.SystemEreignis.TuerkomponenteDeleted),
                (int)Helper.GlobalEnums.SystemEreignis.TuerkomponenteBatteryTypeNotFound => nameof(Helper.GlobalEnums.SystemEreignis.TuerkomponenteBatteryTypeNotFound),
                (int)Helper.GlobalEnums.SystemEreignis.TuerkomponenteFirmwareUpdateStart => nameof(Helper.GlobalEnums.SystemEreignis.TuerkomponenteFirmwareUpdateStart),
                (int)Helper.GlobalEnums.SystemEreignis.TuerkomponenteFirmwareUpdateEnd => nameof(Helper.GlobalEnums.SystemEreignis.TuerkomponenteFirmwareUpdateEnd),
                (int)Helper.GlobalEnums.SystemEreignis.TuerkomponenteFirmwareUpdateError => nameof(Helper.GlobalEnums.SystemEreignis.TuerkomponenteFirmwareUpdateError),
                (int)Helper.GlobalEnums.SystemEreignis.TuerkomponenteTransaktionenAbgeschlossenGesetzt => nameof(Helper.GlobalEnums.SystemEreignis.TuerkomponenteTransaktionenAbgeschlossenGesetzt),
                (int)Helper.GlobalEnums.SystemEreignis.TuerkomponenteSteuereinheitFirmwareUpdateStart => nameof(Helper.GlobalEnums.SystemEreignis.TuerkomponenteSteuereinheitFirmwareUpdateStart),
                (int)Helper.GlobalEnums.SystemEreignis.TuerkomponenteSteuereinheitFirmwareUpdateEnd => nameof(Helper.GlobalEnums.SystemEreignis.TuerkomponenteSteuereinheitFirmwareUpdateEnd),
                (int)Helper.GlobalEnums.SystemEreignis.TuerkomponenteSteuereinheitFirmwareUpdateError => nameof(Helper.GlobalEnums.SystemEreignis.TuerkomponenteSteuereinheitFirmwareUpdateError),
                (int)Helper.GlobalEnums.SystemEreignis.TuerkomponenteTouchTerminalFirmwareUpdateStart => nameof(Helper.GlobalEnums.SystemEreignis.TuerkomponenteTouchTerminalFirmwareUpdateStart),
                (int)Helper.GlobalEnums.SystemEreignis.TuerkomponenteTouchTerminalFirmwareUpdateEnd => nameof(Helper.GlobalEnums.SystemEreignis.TuerkomponenteTouchTerminalFirmwareUpdateEnd),
                (int)Helper.GlobalEnums.SystemEreignis.TuerkomponenteTouchTerminalFirmwareUpdateError => nameof(Helper.GlobalEnums.SystemEreignis.TuerkomponenteTouchTerminalFirmwareUpdateError),
                (int)Helper.GlobalEnums.SystemEreignis.SchliessmediumDeleted => nameof(Helper.GlobalEnums.SystemEreignis.SchliessmediumDeleted),
                (int)Helper.GlobalEnums.SystemEreignis.SchliessmediumConvertToVn => nameof(Helper.GlobalEnums.SystemEreignis.SchliessmediumConvertToVn),
                (int)Helper.GlobalEnums.SystemEreignis.SchliessmediumSynchronisiertViaBxp => nameof(Helper.GlobalEnums.SystemEreignis.SchliessmediumSynchronisiertViaBxp),
                (int)Helper.GlobalEnums.SystemEreignis.SchliessmediumSynchronisiertViaAufbuchleser => nameof(Helper.GlobalEnums.SystemEreignis.SchliessmediumSynchronisiertViaAufbuchleser),
                (int)Helper.GlobalEnums.SystemEreignis.IdentmediumFirmwareUpdateStart => nameof(Helper.GlobalEnums.SystemEreignis.IdentmediumFirmwareUpdateStart),
                (int)Helper.GlobalEnums.SystemEreignis.IdentmediumFirmwareUpdateEnd => nameof(Helper.GlobalEnums.SystemEreignis.IdentmediumFirmwareUpdateEnd),
                (int)Helper.GlobalEnums.SystemEreignis.IdentmediumFirmwareUpdateError => nameof(Helper.GlobalEnums.SystemEreignis.IdentmediumFirmwareUpdateError),
                (int)Helper.GlobalEnums.SystemEreignis.SchliessmediumSynchronisiertViaUsbOrBxp => nameof(Helper.GlobalEnums.SystemEreignis.SchliessmediumSynchronisiertViaUsbOrBxp),
                (int)Helper.GlobalEnums.SystemEreignis.LdapImportGestartet => nameof(Helper.GlobalEnums.SystemEreignis.LdapImportGestartet),
                (int)Helper.GlobalEnums.SystemEreignis.LdapImportErfolgreich => nameof(Helper.GlobalEnums.SystemEreignis.LdapImportErfolgreich),
                (int)Helper.GlobalEnums.SystemEreignis.LdapImportFehlgeschlagen => nameof(Helper.GlobalEnums.SystemEreignis.LdapImportFehlgeschlagen),
                (int)Helper.GlobalEnums.SystemEreignis.EntraIdImportGestartet => nameof(Helper.GlobalEnums.SystemEreignis.EntraIdImportGestartet),
                (int)Helper.GlobalEnums.SystemEreignis.EntraIdImportErfolgreich => nameof(Helper.GlobalEnums.SystemEreignis.EntraIdImportErfolgreich),
                (int)Helper.GlobalEnums.SystemEreignis.EntraIdImportFehlgeschlagen => nameof(Helper.GlobalEnums.SystemEreignis.EntraIdImportFehlgeschlagen),
                (int)Helper.GlobalEnums.SystemEreignis.ComServerResetGestartet => nameof(Helper.GlobalEnums.SystemEreignis.ComServerResetGestartet),
                (int)Helper.GlobalEnums.SystemEreignis.ComServerResetErfolgreich => nameof(Helper.GlobalEnums.SystemEreignis.ComServerResetErfolgreich),
                (int)Helper.GlobalEnums.SystemEreignis.ComServerResetFehlgeschlagen => nameof(Helper.GlobalEnums.SystemEreignis.ComServerResetFehlgeschlagen),
                (int)Helper.GlobalEnums.SystemEreignis.ZkzFirmwareUpdateStart => nameof(Helper.GlobalEnums.SystemEreignis.ZkzFirmwareUpdateStart),
                (int)Helper.GlobalEnums.SystemEreignis.ZkzFirmwareUpdateEnd => nameof(Helper.GlobalEnums.SystemEreignis.ZkzFirmwareUpdateEnd),
                (int)Helper.GlobalEnums.SystemEreignis.ZkzFirmwareUpdateError => nameof(Helper.GlobalEnums.SystemEreignis.ZkzFirmwareUpdateError),
                (int)Helper.GlobalEnums.SystemEreignis.ZkzModulFirmwareUpdateStart => nameof(Helper.GlobalEnums.SystemEreignis.ZkzModulFirmwareUpdateStart),
                (int)Helper.GlobalEnums.SystemEreignis.ZkzModulFirmwareUpdateEnd => nameof(Helper.GlobalEnums.SystemEreignis.ZkzModulFirmwareUpdateEnd),
                (int)Helper.GlobalEnums.SystemEreignis.ZkzModulFirmwareUpdateError => nameof(Helper.GlobalEnums.SystemEreignis.ZkzModulFirmwareUpdateError),
                (int)Helper.GlobalEnums.SystemEreignis.Exception => nameof(Helper.GlobalEnums.SystemEreignis.Exception),
                _ => ((int)systemEreignis).ToString(),
            };
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToStringHealthStatus(this Enum value)
    {
        var healthStatus = (Microsoft.Extensions.Diagnostics.HealthChecks.HealthStatus)value;
        unchecked
        {
            return ((int)healthStatus) switch
            {
                (int)Microsoft.Extensions.Diagnostics.HealthChecks.HealthStatus.Unhealthy => "Unhealthy",
                (int)Microsoft.Extensions.Diagnostics.HealthChecks.HealthStatus.Degraded => "Degraded",
                (int)Microsoft.Extensions.Diagnostics.HealthChecks.HealthStatus.Healthy => "Healthy",
                _ => ((int)healthStatus).ToString(),
            };
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToStringProgrammiergeraetConnectionType(this Enum value)
    {
        var programmiergeraetConnectionType =
            (Datamodell.DTO.ProgrammiergeraetConnectionDTO.ProgrammiergeraetConnectionType)value;
        unchecked
        {
            return ((int)programmiergeraetConnectionType) switch
            {
                (int)Datamodell.DTO.ProgrammiergeraetConnectionDTO.ProgrammiergeraetConnectionType.TcpIp => "TcpIp",
                (int)Datamodell.DTO.ProgrammiergeraetConnectionDTO.ProgrammiergeraetConnectionType.Usb => "Usb",
                _ => ((int)programmiergeraetConnectionType).ToString()
            };
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToStringComponentType(this Enum value)
    {
        var componentType = (Datamodell.DTO.BatterietypDTO.ComponentType)value;
        unchecked
        {
            return ((int)componentType) switch
            {
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Be00 => "Be00",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Be01 => "Be01",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Be02 => "Be02",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Be04 => "Be04",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Be04Mk => "Be04Mk",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Be05 => "Be05",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Be11 => "Be11",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Be12 => "Be12",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Be14 => "Be14",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Be14Mk => "Be14Mk",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Be15 => "Be15",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Be21 => "Be21",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Be22 => "Be22",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Be2115 => "Be2115",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Be61 => "Be61",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Be62 => "Be62",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Be65 => "Be65",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Be85 => "Be85",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Beofti => "Beofti",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Beofte => "Beofte",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Beoftisd => "Beoftisd",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Beoftesd => "Beoftesd",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Beoftisr => "Beoftisr",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Beoftesr => "Beoftesr",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Bedm => "Bedm",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Bedr => "Bedr",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Beds => "Beds",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Bedrfs => "Bedrfs",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Be80M41 => "Be80M41",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Be80M42 => "Be80M42",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Betati => "Betati",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Betate => "Betate",
                (int)Datamodell.DTO.BatterietypDTO.ComponentType.Beonzk => "Beonzk",
                _ => ((int)componentType).ToString()
            };
        }
    }
}

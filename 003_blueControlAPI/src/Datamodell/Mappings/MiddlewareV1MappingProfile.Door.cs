/*
 * Registers AutoMapper maps between the German-named database entities for doors, door components
 * and actuators and the English middleware V1 DTOs, as one part of the partial mapping profile.
 * Seven lookup entities share one LabeledValueDto shape. Doors map to DoorDto, components to
 * DoorComponentDto, and actuators to ActuatorDto, which nests a mapped door component. Each
 * forward map is passed to ReverseMapMiddlewareDto with the same type pair once its member rules
 * are complete.
 */
using AutoMapper;

using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Middleware.V1.DTOs;

namespace blueControlAPI.Datamodell.Mappings;

public partial class MiddlewareV1MappingProfile : Profile
{
    /// <summary>
    /// Only adds map definitions to the profile and returns nothing, so each CreateMap pair may be
    /// registered only once across the profile.
    /// </summary>
    private void Door()
    {
        // Label and Description are the only members mapped explicitly here, because their German
        // source names differ from the DTO names. Any other DTO member is left to AutoMapper's
        // name matching.
        var doorTypeMap = CreateMap<Tuerart, LabeledValueDto>()
            .ForMember(d => d.Label, o => o.MapFrom(s => s.Bezeichnung))
            .ForMember(d => d.Description, o => o.MapFrom(s => s.Beschreibung));
        // The reverse call comes after the ForMember rules, so the mapping from LabeledValueDto
        // back to Tuerart is built from a map that already carries the Label and Description
        // rules.
        doorTypeMap.ReverseMapMiddlewareDto<Tuerart, LabeledValueDto>();

        // Same rule as for door types. The source is Tuergruppe, so LabeledValueDto back to
        // Tuergruppe is a separate type pair from LabeledValueDto back to Tuerart.
        var doorGroupMap = CreateMap<Tuergruppe, LabeledValueDto>()
            .ForMember(d => d.Label, o => o.MapFrom(s => s.Bezeichnung))
            .ForMember(d => d.Description, o => o.MapFrom(s => s.Beschreibung));
        doorGroupMap.ReverseMapMiddlewareDto<Tuergruppe, LabeledValueDto>();

        // Together with the five TuerReserveWm maps below, reserve labels reuse the same
        // Bezeichnung/Beschreibung-to-Label/Description pattern. Each entity gets its own
        // LabeledValueDto type pair.
        var reserveLabelMap = CreateMap<TuerReserveBezeichnung, LabeledValueDto>()
            .ForMember(d => d.Label, o => o.MapFrom(s => s.Bezeichnung))
            .ForMember(d => d.Description, o => o.MapFrom(s => s.Beschreibung));
        reserveLabelMap.ReverseMapMiddlewareDto<TuerReserveBezeichnung, LabeledValueDto>();

        // The five value-collection entities correspond, by number, to the TuerReserveWm1Id to
        // TuerReserveWm5Id foreign keys that the door map copies into ValueCollection1Id to
        // ValueCollection5Id.
        var reserveWm1Map = CreateMap<TuerReserveWm1, LabeledValueDto>()
            .ForMember(d => d.Label, o => o.MapFrom(s => s.Bezeichnung))
            .ForMember(d => d.Description, o => o.MapFrom(s => s.Beschreibung));
        reserveWm1Map.ReverseMapMiddlewareDto<TuerReserveWm1, LabeledValueDto>();

        var reserveWm2Map = CreateMap<TuerReserveWm2, LabeledValueDto>()
            .ForMember(d => d.Label, o => o.MapFrom(s => s.Bezeichnung))
            .ForMember(d => d.Description, o => o.MapFrom(s => s.Beschreibung));
        reserveWm2Map.ReverseMapMiddlewareDto<TuerReserveWm2, LabeledValueDto>();

        var reserveWm3Map = CreateMap<TuerReserveWm3, LabeledValueDto>()
            .ForMember(d => d.Label, o => o.MapFrom(s => s.Bezeichnung))
            .ForMember(d => d.Description, o => o.MapFrom(s => s.Beschreibung));
        reserveWm3Map.ReverseMapMiddlewareDto<TuerReserveWm3, LabeledValueDto>();

        var reserveWm4Map = CreateMap<TuerReserveWm4, LabeledValueDto>()
            .ForMember(d => d.Label, o => o.MapFrom(s => s.Bezeichnung))
            .ForMember(d => d.Description, o => o.MapFrom(s => s.Beschreibung));
        reserveWm4Map.ReverseMapMiddlewareDto<TuerReserveWm4, LabeledValueDto>();

        var reserveWm5Map = CreateMap<TuerReserveWm5, LabeledValueDto>()
            .ForMember(d => d.Label, o => o.MapFrom(s => s.Bezeichnung))
            .ForMember(d => d.Description, o => o.MapFrom(s => s.Beschreibung));
        reserveWm5Map.ReverseMapMiddlewareDto<TuerReserveWm5, LabeledValueDto>();

        // The door map is built in two statements on the same mapping expression. ForMember
        // returns that expression, so the rules added through doorMap below extend this map and do
        // not create a new one.
        var doorMap = CreateMap<Tuer, DoorDto>()
            .ForMember(d => d.Number, o => o.MapFrom(s => s.Tuernummer));
        // Every member is a direct copy with no conversion. The five reserve string and
        // value-collection slots keep their index, so TuerReserveStr3 always lands in
        // CustomString3. The reverse call closes this chain after all rules are added.
        doorMap
            .ForMember(d => d.Name, o => o.MapFrom(s => s.Tuername))
            .ForMember(d => d.Abbreviation, o => o.MapFrom(s => s.Kurzbezeichnung))
            .ForMember(d => d.DoorGroupId, o => o.MapFrom(s => s.TuergruppeId))
            .ForMember(d => d.DoorTypeId, o => o.MapFrom(s => s.TuerartId))
            .ForMember(d => d.LocationId, o => o.MapFrom(s => s.StandortId))
            .ForMember(d => d.Comments, o => o.MapFrom(s => s.Bemerkungen))
            .ForMember(d => d.ValueCollection1Id, o => o.MapFrom(s => s.TuerReserveWm1Id))
            .ForMember(d => d.ValueCollection2Id, o => o.MapFrom(s => s.TuerReserveWm2Id))
            .ForMember(d => d.ValueCollection3Id, o => o.MapFrom(s => s.TuerReserveWm3Id))
            .ForMember(d => d.ValueCollection4Id, o => o.MapFrom(s => s.TuerReserveWm4Id))
            .ForMember(d => d.ValueCollection5Id, o => o.MapFrom(s => s.TuerReserveWm5Id))
            .ForMember(d => d.CustomString1, o => o.MapFrom(s => s.TuerReserveStr1))
            .ForMember(d => d.CustomString2, o => o.MapFrom(s => s.TuerReserveStr2))
            .ForMember(d => d.CustomString3, o => o.MapFrom(s => s.TuerReserveStr3))
            .ForMember(d => d.CustomString4, o => o.MapFrom(s => s.TuerReserveStr4))
            .ForMember(d => d.CustomString5, o => o.MapFrom(s => s.TuerReserveStr5))
            .ReverseMapMiddlewareDto<Tuer, DoorDto>();

        // DoorName, DoorGroupId and DoorLocationId test Tuer for null and yield null when no door
        // is loaded. StandortId needs the long? cast because the null branch of the conditional
        // needs a nullable common type. Numeric columns such as Bauform and Betriebsart are cast
        // to nullable enums. A null column stays null, and a number carries over as the enum value
        // with the same underlying number. Nullable flags combined with ?? false, for example
        // DfgPraesenzSignalAktiv being null, arrive as false.
        var componentMap = CreateMap<Tuerkomponente, DoorComponentDto>()
            .ForMember(d => d.LanbeNex, o => o.MapFrom(s => s.LanbeNex))
            .ForMember(d => d.SystemScopedId, o => o.MapFrom(s => s.KomponentenId))
            .ForMember(d => d.AdditionalIdentifier, o => o.MapFrom(s => s.Zusatzkennung))
            .ForMember(d => d.DoorId, o => o.MapFrom(s => s.TuerId))
            .ForMember(d => d.DoorNumber, o => o.MapFrom(s => s.Tuer.Tuernummer))
            .ForMember(d => d.DoorName, o => o.MapFrom(s => s.Tuer != null ? s.Tuer.Tuername : null))
            .ForMember(d => d.DoorGroupId, o => o.MapFrom(s => s.Tuer != null ? s.Tuer.TuergruppeId : null))
            .ForMember(d => d.DoorLocationId, o => o.MapFrom(s => s.Tuer != null ? (long?)s.Tuer.StandortId : null))
            .ForMember(d => d.Depot, o => o.MapFrom(s => s.Depot))
            .ForMember(d => d.TenantId, o => o.MapFrom(s => s.MandantId))
            .ForMember(d => d.Comments, o => o.MapFrom(s => s.Bemerkungen))
            .ForMember(d => d.ProductName, o => o.MapFrom(s => s.Produktname))
            .ForMember(d => d.Design, o => o.MapFrom(s => (DoorComponentDesign?)s.Bauform))
            .ForMember(d => d.VdsComponent, o => o.MapFrom(s => s.VdsKomponente))
            .ForMember(d => d.ExComponent, o => o.MapFrom(s => s.ExKomponente))
            .ForMember(d => d.LengthAMm, o => o.MapFrom(s => s.Laengea))
            .ForMember(d => d.LengthBMm, o => o.MapFrom(s => s.Laengeb))
            .ForMember(d => d.Color, o => o.MapFrom(s => s.Faerbung))
            .ForMember(d => d.ReleaseTimeSeconds, o => o.MapFrom(s => s.Freigabezeit))
            .ForMember(d => d.ReleaseTime2Seconds, o => o.MapFrom(s => s.Freigabezeit2))
            .ForMember(d => d.RepeatAccessControlTimeSeconds, o => o.MapFrom(s => s.Sperrwiederholzeit))
            .ForMember(d => d.DoorOpenTimeSeconds, o => o.MapFrom(s => s.TuerOffenzeit))
            .ForMember(d => d.OperatingMode, o => o.MapFrom(s => (DoorComponentOperatingMode?)s.Betriebsart))
            .ForMember(d => d.PermanentReleasePresenceSignalActive, o => o.MapFrom(s => s.DfgPraesenzSignalAktiv ?? false))
            .ForMember(d => d.PermanentReleasePresenceSignalingIntervalSeconds, o => o.MapFrom(s => s.DfgPraesenzSignalInterval))
            .ForMember(d => d.PermanentReleasePresenceAbsenceTimeSeconds, o => o.MapFrom(s => s.DfgPraesenzAbsenzzeit))
            .ForMember(d => d.PermanentReleasePresenceFollowUpTimeSeconds, o => o.MapFrom(s => s.DfgPraesenzNachlaufzeit))
            .ForMember(d => d.WithPermanentRelease, o => o.MapFrom(s => s.MitDauerfreigabe ?? false));

        // componentSettingsMap, componentHardwareMap and componentMap all refer to one
        // Tuerkomponente-to-DoorComponentDto expression. The split only groups the rules.
        // Durations are copied without unit conversion, so the source columns must already hold
        // the unit the DTO name states. For example, an EmaUmschaltzeitMs of 500 becomes an
        // IntrusionAlarmSystemSwitchingTimeMilliseconds of 500, and DfgRelativeAbschaltzeit is
        // taken as minutes.
        var componentSettingsMap = componentMap
            .ForMember(d => d.PermanentReleaseMode, o => o.MapFrom(s => (PermanentReleaseMode?)s.ArtDauerfreigabeCbNr))
            .ForMember(d => d.PermanentReleasePresenceRelativeSwitchOffTimeMinutes, o => o.MapFrom(s => s.DfgRelativeAbschaltzeit))
            .ForMember(d => d.PermanentReleaseTimeProfileId, o => o.MapFrom(s => s.ZeitprofildauerfreigabeId))
            .ForMember(d => d.WithPresenceAuthorization, o => o.MapFrom(s => s.MitPraesenzberechtigung ?? false))
            .ForMember(d => d.PresenceTimeSeconds, o => o.MapFrom(s => s.Praesenzzeit))
            .ForMember(d => d.IntrusionAlarmSystemComponent, o => o.MapFrom(s => s.EmaKomponente ?? false))
            .ForMember(d => d.IntrusionAlarmSystemStatus, o => o.MapFrom(s => s.EmaStatus))
            .ForMember(d => d.IntrusionAlarmSystemSwitchingMode, o => o.MapFrom(s => (IntrusionAlarmSystemSwitchingMode?)s.EmaUmschaltmodusCbNr))
            .ForMember(d => d.IntrusionAlarmSystemSwitchingTimeMilliseconds, o => o.MapFrom(s => s.EmaUmschaltzeitMs))
            .ForMember(d => d.IntrusionAlarmSystemPulseDurationMilliseconds, o => o.MapFrom(s => s.EmaPulslaengeMs))

            .ForMember(d => d.IntrusionAlarmSystemReadyToBeArmedLevel, o => o.MapFrom(s => (SignalLevel?)s.EmaPegelWennScharfschaltbereitCbNr))
            .ForMember(d => d.IntrusionAlarmSystemArmedLevel, o => o.MapFrom(s => (SignalLevel?)s.EmaPegelWennScharfgeschaltetCbNr))
            .ForMember(d => d.IntrusionAlarmSystemAlarmLevel, o => o.MapFrom(s => (SignalLevel?)s.EmaPegelBeiAlarmCbNr))
            .ForMember(d => d.IntrusionAlarmSystemPresenceTimeMilliseconds, o => o.MapFrom(s => s.EmaUmschaltungPraesenzzeitMs))
            .ForMember(d => d.EventsOff, o => o.MapFrom(s => s.EreignisseAus))
            .ForMember(d => d.IgnoreValidUntil, o => o.MapFrom(s => s.DisableGueltigBis))
            .ForMember(d => d.IgnoreValidUntilForPowerAdapter, o => o.MapFrom(s => s.DisableGueltigBisFuerPoweradapterschliessung))
            .ForMember(d => d.Defective, o => o.MapFrom(s => s.Defekt ?? false))
            .ForMember(d => d.WithFreeCabinetSelection, o => o.MapFrom(s => s.MitFreierSchrankwahl))
            .ForMember(d => d.FreeCabinetSelectionMode, o => o.MapFrom(s => (FreeCabinetSelectionMode?)s.FreieSchrankwahlModeCbNr))
            .ForMember(d => d.WithBatteryManagement, o => o.MapFrom(s => s.MitBatteriemanagement ?? false))
            .ForMember(d => d.TotalNumberOfClosures, o => o.MapFrom(s => s.Anzahlschliessungen))
            .ForMember(d => d.BatteryTypeId, o => o.MapFrom(s => s.BatterietypId))
            .ForMember(d => d.BatteryLastReplacement, o => o.MapFrom(s => s.BatterieLetzterWechsel))
            .ForMember(d => d.BatteryNumberOfClosures, o => o.MapFrom(s => s.Batterieanzahlschliessungen))
            .ForMember(d => d.BootloaderVersion, o => o.MapFrom(s => s.Bootloaderversion))
            .ForMember(d => d.HardwareVersion, o => o.MapFrom(s => s.Hardwareversion))
            .ForMember(d => d.FirmwareVersion, o => o.MapFrom(s => s.Firmwareversion))
            .ForMember(d => d.FirmwareUpdateAvailable, o => o.MapFrom(s => s.FirmwareupdateAvailable ?? false))
            .ForMember(d => d.WithControlUnit, o => o.MapFrom(s => s.MitAnbindungSteuereinheit ?? false));

        // These rules add control-unit versions, actuator counts, online and battery state, and
        // the product and component type. OnlineleserAusfuehrungCbNr and KomponentenTyp use the
        // same nullable-enum cast as above, so null stays null.
        var componentHardwareMap = componentSettingsMap
            .ForMember(d => d.LanbeNexControlUnit, o => o.MapFrom(s => s.LanbeNexSteuereinheit))
            .ForMember(d => d.HardwareVersionControlUnit, o => o.MapFrom(s => s.HardwareversionSteuereinheit))
            .ForMember(d => d.FirmwareVersionControlUnit, o => o.MapFrom(s => s.FirmwareversionSteuereinheit))
            .ForMember(d => d.BootloaderVersionControlUnit, o => o.MapFrom(s => s.BootloaderversionSteuereinheit))
            .ForMember(d => d.NumberOfActuators, o => o.MapFrom(s => s.AnzahlAktoren))
            .ForMember(d => d.NumberOfUsedActuators, o => o.MapFrom(s => s.AnzahlVerwendeteAktoren))
            .ForMember(d => d.UseIdentificationMediumReleaseTime, o => o.MapFrom(s => s.UseKeyUnlockTime))
            .ForMember(d => d.OnlineComponent, o => o.MapFrom(s => s.OnlineKomponente))
            .ForMember(d => d.MaxOfflineDays, o => o.MapFrom(s => s.MaxOfflineTage))
            .ForMember(d => d.AccessFunctionActive, o => o.MapFrom(s => s.ZutrittAktiv))
            .ForMember(d => d.ProductType, o => o.MapFrom(s => s.ProduktTyp))
            .ForMember(d => d.ComponentType, o => o.MapFrom(s => (DoorComponentType?)s.KomponentenTyp))
            .ForMember(d => d.BatteryExpiryTime, o => o.MapFrom(s => s.BatterieVerfallszeit))
            .ForMember(d => d.BatteryRemainingCapacity, o => o.MapFrom(s => s.BatterieRestkapazitaet))
            .ForMember(d => d.OnlineReaderDesign, o => o.MapFrom(s => (OnlineReaderDesign?)s.OnlineleserAusfuehrungCbNr));
        // The reverse call is placed after the last chained rule so that the reverse configuration
        // sees the complete component map, covering members from all three variables.
        componentHardwareMap.ReverseMapMiddlewareDto<Tuerkomponente, DoorComponentDto>();

        // DoorComponent is filled from the Tuerkomponente navigation. AutoMapper maps that nested
        // object with the Tuerkomponente-to-DoorComponentDto map defined above, including its
        // null-guarded door fields. KonfigurationCbNr becomes a nullable ActuatorConfiguration by
        // a plain numeric cast.
        var actuatorMap = CreateMap<Aktor, ActuatorDto>()
            .ForMember(d => d.Number, o => o.MapFrom(s => s.Aktornummer))
            .ForMember(d => d.Label, o => o.MapFrom(s => s.Bezeichnung))
            .ForMember(d => d.Configuration, o => o.MapFrom(s => (ActuatorConfiguration?)s.KonfigurationCbNr))
            .ForMember(d => d.DoorComponent, o => o.MapFrom(s => s.Tuerkomponente));
        // The reverse call is registered last so that ActuatorDto back to Aktor also covers the
        // nested DoorComponentDto, which the component map above already pairs in both directions.
        actuatorMap.ReverseMapMiddlewareDto<Aktor, ActuatorDto>();
    }
}

/*
 * Registers the AutoMapper maps between the persisted entities and their DTOs for the data
 * managers. Each CreateMap fixes one direction, from source to destination. ReverseMap adds the
 * opposite direction with the same member matching, so a pair declared without it can be mapped
 * only one way, and asking for the other way fails at run time for lack of a map. Custom rules
 * cover what matching by name cannot: hiding connection secrets on the way out and keeping them on
 * the way in, building version strings from numeric parts, and setting a fixed connection kind.
 */
using AutoMapper;
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Anlagenverwaltung.Datamodell.DTO;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Datamodell.Mappings
{
    public partial class MappingProfiles : Profile
    {
        /// <summary>
        /// Maps of the entities that the data managers and CRUD controllers read as DTOs and write
        /// back from DTOs.
        /// </summary>
        private void DataManagerEntities()
        {
            // Both directions. Members are matched by name on both sides, so a property renamed on
            // either side is left unmapped without an error unless the configuration is validated.
            CreateMap<Aktor, AktorDTO>().ReverseMap();
            // Entity to DTO only here, so an AnlageDTO cannot be mapped back into an Anlage
            // through this map.
            CreateMap<Anlage, AnlageDTO>();
            CreateMap<Anzeigeeinstellung, AnzeigeeinstellungDTO>().ReverseMap();
            CreateMap<AnzeigeFilter, AnzeigeFilterDTO>().ReverseMap();
            CreateMap<Aufbuchberechtigung, AufbuchberechtigungDTO>();
            CreateMap<AufbuchberechtigungOrt, AufbuchberechtigungOrtDTO>().ReverseMap();
            CreateMap<AufbuchberechtigungZeit, AufbuchberechtigungZeitDTO>().ReverseMap();
            CreateMap<AufbuchIntervall, AufbuchIntervallDTO>().ReverseMap();
            // BdeDatei and Gebaeude (further down) both map to and from WertemengeDTO. On the way
            // back, the destination type the caller asks for decides which entity is built.
            CreateMap<BdeDatei, WertemengeDTO>().ReverseMap();
            // Reading gives the short form and writing takes the full BenutzerDTO. No map from
            // Benutzer to BenutzerDTO is declared among these.
            CreateMap<Benutzer, BenutzerKurzDTO>();
            CreateMap<BenutzerDTO, Benutzer>();
            CreateMap<BenutzergruppeBerechtigung, BenutzergruppeBerechtigungDTO>().ReverseMap();
            CreateMap<Datensatzsperre, DatensatzsperreDTO>().ReverseMap();
            // The stored client secret and LDAP password are never sent out: an empty string means one
            // is set, null that none is stored. On the way in a null value keeps the stored one, any
            // other value replaces it.
            CreateMap<EntraIdVerbindung, EntraIdVerbindungDTO>()
                .ForMember(d => d.Typ, opt => opt.MapFrom(s => PersonenImportVerbindungDTO.VerbindungsTyp.EntraId))
                .ForMember(d => d.ClientSecret, opt => opt.MapFrom(s => string.IsNullOrEmpty(s.ClientSecret) ? null : ""));
            // Id is ignored so that mapping a DTO onto an entity that is already loaded keeps that
            // entity's key, whatever id the DTO carries. A newly created entity keeps the default
            // Id.
            CreateMap<EntraIdVerbindungDTO, EntraIdVerbindung>()
                .ForMember(d => d.ClientSecret, opt => opt.Condition(s => s.ClientSecret != null))
                .ForMember(d => d.Id, opt => opt.Ignore());
            // The basic DTO follows the same secret and key rules as the full DTO.
            CreateMap<EntraIdVerbindungBasicDTO, EntraIdVerbindung>()
                .ForMember(d => d.ClientSecret, opt => opt.Condition(s => s.ClientSecret != null))
                .ForMember(d => d.Id, opt => opt.Ignore());
            CreateMap<FeiertagAllgemeinDTO, FeiertagAllgemein>();
            CreateMap<FeldAenderungsprotokoll, FeldAenderungsprotokollDTO>().ReverseMap();
            CreateMap<Feldsteuerung, FeldsteuerungDTO>().ReverseMap();
            CreateMap<Firmwareupdate, FirmwareupdateDTO>();
            CreateMap<Firmwareupdate, FirmwareupdateKurzDTO>();
            CreateMap<FirmwareupdateKompatibilitaet, FirmwareupdateKompatibilitaetDTO>();
            CreateMap<FirmwareupdateTouchTerminalSetDTO, FirmwareupdateTouchTerminal>();
            CreateMap<FirmwareupdateTuerkomponente, FirmwareupdateTuerkomponenteDTO>();
            CreateMap<FirmwareupdateTuerkomponenteSetDTO, FirmwareupdateTuerkomponente>();
            CreateMap<FirmwareupdateZkz, FirmwareupdateZkzDTO>();
            CreateMap<FirmwareupdateZkzSetDTO, FirmwareupdateZkz>();
            CreateMap<Gebaeude, WertemengeDTO>().ReverseMap();
            CreateMap<HttpHeader, HttpHeaderDTO>();
            CreateMap<Kommunikationsgeraet, KommunikationsgeraetDTO>();
            CreateMap<Kommunikationsgruppe, KommunikationsgruppeDTO>().ReverseMap();
            CreateMap<Kryptokey, KryptokeyDTO>().ReverseMap();
            // Typ comes from the source entity type, not from a stored value, so every DTO mapped
            // from an LdapVerbindung says Ldap.
            CreateMap<LdapVerbindung, LdapVerbindungDTO>()
                .ForMember(d => d.Typ, opt => opt.MapFrom(s => PersonenImportVerbindungDTO.VerbindungsTyp.Ldap))
                .ForMember(d => d.Password, opt => opt.MapFrom(s => string.IsNullOrEmpty(s.Password) ? null : ""));
            // The Condition is checked against the source DTO, so a null Password leaves the
            // destination's Password as it was. Together with the ignored Id, this lets the DTO be
            // mapped onto an existing entity.
            CreateMap<LdapVerbindungDTO, LdapVerbindung>()
                .ForMember(d => d.Password, opt => opt.Condition(s => s.Password != null))
                .ForMember(d => d.Id, opt => opt.Ignore());
            CreateMap<LdapVerbindungBasicDTO, LdapVerbindung>()
                .ForMember(d => d.Password, opt => opt.Condition(s => s.Password != null))
                .ForMember(d => d.Id, opt => opt.Ignore());
            CreateMap<SchliessmediumwechselHistorie, SchliessmediumwechselHistorieDTO>();
            // Both connection kinds in one list (ExternalInterfaces), each marked with its kind.
            CreateMap<EntraIdVerbindung, PersonenImportVerbindungDTO>()
                .ForMember(d => d.Typ, opt => opt.MapFrom(s => PersonenImportVerbindungDTO.VerbindungsTyp.EntraId));
            CreateMap<LdapVerbindung, PersonenImportVerbindungDTO>()
                .ForMember(d => d.Typ, opt => opt.MapFrom(s => PersonenImportVerbindungDTO.VerbindungsTyp.Ldap));
            CreateMap<EntraIdGroupMapping, EntraIdGroupMappingDTO>().ReverseMap();
            CreateMap<EntraIdUserAttributeMapping, EntraIdUserAttributeMappingDTO>().ReverseMap();
            CreateMap<LdapGroupMapping, LdapGroupMappingDTO>().ReverseMap();
            CreateMap<LdapUserAttributeMapping, LdapUserAttributeMappingDTO>().ReverseMap();
            // One entity has three DTO shapes: general, Ethernet and Wi-Fi. When a DTO is mapped
            // onto an existing entity, any entity members that DTO lacks are left as they are.
            CreateMap<NetzwerkKonfiguration, NetzwerkKonfigurationDTO>().ReverseMap();
            CreateMap<NetzwerkKonfiguration, EthernetKonfigurationDTO>().ReverseMap();
            CreateMap<NetzwerkKonfiguration, WifiNetzwerkKonfigurationDTO>().ReverseMap();
            CreateMap<Notiz, NotizDTO>().ReverseMap();
            CreateMap<NotizBenutzer, NotizBenutzerDTO>().ReverseMap();
            CreateMap<OnlineTuerkomponenteAktorDTO, AktorDTO>();
            // Together with the map from SystemeinstellungenDTO to PasswortrichtlinienDTO further
            // down, this covers both directions between the two DTOs as two separate one-way maps.
            CreateMap<PasswortrichtlinienDTO, SystemeinstellungenDTO>();
            // The version strings are built from their parts, as for touch terminals and media.
            CreateMap<ProgrammierAdapter, ProgrammierAdapterDTO>()
                .ForMember(d => d.HwVersion, opt => opt.MapFrom(s => s.HwVersionSystemId + "." + s.HwVersionTypId + "." + s.HwVersionIteration))
                .ForMember(d => d.FwVersion, opt => opt.MapFrom(s => s.FwVersionMajor + "." + s.FwVersionMinor + "." + s.FwVersionPatch));
            // There are four strings, two for each part of the device (the Linux part and the
            // frontend part). Each joins its three numbers with dots; for example, system id 3,
            // type id 1 and iteration 2 give "3.1.2".
            CreateMap<Programmiergeraet, ProgrammiergeraetDTO>()
                .ForMember(d => d.LinuxHwVersion, opt => opt.MapFrom(s => s.LinuxHwVersionSystemId + "." + s.LinuxHwVersionTypId + "." + s.LinuxHwVersionIteration))
                .ForMember(d => d.LinuxFwVersion, opt => opt.MapFrom(s => s.LinuxFwVersionMajor + "." + s.LinuxFwVersionMinor + "." + s.LinuxFwVersionPatch))
                .ForMember(d => d.FrontendHwVersion, opt => opt.MapFrom(s => s.FrontendHwVersionSystemId + "." + s.FrontendHwVersionTypId + "." + s.FrontendHwVersionIteration))
                .ForMember(d => d.FrontendFwVersion, opt => opt.MapFrom(s => s.FrontendFwVersionMajor + "." + s.FrontendFwVersionMinor + "." + s.FrontendFwVersionPatch))
                .ReverseMap();
            CreateMap<Programmiergeraet, ProgrammiergeraetKurzDTO>();
            CreateMap<ProgrammierkartewechselHistorie, ProgrammierkartewechselHistorieDTO>();
            CreateMap<ProtokollArchiv, ProtokollArchivDTO>().ReverseMap();
            CreateMap<ProtokollVorlage, ProtokollVorlageDTO>().ReverseMap();
            CreateMap<SatzAenderungsprotokoll, SatzAenderungsprotokollDTO>().ReverseMap();
            // Unlike the adapter and device maps, this map builds a version only when all three
            // parts are set. If any part is missing, the result is an empty string. For example,
            // major 2, minor null, patch 0 gives "", while 2, 1, 0 gives "2.1.0".
            CreateMap<Schliessmedium, SchliessmediumDTO>()
                .ForMember(d => d.Firmwareversion, opt => opt.MapFrom(s => s.FirmwareversionMajor != null && s.FirmwareversionMinor != null && s.FirmwareversionPatch != null
                    ? s.FirmwareversionMajor + "." + s.FirmwareversionMinor + "." + s.FirmwareversionPatch : string.Empty))
                .ForMember(d => d.Hardwareversion, opt => opt.MapFrom(s => s.HardwareversionSystemId != null && s.HardwareversionTypId != null && s.HardwareversionIteration != null
                    ? s.HardwareversionSystemId + "." + s.HardwareversionTypId + "." + s.HardwareversionIteration : string.Empty));
            CreateMap<Schliessmedium, SchliessmediumKurzDTO>();
            CreateMap<SchliessmediumAkkuHistorie, SchliessmediumAkkuHistorieDTO>().ReverseMap();
            // Together with the next map, this takes SystemdatenDTO to the extended info in two
            // mapping steps. Each step copies only the members whose names match.
            CreateMap<SystemAnlagenInfoDTO, SystemExtendedAnlagenInfoDTO>();
            CreateMap<SystemdatenDTO, SystemAnlagenInfoDTO>();
            CreateMap<Systemeinstellungen, SystemeinstellungenDTO>();
            // ServiceExportMetadataDTO has its own nested SystemeinstellungenDTO, which is a
            // different type from the one on the line above, so both maps are needed.
            CreateMap<Systemeinstellungen, ServiceExportMetadataDTO.SystemeinstellungenDTO>();
            CreateMap<SystemeinstellungenDTO, PasswortrichtlinienDTO>();
            CreateMap<SysteminfoAnsprechpartner, SysteminfoAnsprechpartnerDTO>().ReverseMap();
            CreateMap<SysteminfoHistorie, SysteminfoHistorieDTO>().ReverseMap();
            CreateMap<Systemprotokoll, SystemprotokollDTO>().ReverseMap();
            CreateMap<TokenBlacklist, TokenBlackListDTO>().ReverseMap();
            CreateMap<TuerkomponentenSchliessungenHistorie, TuerkomponentenSchliessungenHistorieDTO>().ReverseMap();
            CreateMap<Webhook, WebhookDTO>().ReverseMap();
            // A nested type is mapped only when a map for it exists. This map serves members of
            // that type inside the webhook maps.
            CreateMap<Webhook.EventQueryParameters, WebhookDTO.EventQueryParametersDTO>();
            CreateMap<WifiNetzwerkKonfigurationDTO, ProgrammiergeraetConnectionDTO>();
            CreateMap<ZeitprofilTagesliste, ZeitprofilTageslisteDTO>().ReverseMap();
            // From here on, the maps go from DTO to entity only, for writing. SchliessmediumDTO is
            // also the target of the read map further up; here it is the source.
            CreateMap<ProgrammierkarteDTO, Programmierkarte>();
            CreateMap<SchliessmediumDTO, Schliessmedium>();
            CreateMap<SondertagDTO, Sondertag>();
            CreateMap<SysteminfoHeaderDTO, SysteminfoHeader>();
            CreateMap<ZeitprofilHeaderDTO, ZeitprofilHeader>();

            // One pair per event kind, in both directions, with members matched by name.
            CreateMap<EventOnlineComponentAccessAuthorized, EventOnlineComponentAccessAuthorizedDTO>().ReverseMap();
            CreateMap<EventOnlineComponentAccessBlocked, EventOnlineComponentAccessBlockedDTO>().ReverseMap();
            CreateMap<EventOnlineComponentFirmwareupdate, EventOnlineComponentFirmwareupdateDTO>().ReverseMap();
            CreateMap<EventOnlineComponentMonitoring, EventOnlineComponentMonitoringDTO>().ReverseMap();
            CreateMap<EventOnlineComponentSystem, EventOnlineComponentSystemDTO>().ReverseMap();
            CreateMap<EventOnlineComponentTime, EventOnlineComponentTimeDTO>().ReverseMap();
            CreateMap<EventTapBookUpError, EventTapBookUpErrorDTO>().ReverseMap();
            CreateMap<EventTkAccessFreeChoiceOfLocker, EventTkAccessFreeChoiceOfLockerDTO>().ReverseMap();
            CreateMap<EventTkAccessStandard, EventTkAccessStandardDTO>().ReverseMap();
            CreateMap<EventTkEventListLevelReached, EventTkEventListLevelReachedDTO>().ReverseMap();
            CreateMap<EventUnknownComponent, EventUnknownComponentDTO>().ReverseMap();
        }
    }
}

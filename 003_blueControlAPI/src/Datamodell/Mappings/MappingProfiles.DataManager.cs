using AutoMapper;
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
            CreateMap<Aktor, AktorDTO>().ReverseMap();
            CreateMap<Anzeigeeinstellung, AnzeigeeinstellungDTO>().ReverseMap();
            CreateMap<AnzeigeFilter, AnzeigeFilterDTO>().ReverseMap();
            CreateMap<AufbuchberechtigungOrt, AufbuchberechtigungOrtDTO>().ReverseMap();
            CreateMap<AufbuchberechtigungZeit, AufbuchberechtigungZeitDTO>().ReverseMap();
            CreateMap<AufbuchIntervall, AufbuchIntervallDTO>().ReverseMap();
            CreateMap<BdeDatei, WertemengeDTO>().ReverseMap();
            CreateMap<BenutzerDTO, Benutzer>();
            CreateMap<BenutzergruppeBerechtigung, BenutzergruppeBerechtigungDTO>().ReverseMap();
            CreateMap<Datensatzsperre, DatensatzsperreDTO>().ReverseMap();
            CreateMap<EntraIdVerbindung, EntraIdVerbindungDTO>().ReverseMap();
            CreateMap<FeiertagAllgemeinDTO, FeiertagAllgemein>();
            CreateMap<FeldAenderungsprotokoll, FeldAenderungsprotokollDTO>().ReverseMap();
            CreateMap<Feldsteuerung, FeldsteuerungDTO>().ReverseMap();
            CreateMap<Gebaeude, WertemengeDTO>().ReverseMap();
            CreateMap<Kommunikationsgruppe, KommunikationsgruppeDTO>().ReverseMap();
            CreateMap<Kryptokey, KryptokeyDTO>().ReverseMap();
            CreateMap<LdapVerbindung, LdapVerbindungDTO>().ReverseMap();
            CreateMap<NetzwerkKonfiguration, NetzwerkKonfigurationDTO>().ReverseMap();
            CreateMap<Notiz, NotizDTO>().ReverseMap();
            CreateMap<NotizBenutzer, NotizBenutzerDTO>().ReverseMap();
            CreateMap<ProtokollArchiv, ProtokollArchivDTO>().ReverseMap();
            CreateMap<ProtokollVorlage, ProtokollVorlageDTO>().ReverseMap();
            CreateMap<SatzAenderungsprotokoll, SatzAenderungsprotokollDTO>().ReverseMap();
            CreateMap<SchliessmediumAkkuHistorie, SchliessmediumAkkuHistorieDTO>().ReverseMap();
            CreateMap<SysteminfoAnsprechpartner, SysteminfoAnsprechpartnerDTO>().ReverseMap();
            CreateMap<SysteminfoHistorie, SysteminfoHistorieDTO>().ReverseMap();
            CreateMap<Systemprotokoll, SystemprotokollDTO>().ReverseMap();
            CreateMap<TokenBlacklist, TokenBlackListDTO>().ReverseMap();
            CreateMap<TuerkomponentenSchliessungenHistorie, TuerkomponentenSchliessungenHistorieDTO>().ReverseMap();
            CreateMap<Webhook, WebhookDTO>().ReverseMap();
            CreateMap<ZeitprofilTagesliste, ZeitprofilTageslisteDTO>().ReverseMap();
            CreateMap<ProgrammierkarteDTO, Programmierkarte>();
            CreateMap<SondertagDTO, Sondertag>();
            CreateMap<SysteminfoHeaderDTO, SysteminfoHeader>();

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

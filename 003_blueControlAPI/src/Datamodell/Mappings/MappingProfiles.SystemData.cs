/*
 * Registers the AutoMapper maps between database entities and DTOs for system data, system info
 * headers, locking-medium actions, transactions, time profiles, special days, access control units
 * and permanent-release calendars. All of them are created inside SystemData, so they exist only
 * if that method runs while the profile is being configured. Maps without ForMember calls rely on
 * AutoMapper matching members by name. Reverse maps ignore members that are derived or protected,
 * so mapping a DTO back onto an entity leaves those values as they were.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Datamodell.Mappings;

public partial class MappingProfiles : Profile
{
    private void SystemData()
    {
        #region Systemdaten

       // InstallationTime is filled from InstallationTimeProtected.
       CreateMap<Systemdaten, SystemdatenDTO>()
            .ForMember(dest => dest.InstallationTime,
                otp => otp.MapFrom(s => s.InstallationTimeProtected))
            ;

        // Reverse map: the protected installation time is ignored, so mapping a DTO back never
        // writes it.
        CreateMap<SystemdatenDTO, Systemdaten>()
            .ForMember(x => x.InstallationTimeProtected, otp => otp.Ignore())
            ;

        // Only plant info is copied.
        CreateMap<SystemAnlagenInfoDTO, SystemdatenDTO>()
            ;

        #endregion

        #region SysteminfoHeader

        // Convention-only map: members are copied where source and target names match.
        CreateMap<SysteminfoHeader, SysteminfoHeaderDTO>()
            ;

        #endregion

        #region SchliessmediumAktion

        CreateMap<SchliessmediumAktion, SchliessmediumAktionDTO>()
            ;


        #endregion

        // Flattens the door context of a transaction through Aktor, its Tuerkomponente and that
        // component's Tuer. With no Aktor, every door field is null. Tuername and StandortId also
        // need a Tuer, and the location and door group names each need their own navigation. For
        // example, an Aktor whose door has no Standort yields a StandortId but a null Standort.
        // The (long?) and (int?) casts give each conditional a nullable result type.
        CreateMap<Transaktion, TransaktionDTO>()
            .ForMember(dest => dest.TuerkomponenteId, otp => otp.MapFrom(s => s.Aktor != null ? s.Aktor.TuerkomponenteId : (long?)null))
            .ForMember(dest => dest.Bauform, otp => otp.MapFrom(s => s.Aktor != null ? s.Aktor.Tuerkomponente.Bauform : null))
            .ForMember(dest => dest.Zusatzkennung, otp => otp.MapFrom(s => s.Aktor != null ? s.Aktor.Tuerkomponente.Zusatzkennung : null))
            .ForMember(dest => dest.TuerkomponentenId, otp => otp.MapFrom(s => s.Aktor != null ? s.Aktor.Tuerkomponente.KomponentenId : (int?)null))
            .ForMember(dest => dest.TuerId, otp => otp.MapFrom(s => s.Aktor != null ? s.Aktor.Tuerkomponente.TuerId : null))
            .ForMember(dest => dest.Tuername, otp => otp.MapFrom(s => s.Aktor != null && s.Aktor.Tuerkomponente.Tuer != null ? s.Aktor.Tuerkomponente.Tuer.Tuername : null))
            .ForMember(dest => dest.StandortId, otp => otp.MapFrom(s => s.Aktor != null && s.Aktor.Tuerkomponente.Tuer != null ? s.Aktor.Tuerkomponente.Tuer.StandortId : (long?)null))
            .ForMember(dest => dest.Standort, otp => otp.MapFrom(s => s.Aktor != null && s.Aktor.Tuerkomponente.Tuer != null && s.Aktor.Tuerkomponente.Tuer.Standort != null ? s.Aktor.Tuerkomponente.Tuer.Standort.Bezeichnung : null))
            .ForMember(dest => dest.Tuergruppe, otp => otp.MapFrom(s => s.Aktor != null && s.Aktor.Tuerkomponente.Tuer != null && s.Aktor.Tuerkomponente.Tuer.Tuergruppe != null ? s.Aktor.Tuerkomponente.Tuer.Tuergruppe.Bezeichnung : null))

            .ForMember(dest => dest.LanbeNex, otp => otp.MapFrom(s => s.Aktor != null ? s.Aktor.Tuerkomponente.LanbeNex : (long?)null))
            ;

        // Every flattened door field is ignored with ForPath because its target lies in the nested
        // Aktor graph, so a DTO mapped back does not write those display values into Aktor,
        // Tuerkomponente, Tuer, Standort or Tuergruppe.
        CreateMap<TransaktionDTO, Transaktion>()
            .ForPath(dest => dest.Aktor.TuerkomponenteId, otp => otp.Ignore())
            .ForPath(dest => dest.Aktor.Tuerkomponente.LanbeNex, otp => otp.Ignore())
            .ForPath(dest => dest.Aktor.Tuerkomponente.Bauform, otp => otp.Ignore())
            .ForPath(dest => dest.Aktor.Tuerkomponente.Zusatzkennung, otp => otp.Ignore())
            .ForPath(dest => dest.Aktor.Tuerkomponente.KomponentenId, otp => otp.Ignore())
            .ForPath(dest => dest.Aktor.Tuerkomponente.TuerId, otp => otp.Ignore())
            .ForPath(dest => dest.Aktor.Tuerkomponente.Tuer.Tuername, otp => otp.Ignore())
            .ForPath(dest => dest.Aktor.Tuerkomponente.Tuer.Tuergruppe.Bezeichnung, otp => otp.Ignore())
            .ForPath(dest => dest.Aktor.Tuerkomponente.Tuer.StandortId, otp => otp.Ignore())
            .ForPath(dest => dest.Aktor.Tuerkomponente.Tuer.Standort.Bezeichnung, otp => otp.Ignore())
            ;

        // Only the command status data is taken over from the DTO. LanbeNex is left untouched on
        // the target medium.
        CreateMap<IdentmediumMitVnBefehlsStatusDTO, Schliessmedium>()
            .ForMember(dest => dest.LanbeNex, otp => otp.Ignore())
            ;

        // ZPTageslisten is not mapped, so the DTO's day lists stay at their default.
        CreateMap<ZeitprofilHeader, ZeitprofilHeaderDTO>()
            .ForMember(dest => dest.ZPTageslisten, otp => otp.Ignore())
            ;

        CreateMap<Sondertag, SondertagDTO>()
            ;

        // TuerId and TuerkomponentenIds are not mapped, so they keep the DTO's default values
        // after this mapping.
        CreateMap<Zkz, ZkzDTO>()
            .ForMember(dest => dest.TuerId, otp => otp.Ignore())
            .ForMember(dest => dest.TuerkomponentenIds, otp => otp.Ignore())
            ;

        // The short form a door component (TuerkomponenteDTO.Zkz) carries of its access control unit.
        CreateMap<Zkz, ZkzKurzDTO>();

        // The permanent-release calendar of a door component (TuerkomponenteDTO.DfgKalender); the
        // reverse map is the one DfgKalenderManager.CopyFromDTO applies.
        CreateMap<DfgKalender.DfgKalenderEintrag, DfgKalenderDTO.SperrZeitraumDTO>().ReverseMap();
        // The reverse direction is configured through ReverseMapDTO rather than AutoMapper's
        // ReverseMap.
        CreateMap<DfgKalender, DfgKalenderDTO>().ReverseMapDTO();
    }


}

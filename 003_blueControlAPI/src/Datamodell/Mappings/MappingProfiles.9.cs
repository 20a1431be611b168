using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Datamodell.Mappings;

public partial class MappingProfiles : Profile
{
    private void SystemData()
    {
        #region Systemdaten

       // InstallationTime is filled from InstallationTimeProtected, and the DTO's own protected
       // field and the service version fields stay unset by this map.
       CreateMap<Systemdaten, SystemdatenDTO>()
            .ForMember(dest => dest.InstallationTime,
                otp => otp.MapFrom(s => s.InstallationTimeProtected))
            .ForMember(dest => dest.InstallationTimeProtected,
                otp => otp.Ignore())
            .ForMember(dest => dest.ServiceVersion, otp => otp.Ignore())
            .ForMember(dest => dest.ServiceVersionTimestamp, otp => otp.Ignore())
            ;

        // InstallationTime is ignored, so a DTO coming in can never overwrite the stored
        // installation time.
        CreateMap<SystemdatenDTO, Systemdaten>()
            .ForMember(x => x.InstallationTime, otp => otp.Ignore())
            ;

        // Only plant info is copied. Operation mode, plant number and the daylight-saving fields
        // keep whatever the target DTO already holds.
        CreateMap<SystemAnlagenInfoDTO, SystemdatenDTO>()
            .ForMember(dest => dest.AnlagenOperationMode, otp => otp.Ignore())
            .ForMember(dest => dest.AnlagennummerWHU, otp => otp.Ignore())
            .ForMember(dest => dest.AnlagenOperationModeTimestamp, otp => otp.Ignore())
            .ForMember(dest => dest.DstGueltigVon, otp => otp.Ignore())
            .ForMember(dest => dest.DstWinterzeit, otp => otp.Ignore())
            .ForMember(dest => dest.DstWirksam, otp => otp.Ignore())
            .ForMember(dest => dest.DstGueltigBis, otp => otp.Ignore())
            ;

        #endregion

        #region SysteminfoHeader

        // Update status, contact person and partition lock flag are not filled by this map.
        CreateMap<SysteminfoHeader, SysteminfoHeaderDTO>()
            .ForMember(x => x.Updatestatus, otp => otp.Ignore())
            .ForMember(x => x.Ansprechpartner, otp => otp.Ignore())
            .ForMember(x => x.SystemPartitionsGesperrt, otp => otp.Ignore())
            ;

        #endregion

        #region SchliessmediumAktion

        // AktionszeitpunktUtc is not filled by this map.
        CreateMap<SchliessmediumAktion, SchliessmediumAktionDTO>()
            .ForMember(dest => dest.AktionszeitpunktUtc, otp => otp.Ignore())
            ;


        #endregion

        // The door fields are flattened from Aktor. Every path checks Aktor for null, but only
        // Tuer, Standort and Tuergruppe get their own null checks; Tuerkomponente is used as soon
        // as Aktor is set.
        CreateMap<Transaktion, TransaktionDTO>()
            .ForMember(dest => dest.TuerkomponenteId, otp => otp.MapFrom(s => s.Aktor != null ? s.Aktor.TuerkomponenteId : (long?)null))
            .ForMember(dest => dest.Bauform, otp => otp.MapFrom(s => s.Aktor != null ? s.Aktor.Tuerkomponente.Bauform : null))
            .ForMember(dest => dest.Zusatzkennung, otp => otp.MapFrom(s => s.Aktor != null ? s.Aktor.Tuerkomponente.Zusatzkennung : null))
            .ForMember(dest => dest.KomponentenId, otp => otp.MapFrom(s => s.Aktor != null ? (int?)s.Aktor.Tuerkomponente.KomponentenId : (int?)null))
            .ForMember(dest => dest.TuerId, otp => otp.MapFrom(s => s.Aktor != null ? s.Aktor.Tuerkomponente.TuerId : (long?)null))
            .ForMember(dest => dest.Tuername, otp => otp.MapFrom(s => s.Aktor != null && s.Aktor.Tuerkomponente.Tuer != null ? s.Aktor.Tuerkomponente.Tuer.Tuername : null))
            .ForMember(dest => dest.TuergruppenId, otp => otp.MapFrom(s => s.Aktor != null && s.Aktor.Tuerkomponente.Tuer != null ? (long?)s.Aktor.Tuerkomponente.Tuer.StandortId : (long?)null))
            .ForMember(dest => dest.Standort, otp => otp.MapFrom(s => s.Aktor != null && s.Aktor.Tuerkomponente.Tuer != null && s.Aktor.Tuerkomponente.Tuer.Standort != null ? s.Aktor.Tuerkomponente.Tuer.Standort.Bezeichnung : null))
            .ForMember(dest => dest.Tuergruppe, otp => otp.MapFrom(s => s.Aktor != null && s.Aktor.Tuerkomponente.Tuer != null && s.Aktor.Tuerkomponente.Tuer.Tuergruppe != null ? s.Aktor.Tuerkomponente.Tuer.Tuergruppe.Bezeichnung : null))

            .ForMember(dest => dest.WHUTuerkomponenteId, otp => otp.MapFrom(s => s.Aktor != null ? s.Aktor.Tuerkomponente.LanbeNex : (long?)null))
            ;

        // Reverse map: the nested Aktor, Tuerkomponente, Tuer, Standort and Tuergruppe paths are
        // ignored, so the flattened door fields in a TransaktionDTO are never written back into
        // those objects.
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

        // Only the command status data is taken over from the DTO. Transponder IDs, strings and
        // counters, LanbeNex, permissions and time profile are left untouched on the target medium.
        CreateMap<IdentmediumMitVnBefehlsStatusDTO, Schliessmedium>()
            .ForMember(dest => dest.Namenszusatz, otp => otp.Ignore())
            .ForMember(dest => dest.Berechtigungen, otp => otp.Ignore())
            .ForMember(dest => dest.Zeitprofil, otp => otp.Ignore())
            .ForMember(dest => dest.TransponderId1, otp => otp.Ignore())
            .ForMember(dest => dest.LanbeNex, otp => otp.Ignore())
            .ForMember(dest => dest.TransponderId2, otp => otp.Ignore())
            .ForMember(dest => dest.TransponderId3, otp => otp.Ignore())
            .ForMember(dest => dest.TransponderId4, otp => otp.Ignore())
            .ForMember(dest => dest.Transponderstring1, otp => otp.Ignore())
            .ForMember(dest => dest.Transponderstring2, otp => otp.Ignore())
            .ForMember(dest => dest.Transponderstring3, otp => otp.Ignore())
            .ForMember(dest => dest.Transponderstring4, otp => otp.Ignore())
            .ForMember(dest => dest.Transponderzaehler1, otp => otp.Ignore())
            .ForMember(dest => dest.Transponderzaehler2, otp => otp.Ignore())
            .ForMember(dest => dest.Transponderzaehler3, otp => otp.Ignore())
            .ForMember(dest => dest.Transponderzaehler4, otp => otp.Ignore())
            ;

        // Tageslisten is not mapped, so the DTO's day lists stay at their default.
        CreateMap<ZeitprofilHeader, ZeitprofilHeaderDTO>()
            .ForMember(dest => dest.Tageslisten, otp => otp.Ignore())
            ;

        // Datum is not mapped from the entity.
        CreateMap<Sondertag, SondertagDTO>()
            .ForMember(dest => dest.Datum, otp => otp.Ignore())
            ;

        // HatTuerkomponenten stays null when the collection is null, so "not loaded" can be told
        // apart from "no components" (false).
        CreateMap<Tuer, TuerDTO>()
            .ForMember(dest => dest.HatTuerkomponenten, otp => otp.MapFrom(s => s.Tuerkomponenten == null ? (bool?)null : s.Tuerkomponenten.Count > 0))
            .ForMember(dest => dest.AlleKomponentenIds, otp => otp.MapFrom(s => s.Tuerkomponenten == null ? null : string.Join(',', s.Tuerkomponenten.Select(tk => (int)(tk.Bauform ?? TuerkomponenteDTO.Bauformen.Undefiniert)).OrderBy(b => b))))
            ;

        // TuerId and TuerkomponentenIds are not taken from Zkz.
        CreateMap<Zkz, ZkzDTO>()
            .ForMember(dest => dest.TuerId, otp => otp.Ignore())
            .ForMember(dest => dest.TuerkomponentenIds, otp => otp.Ignore())
            ;
    }


}

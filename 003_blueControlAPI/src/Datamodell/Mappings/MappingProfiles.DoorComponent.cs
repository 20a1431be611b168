/*
 * Registers AutoMapper maps between the door component entity Tuerkomponente, its history, action,
 * battery and time profile entities, and their many DTO shapes, most of them two-way through
 * ReverseMap. The DoorComponent method only adds type pairs to the shared MappingProfiles profile
 * and is used for its side effect on that profile. Door-related values are reached through the
 * component's Tuer navigation, with null guards or reusable member options, and reverse maps
 * ignore those paths.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.TuerDTO;
using static blueControlAPI.Datamodell.DTO.TuerkomponenteDTO;

namespace blueControlAPI.Datamodell.Mappings
{
    public partial class MappingProfiles : Profile
    {
		/// <summary>
		/// Members that are not configured here are matched by name. A new destination property
		/// with no source counterpart therefore needs an Ignore or MapFrom here, or AutoMapper
		/// configuration validation reports it as unmapped.
		/// </summary>
		private void DoorComponent()
		{
			// A null Bauform is sent out as Bauformen.Undefiniert. The reverse map copies the DTO
			// value straight back, so an entity that started with null comes back holding
			// Undefiniert rather than null.
			CreateMap<Tuerkomponente, CommTuerkomponenteDTO>()
				.ForMember(d => d.Bauform, o => o.MapFrom(s => s.Bauform ?? Bauformen.Undefiniert))
				.ForMember(d => d.MitAnbindungPINTerminal, o => o.Ignore())
				.ForMember(d => d.Anlagennummer, o => o.Ignore())
				.ForMember(d => d.Servicekomponente, MapCommIstServiceTuerkomponente)
				.ReverseMap()
				.ForMember(d => d.Bauform, o => o.MapFrom(s => s.Bauform))
				;

			// These default preset DTOs map to and from TuerkomponenteDTO purely by matching
			// property names, with no member rules.
			CreateMap<TuerkomponenteDTO, DefaultTapOnlineTuerkomponenteDTO>().ReverseMap();
			CreateMap<TuerkomponenteDTO, DefaultOnlineleserTuerkomponenteDTO>().ReverseMap();
			CreateMap<TuerkomponenteDTO, DefaultOnlineleserMitDisplayTuerkomponenteDto>().ReverseMap();
			CreateMap<TuerkomponenteDTO, DefaultOnlineleserMitPinTerminalTuerkomponenteDto>().ReverseMap();
			CreateMap<TuerkomponenteDTO, DefaultOnlineleserMitTouchTerminalTuerkomponenteDto>().ReverseMap();
			CreateMap<TuerkomponenteDTO, DefaultRelaisboxOnlineTuerkomponenteDTO>().ReverseMap();
			CreateMap<TuerkomponenteDTO, DefaultOnlineTuerkomponenteDTO>().ReverseMap();

			// Tuername becomes null when the component has no Tuer, so a component without a door
			// maps without a null reference. The four ForPath ignores on the reverse side stop
			// AutoMapper from unflattening Tuernummer, Tuername, TuergruppeId and StandortId into
			// Tuer.*. That unflattening would create or overwrite the related door.
			CreateMap<Tuerkomponente, TuerkomponenteDTO>()
				.ForMember(tk => tk.Tuernummer, MapTuernummer)
				.ForMember(tk => tk.Tuername, opt => opt.MapFrom(tk => tk.Tuer != null ? tk.Tuer.Tuername : null))
				.ForMember(tk => tk.TuergruppeId, MapTuergruppeId)
				.ForMember(tk => tk.StandortId, MapStandortId)
				.ForMember(d => d.BatterieLetztesEreignis, o => o.Ignore())
				.ForMember(d => d.BatterieInnenwiderstandKritisch, o => o.Ignore())
				.ForMember(d => d.BatterieLebensdauerUeberschritten, o => o.Ignore())
				.ForMember(d => d.BatterieKapazitaetVerbraucht, o => o.Ignore())
				.ForMember(d => d.MitAnbindungTouchTerminal, opt => opt.Ignore())
				.ForMember(d => d.MitPinFunktion, opt => opt.Ignore())
				.ForMember(d => d.Servicekomponente, MapIstServiceTuerkomponente)
				.ReverseMap()
				.ForPath(tk => tk.Tuer.Tuernummer, o => o.Ignore())
				.ForPath(tk => tk.Tuer.Tuername, o => o.Ignore())
				.ForPath(tk => tk.Tuer.TuergruppeId, o => o.Ignore())
				.ForPath(tk => tk.Tuer.StandortId, o => o.Ignore())
				;

			// This map is one-way, with no ReverseMap, so matrix DTOs cannot be mapped back to
			// entities.
			CreateMap<Tuerkomponente, TuerkomponenteMatrixDTO>()
				.ForMember(tk => tk.Tuernummer, MapMatrixTuernummer)
				.ForMember(tk => tk.Tuername, opt => opt.MapFrom(tk => tk.Tuer != null ? tk.Tuer.Tuername : null))
				.ForMember(tk => tk.TuergruppeId, MapMatrixTuergruppeId)
				.ForMember(tk => tk.StandortId, MapMatrixStandortId)
				.ForMember(d => d.BatterieInnenwiderstandKritisch, o => o.Ignore())
				.ForMember(d => d.BatterieLebensdauerUeberschritten, o => o.Ignore())
				.ForMember(d => d.BatterieKapazitaetVerbraucht, o => o.Ignore())
				;

			CreateMap<Tuerkomponente, TuerkomponenteKurzDTO>()
				.ReverseMap();
			CreateMap<Tuerkomponente, TuerTuerkomponenteKurzDTO>()
				.ReverseMap();

			CreateMap<Tuerkomponente, DefaultTapOnlineTuerkomponenteDTO>().ReverseMap();
			CreateMap<Tuerkomponente, DefaultOnlineleserTuerkomponenteDTO>().ReverseMap();
			CreateMap<Tuerkomponente, DefaultOnlineleserMitDisplayTuerkomponenteDto>().ReverseMap();
			CreateMap<Tuerkomponente, DefaultOnlineleserMitPinTerminalTuerkomponenteDto>().ReverseMap();
			CreateMap<Tuerkomponente, DefaultOnlineleserMitTouchTerminalTuerkomponenteDto>().ReverseMap();
			CreateMap<Tuerkomponente, DefaultRelaisboxOnlineTuerkomponenteDTO>().ReverseMap();
			CreateMap<Tuerkomponente, DefaultOnlineTuerkomponenteDTO>().ReverseMap();

			// MitRelaisboxen, MitAnbindungPINTerminal and Anlagennummer keep their default values
			// when mapping into the Comm DTO.
			CreateMap<TuerkomponenteDTO, CommTuerkomponenteDTO>()
				.ForMember(d => d.MitRelaisboxen, o => o.Ignore())
				.ForMember(d => d.MitAnbindungPINTerminal, o => o.Ignore())
				.ForMember(d => d.Anlagennummer, o => o.Ignore())
				.ReverseMap()
				;
			CreateMap<TuerkomponenteDTO, TuerkomponenteKurzDTO>()
				.ReverseMap();
			CreateMap<TuerkomponenteDTO, TuerTuerkomponenteKurzDTO>()
				.ReverseMap();

			// The two DisableGueltigBis flags are ignored and keep their default values after this
			// map.
			CreateMap<TuerkomponenteKurzDTO, TuerTuerkomponenteKurzDTO>()
				.ForMember(d => d.DisableGueltigBis, o => o.Ignore())
				.ForMember(d => d.DisableGueltigBisFuerPoweradapterschliessung, o => o.Ignore())
				.ReverseMap()
				;

			// The history DTO's Tuername is not filled by this map.
			CreateMap<TuerkomponentewechselHistorie, TuerkomponentewechselHistorieDTO>()
				.ForMember(d => d.Tuername, o => o.Ignore())
				.ReverseMap();

			// DisplayValue is ignored, so it keeps its default value after mapping.
			CreateMap<TuerkomponentenAktion, TuerkomponentenAktionDTO>()
				.ForMember(d => d.DisplayValue, o => o.Ignore())
				.ReverseMap()
				;
			CreateMap<TuerkomponentenBatterieHistorie, TuerkomponentenBatterieHistorieDTO>()
				.ReverseMap()
				;

			CreateMap<TuerkomponentenZeitprofil, TuerkomponentenZeitprofilDTO>()
				.ReverseMap()
				;

			// TouchTerminal fields are flattened in via IncludeMembers; Id and LanbeNex are mapped
			// explicitly so a component without a terminal yields 0 instead of failing, and the
			// version strings are built from their parts (null when a part is missing).
			CreateMap<Tuerkomponente, TouchTerminalKurzDTO>()
				.IncludeMembers(s => s.TouchTerminal)
				.ForMember(d => d.Tuerkomponente, opt => opt.MapFrom(tk => tk))
				.ForMember(d => d.Id, opt => opt.MapFrom(tk => tk.TouchTerminal != null ? tk.TouchTerminal.Id : 0L))
				.ForMember(d => d.LanbeNex, opt => opt.MapFrom(tk => tk.TouchTerminal != null ? tk.TouchTerminal.LanbeNex : 0u))
				.ForMember(d => d.Hardwareversion, MapHardwareversion)
				.ForMember(dto => dto.Firmwareversion, MapFirmwareversion)
				;

			// A null MitBatteriemanagement becomes false. Each Steuereinheit version string is
			// normalised so that "" and null both arrive as null: for example, "" maps to null and
			// "1.2" stays "1.2". The reverse map applies none of these rules and copies the values
			// back unchanged.
			CreateMap<Tuerkomponente, ServiceTuerkomponenteOriginal>()
				.ForMember(d => d.MitBatteriemanagement, o => o.MapFrom(tk => tk.MitBatteriemanagement ?? false))
				.ForMember(d => d.BootloaderversionSteuereinheit, o => o.MapFrom(tk => string.IsNullOrEmpty(tk.BootloaderversionSteuereinheit) ? null : tk.BootloaderversionSteuereinheit))
				.ForMember(d => d.HardwareversionSteuereinheit, o => o.MapFrom(tk => string.IsNullOrEmpty(tk.HardwareversionSteuereinheit) ? null : tk.HardwareversionSteuereinheit))
				.ForMember(d => d.FirmwareversionSteuereinheit, o => o.MapFrom(tk => string.IsNullOrEmpty(tk.FirmwareversionSteuereinheit) ? null : tk.FirmwareversionSteuereinheit))
				.ReverseMap();
		}
	}
}

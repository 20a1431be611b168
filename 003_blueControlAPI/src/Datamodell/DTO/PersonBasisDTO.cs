/*
 * Holds a person's basic identity fields with optional Abteilung, Firma, Region, Standort and
 * Verwaltungsstelle ids. It also carries the linked Standort, Abteilung and Region objects and
 * records the Datenquelle of both creation and last change.
 */
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DTO;

public class PersonBasisDTO : BaseDataFieldsDTO
{
    public string? Personalnummer { get; set; }
    public string? Anrede { get; set; }
    public string? Vorname { get; set; }
    public string? Nachname { get; set; }
    public long? AbteilungId { get; set; }
    public long? FirmaId { get; set; }
    public long? RegionId { get; set; }
    public long? StandortId { get; set; }
    public long? VerwaltungsstelleId { get; set; }

    public StandortDTO Standort { get; set; }
    public WertemengeDTO Abteilung { get; set; }
    public RegionDTO Region { get; set; }
    public GlobalEnums.Datenquelle ErstelltDatenquelle { get; set; }
    public GlobalEnums.Datenquelle GeaendertDatenquelle { get; set; }
}

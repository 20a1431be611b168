/*
 * Archived Ausgabe and Rueckgabe protocol record for one person and one Schliessmedium, optionally
 * tied to a company. Each side carries its own date, user id, user summary and document bytes.
 */
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DTO;

public class ProtokollArchivDTO : BaseDataFieldsDTO
{
    public ProtokollArt Art { get; set; }

    /// <summary>
    /// FirmaId is nullable while PersonId and SchliessmediumId are not; the related objects Firma,
    /// Person and Schliessmedium are nullable independently of their ids.
    /// </summary>
    public long? FirmaId { get; set; }

    public FirmaDTO? Firma { get; set; }

    public Sprache Sprache { get; set; }

    public long PersonId { get; set; }

    public PersonBasisDTO? Person { get; set; }

    public long SchliessmediumId { get; set; }

    public SchliessmediumKurzDTO? Schliessmedium { get; set; }

    /// <summary>
    /// Every field on the Ausgabe side and the Rueckgabe side is nullable, so a record can hold
    /// just one side.
    /// </summary>
    public DateTime? AusgabeProtokollDatum { get; set; }

    public long? AusgabeProtokollBenutzerId { get; set; }

    public BenutzerKurzDTO? AusgabeProtokollBenutzer { get; set; }

    public byte[]? AusgabeProtokollDokument { get; set; }

    public DateTime? RueckgabeProtokollDatum { get; set; }

    public long? RueckgabeProtokollBenutzerId { get; set; }

    public BenutzerKurzDTO? RueckgabeProtokollBenutzer { get; set; }

    public byte[]? RueckgabeprotokollDokument { get; set; }
}

/*
 * Protocol template for an Art and language, optionally tied to a company, with a Bezeichnung and
 * Text; the language is held both as a string and as the SpracheCbNr enum.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DTO;

public class ProtokollVorlageDTO : BaseDataFieldsDTO
{
    public long? FirmaId { get; set; }

    public FirmaDTO? Firma { get; set; }

    public ProtokollArt Art { get; set; }

    public string Bezeichnung { get; set; } = "";

    public string Sprache { get; set; } = "";

    public Sprache SpracheCbNr { get; set; }

    public string Text { get; set; } = "";

    /// <summary>
    /// Paging query for templates with an optional Art filter; SortBy defaults to "Art" through
    /// nameof.
    /// </summary>
    public class QueryParameter : PagingQueryParameters
    {
        public ProtokollArt? Art { get; set; }

        public override string? SortBy { get; set; } = nameof(Art);
    }
}

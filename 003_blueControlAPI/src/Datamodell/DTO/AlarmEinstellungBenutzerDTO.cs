/*
 * Links a user and an optional email address of at most 50 characters to one alarm setting,
 * addressed by id.
 */
using blueControlAPI.Helper;
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class AlarmEinstellungBenutzerDTO : BaseDataFieldsDTO
{
    public long AlarmeinstellungId { get; set; }
    public BenutzerKurzDTO? Benutzer { get; set; }
    [MaxLength(50)]
    public string? EmailAdresse { get; set; }

    public class ListQueryParameters : PagingQueryParameters
    {
        /// <summary>
        /// Lists sort by the erstellt column unless the caller sets another.
        /// </summary>
        public override string SortBy { get; set; } = "erstellt";
        public long AlarmEinstellungId { get; set; }
    }
}

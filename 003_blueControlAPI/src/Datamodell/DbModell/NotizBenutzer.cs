/*
 * Link entity for table tblNotizBenutzer. Each row joins one Notiz to one Benutzer through NotizId
 * and BenutzerId, and GetDataManager gives generic code its manager.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblNotizBenutzer")]
public class NotizBenutzer : BaseDataFields, IHasDataManager<NotizBenutzer>
{
    [Required]
    [Column("notiz_id")]
    public long NotizId { get; set; }
    /// <summary>
    /// Navigation properties are not initialized, so they are null until they are set or loaded.
    /// </summary>
    public Notiz Notiz { get; set; }

    [Required]
    [Column("benutzer_id")]
    public long BenutzerId { get; set; }
    public Benutzer Benutzer { get; set; }

    public static IBaseDataManager<NotizBenutzer> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<INotizBenutzerManager>();
    }
}

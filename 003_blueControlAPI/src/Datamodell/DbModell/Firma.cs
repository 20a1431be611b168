/*
 * Maps tblFirmen: a company with name, description, address and contact columns, plus a navigation
 * to its Mandanten. The static helpers return the resolved IFirmenManager and the Firma object id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.DataManager;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Attributes;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblFirmen")]
public class Firma : BaseDataFields, IHasBezeichnung, IHasDataManager<Firma>, IHasFeldsteuerungObjektId<Firma>
{
    /// <summary>
    /// FeldMitPrefixAnonymisieren is given a prefix with a trailing space, here "Unternehmen ". In
    /// this class only Bezeichnung and Beschreibung carry the attribute; the address and contact
    /// columns do not.
    /// </summary>
    [Required]
    [Column("bezeichnung")]
    [FeldMitPrefixAnonymisieren("Unternehmen ")]
    public string? Bezeichnung { get; set; }

    [Column("beschreibung")]
    [FeldMitPrefixAnonymisieren("Beschreibung ")]
    public string? Beschreibung { get; set; }

    [Column("strasse")]
    public string? Strasse { get; set; }

    [Column("plz")]
    public string? Plz { get; set; }

    [Column("ort")]
    public string? Ort { get; set; }

    [Column("telefon")]
    public string? Telefon { get; set; }

    [Column("mobil")]
    public string? Mobil { get; set; }

    [Column("fax")]
    public string? Fax { get; set; }

    [Column("email")]
    public string? Email { get; set; }

    [Column("internet")]
    public string? Internet { get; set; }

    /// <summary>
    /// Navigation to the Mandant rows; it is nullable and has no column in tblFirmen.
    /// </summary>
    public List<Mandant>? Mandanten { get; set; }

    public static IBaseDataManager<Firma> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<IFirmenManager>()!;
    }

    public static FeldsteuerungObjektId GetFeldsteuerungObjektId()
    {
        return FeldsteuerungObjektId.Firma;
    }
}

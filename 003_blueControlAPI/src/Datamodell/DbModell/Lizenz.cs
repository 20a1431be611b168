/*
 * Stores a license key per module number in tblLizenzen and links the entity to its data manager
 * and field-control id. Change logging covers only Lizenzkey. The raw keys are compared first,
 * then both sides are decrypted so the log holds the decrypted values, and the change is dropped
 * when those values match.
 */
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.Security.Cryptography;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblLizenzen")]
public class Lizenz : BaseDataFields, IHasDataManager<Lizenz>, IHasFeldsteuerungObjektId<Lizenz>
{
    [Column("modulnummer")]
    public LizenzDTO.Modulnummern Modulnummer { get; set; }
    
    [Column("lizenzkey")]
    public string Lizenzkey { get; set; }

    public static IBaseDataManager<Lizenz> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<ILizenzenManager>();
    }

    public static FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
    {
        return FeldsteuerungDTO.FeldsteuerungObjektId.Lizenz;
    }

    public static Task<OptionalResult<FeldAenderungsprotokoll?>> GetFeldAenderungsprotokollAsync(IApiEnvironment apiEnvironment, Lizenz alteEntity, Lizenz neueEntity, string propertyName)
    {
        return propertyName switch
        {
            nameof(Lizenzkey) => Task.FromResult(OptionalResult.Result(LizenzkeyFeldAenderungsprotokoll(apiEnvironment, alteEntity, neueEntity))),
            _ => Task.FromResult(OptionalResult.NoResult<FeldAenderungsprotokoll?>())
        };
    }

    private static FeldAenderungsprotokoll? LizenzkeyFeldAenderungsprotokoll(IApiEnvironment apiEnvironment, Lizenz alteEntity, Lizenz neueEntity)
    {
        // The ordinal comparison of the stored strings avoids decrypting at all when the key is
        // untouched.
        if (string.Equals(alteEntity.Lizenzkey, neueEntity.Lizenzkey, StringComparison.Ordinal))
        {
            return null;
        }
        FeldAenderungsprotokoll tmp = new()
        {
            FeldBezeichnung = nameof(Lizenzkey),
            WertAlt = string.IsNullOrWhiteSpace(alteEntity.Lizenzkey) ? string.Empty : GetDecLicenceKey(apiEnvironment, alteEntity.Lizenzkey),
            WertNeu = string.IsNullOrWhiteSpace(neueEntity.Lizenzkey) ? string.Empty : GetDecLicenceKey(apiEnvironment, neueEntity.Lizenzkey)
        };
        // Two different stored keys can decrypt to the same text, and in that case nothing is
        // logged.
        return !string.Equals(tmp.WertAlt, tmp.WertNeu, StringComparison.Ordinal) ? tmp : null;
    }

    private static string GetDecLicenceKey(IApiEnvironment apiEnvironment, string licencekey)
    {
        ISystemdatenManager systemdatenManager = apiEnvironment.ResolveService<ISystemdatenManager>();
        SystemdatenDTO systemdatenDto = systemdatenManager.GetSystemdaten();
        // The system number is used as the key only when it is non-null and at least six
        // characters long. If it is shorter (for example "1234"), or if decryption with it throws,
        // the fixed key below is tried. If that attempt also throws, an empty string is logged.
        if (systemdatenDto.Systemnummer is { Length: >= 6 })
        {
            try
            {
                return LicenceHelper.DecryptLicence(licencekey, systemdatenDto.Systemnummer);
            }
            // ReSharper disable once EmptyGeneralCatchClause
            catch (Exception)
            {
            }
        }
        try
        {
            return LicenceHelper.DecryptLicence(licencekey, "000000");
        }
        catch (Exception)
        {
            return "";
        }
    }
}

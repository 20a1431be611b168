/*
 * Exposes the Anlagennummer and the Basislizenz, which can be read synchronously or asynchronously
 * and refreshed either way. It also offers async checks for each license tier and for the
 * Datenschutz and Anlagenverwaltung modules.
 */
using blueControlAPI.Datamodell.DTO;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.Helper
{
    public interface IAnlagenInfo
    {
        string Anlagennummer
        {
            get;
        }

        LizenzDTO.Basislizenzen Basislizenz { get; }

        Task<LizenzDTO.Basislizenzen> GetBasislizenzAsync();

        void RefreshBasislizenz();

        Task RefreshBasislizenzAsync();

        Task<bool> IsBasicLizenzAsync();
        Task<bool> IsAdvancedLizenzAsync();
        Task<bool> IsUltimateLizenzAsync();
        Task<bool> DatenschutzModulIsActiveAsync();
        Task<bool> AnlagenverwaltungModulIsActiveAsync();
    }
}

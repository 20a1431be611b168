/*
 * Lists BXP programming devices as GeraeteDTO records and checks whether a LanbeNex number is
 * already in use. Both managers are resolved once in the constructor. ListAllItemsAsync loads the
 * basic fields of every device in one query. It then looks up each device's network settings
 * separately and streams one DTO per device.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace blueControlAPI.Worker.Comm
{
    public class BxpGeraeteProvider : IGeraeteProvider
    {
        readonly INetzwerkKonfigurationManager _netzwerkKonfigurationManager;
        readonly IProgrammiergeraeteManager _programmiergeraeteManager;


        public BxpGeraeteProvider(IApiEnvironment apiEnvironment)
        {
            _netzwerkKonfigurationManager = apiEnvironment.ResolveService<INetzwerkKonfigurationManager>();            
            _programmiergeraeteManager = apiEnvironment.ResolveService<IProgrammiergeraeteManager>();
        }


        public GeraeteType HandledGeraeteType
            => GeraeteType.Bxp;

        public async IAsyncEnumerable<GeraeteDTO> ListAllItemsAsync(GeraeteType? nurGeraeteType = null)
        {
            // A null filter means every type is allowed. Any other requested type yields an empty
            // sequence, because this provider handles only BXP devices.
            if (nurGeraeteType != null && nurGeraeteType != GeraeteType.Bxp)
                yield break;

            GeraeteDTO? result;

            // Only four columns are projected, and the whole list is loaded before the loop. Each
            // device then costs one further network-configuration query.
            var geraeteliste = await _programmiergeraeteManager
                                        .EntityQueryBase
                                        .Select(bxp => new
                                                       {
                                                           bxp.Id,
                                                           bxp.LanbeNex,
                                                           bxp.Bezeichnung,
                                                           bxp.Geaendert
                                                       }
                                        )
                                        .ToListAsync();

            foreach (var geraet in geraeteliste)
            {
                result = null;

                var netzwerkKonfigListe = await _netzwerkKonfigurationManager.GetAllKonfigDtosForBxpIdAsync(geraet.Id);
                // The first configuration with a non-zero port is used. For example, with entries
                // on ports 0 and 502, the 502 entry supplies Ip, Port and Fqdn. If no entry
                // qualifies, the DTO gets empty strings and port 0.
                var netzwerkKonfig = netzwerkKonfigListe.FirstOrDefault(k => k.Port != 0);

                result = new GeraeteDTO(geraet.Id,
                                        geraet.LanbeNex,
                                        TypeCbNr: GeraeteType.Bxp,
                                        COMServerHerstellerCbNr: null,  //nicht verwendet für BXP Geraete
                                        geraet.Bezeichnung,
                                        Ip: netzwerkKonfig?.Ip ?? "",
                                        Port: netzwerkKonfig?.Port ?? 0,
                                        Fqdn: netzwerkKonfig?.Fqdn ?? "",
                                        Geaendert: geraet.Geaendert);

                yield return result;
            }
        }

        public async Task<bool> HasAlreadyGeraetWithLanbeNex(long lanbeNex)
        {
            // Returns true when at least one device already has this LanbeNex. The check does not
            // say how many devices match.
            return await _programmiergeraeteManager.EntityQueryBase.AnyAsync(bxp => bxp.LanbeNex == lanbeNex);
        }
    }
}

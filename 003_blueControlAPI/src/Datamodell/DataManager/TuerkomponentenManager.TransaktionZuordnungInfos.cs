/*
 * Selects door components by building Entity Framework filters over EntityQueryBase. The name
 * lookup runs its own query. Both info methods only pass a predicate to the same-named overload,
 * which does the querying.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager
{
    public partial class TuerkomponentenManager : BaseDataManager<Tuerkomponente, TuerkomponenteDTO>, ITuerkomponentenManager
    {
        /// <summary>
        /// Keys are component ids cast to uint. `Defekt != true` also lets a null Defekt through.
        /// The `Tuer != null` check guards the `Tuer!` dereference when reading Tuername.
        /// </summary>
        public async Task<IDictionary<uint, string>> GetDictTuerkomponentenNamesAsync()
        {
            return await EntityQueryBase.Where(tk => tk.MitFreierSchrankwahl && tk.Defekt != true && !tk.Depot && tk.Tuer != null && tk.FreieSchrankwahlModeCbNr != null && tk.FreieSchrankwahlModeCbNr != DTO.TuerkomponenteDTO.FreieSchrankwahlModes.Disabled)
                                  .OrderBy(tk => tk.KomponentenId)
                                  .ToDictionaryAsync(tk => (uint)tk.KomponentenId, tk => tk.Tuer!.Tuername);
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, an Aufbuchleser qualifies even without ZkzId
        /// or ZkzModulAdresse, while an Onlineleser needs both. Every match also needs a touch
        /// terminal whose PIN code is active.
        /// </summary>
        public async Task<IReadOnlyCollection<TuerkomponenteTransaktionZuordnungInfo>> GetTuerkomponentenTransaktionZuordnungInfosAsync()
            => await GetTuerkomponentenTransaktionZuordnungInfosAsync(tk => tk.Defekt != true && tk.Depot == false &&
                                                                            (tk.Bauform == TuerkomponenteDTO.Bauformen.Aufbuchleser || tk.Bauform == TuerkomponenteDTO.Bauformen.Onlineleser && tk.ZkzId != null && tk.ZkzModulAdresse != null) &&
                                                                            tk.OnlineKomponente == true && tk.Aktiv == true && tk.TouchTerminalId != null && tk.TouchTerminal!.PinCodeActive == true);

        /// <summary>
        /// Unlike the general variant, only Aufbuchleser count. The touch terminal's PIN code
        /// setting is not checked; a terminal only has to be assigned.
        /// </summary>
        public async Task<IReadOnlyCollection<TuerkomponenteTransaktionZuordnungInfo>> GetAufbuchleserTransaktionZuordnungInfosAsync()
            => await GetTuerkomponentenTransaktionZuordnungInfosAsync(tk => tk.Defekt != true && tk.Depot == false &&
                                                                            tk.Bauform == TuerkomponenteDTO.Bauformen.Aufbuchleser &&
                                                                            tk.OnlineKomponente == true && tk.Aktiv == true && tk.TouchTerminalId != null);
    }
}

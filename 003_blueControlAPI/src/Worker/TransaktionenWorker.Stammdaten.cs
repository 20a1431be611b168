/*
 * Builds master-data download transactions for door components and stores them. The id overload
 * loads the components and passes them, with the single medium as a one-item list, to the
 * collection overload. That overload finds each component's aktor and builds one transaction per
 * component that has one, all carrying the same XML payload listing the media. It then stores them
 * together in one AddRangeAsync call.
 */
using System;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using static blueControlAPI.Helper.Extensions.EnumExtensions;
using static blueControlAPI.Helper.GlobalEnums;
using static blueControlAPI.Helper.GlobalStructs;

namespace blueControlAPI.Worker
{
    public partial class TransaktionenWorker
    {
        /// <summary>
        /// Components not found by the id filter simply do not appear in the result.
        /// </summary>
        public async Task<List<Transaktion>> ErzeugeStammdatenTransaktionAsync(
            IReadOnlyCollection<long> tuerkomponentenIds,
            Schliessmedium identmedium,
            bool closeTransaktion,
            bool withTransaction = false)
        {
            var tuerkomponenten = await ReadTuerkomponentenByIdFilterAsync(tuerkomponentenIds);
            var transactions = await ErzeugeStammdatenTransaktionAsync(
                tuerkomponenten,
                [identmedium],
                closeTransaktion,
                withTransaction);

            return transactions;
        }

        public async Task<List<Transaktion>> ErzeugeStammdatenTransaktionAsync(
            IReadOnlyCollection<Tuerkomponente> tuerkomponenten,
            IReadOnlyCollection<Schliessmedium> identmedien,
            bool closeTransaktion,
            bool withTransaction = false)
        {
            var tuerkomponentenIdFilter = new IdFilter(tuerkomponenten.Select(x => x.Id).ToList());
            // Looks up the aktors of all components in one query instead of one per component.
            var aktorenTuerkomponenten = await _aktorenManager.GetItemsByTuerkomponenteFilterAsync(tuerkomponentenIdFilter);

            // Distinct collapses repeated identical pairs before ToDictionary, which throws when a
            // component id occurs twice.
            var tuerkomponentenAktorId = aktorenTuerkomponenten
                .Select(a => new { a.TuerkomponenteId, a.Id })
                .Distinct()
                .ToDictionary(x => x.TuerkomponenteId, x => x.Id);

            var transaktionen = new List<Transaktion>(tuerkomponenten.Count);

            foreach (var tuerkomponente in tuerkomponenten)
            {
                // A component without an aktor gets no transaction.
                if (!tuerkomponentenAktorId.ContainsKey(tuerkomponente.Id))
                    continue;

                var transaktion = await ErzeugeTransaktionAsync(
                    tuerkomponentenAktorId[tuerkomponente.Id],
                    tuerkomponente,
                    null,
                    TransaktionsTyp.DownStammdaten,
                    TransaktionsArt.Default,
                    data: MakeTransaktionValueList(identmedien, closeTransaktion),
                    isXmlData: true);

                if (transaktion is not null)
                {
                    transaktionen.Add(transaktion);
                    // The status update is started without being awaited; its task is discarded.
                    if (closeTransaktion)
                        _ = UpdateStatusIfOnlineKomponente(tuerkomponente, transaktion);
                }
            }

            // With nothing built, the list is returned empty and AddRangeAsync is not called.
            if (transaktionen.Count == 0)
                return transaktionen;

            // Stores all transactions in one call under the current user principal, passing
            // withTransaction through.
            await _transaktionManager.AddRangeAsync(transaktionen, _apiEnvironment.GetUserPrincipal(), withTransaction);
            return transaktionen;

            static string MakeTransaktionValueList(IReadOnlyCollection<Schliessmedium> identmedien, bool closeTransaktion)
            {
                // One confident medium is enough to switch the whole document. The root then
                // becomes Mastro_F instead of Mastro, and the suffix also goes to each medium's
                // fragment.
                var confidentGruppe = "";
                if(identmedien.Any(x => x.IsConfidentSchliessmedium))
                {
                    confidentGruppe = "_F";
                }

                // The header declares Windows-1252, so the payload is expected in that encoding.
                var header = 
                    "<?xml version='1.0' encoding='Windows-1252' standalone='yes'?>" + 
                    "<Mastro" + confidentGruppe + ">";
                var footer = 
                    "</Mastro" + confidentGruppe + ">";

                var xml = new StringBuilder(header);
                foreach (var tmStammdatum in identmedien)
                {
                    // A medium whose fragment is empty adds nothing, so the document can hold only
                    // the root element.
                    var properties = BuildStammdatumXml(tmStammdatum, closeTransaktion, confidentGruppe);
                    if(properties.Length > 0)
                        xml.Append(properties);
                }

                xml.Append(footer);
                return xml.ToString();
            }
        }
    }
}

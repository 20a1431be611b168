/*
 * Builds change transactions for a door component and creates TAN records for transactions fetched
 * by region and door. CreateTransactions awaits four builders in a fixed order and yields each
 * result that is not null. CreateZkzTan fetches the transactions and makes sure each has a
 * matching Zkz. It then derives a TAN from the transaction and actor ids, stores a
 * DbTransaktionZkzTan, and can also save the transaction itself.
 */
using System.Linq;
using System.Net.Http.Headers;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.WhComm;
using Microsoft.Extensions.Configuration;
using Microsoft.EntityFrameworkCore;
using Serilog;
using static blueControlAPI.Datamodell.DbModell.Transaktion;
using static blueControlAPI.Datamodell.Enums.EnumTranslations.EnumTranslations;
using static blueControlAPI.GlobalConfigs.Enums.GlobalConfigEnums;


namespace blueControlAPI.Worker
{
    public partial class TransaktionenWorker
    {
        /// <summary>
        /// Each builder runs only when the consumer asks for the next item, so a caller that stops
        /// early skips the later builders; the touch terminal builder gets no change version.
        /// </summary>
        public async IAsyncEnumerable<Transaktion?> CreateTransactions(
            Tuerkomponente kompEntityAlt,
            Tuerkomponente kompEntityNeu,
            long? refAktorId,
            int aenderungsVersion)
        {
            Transaktion? trans = await this.CreateDownTapConfigTransactionAsync(kompEntityAlt, kompEntityNeu, refAktorId, aenderungsVersion);
            if (trans != null)
            {
                yield return trans;
            }
            trans = await this.CreateDownTapParameterTransactionAsync(kompEntityAlt, kompEntityNeu, refAktorId, aenderungsVersion);
            if (trans != null)
            {
                yield return trans;
            }
            trans = await this.CreateDownTapDeviceDataTransactionAsync(kompEntityAlt, kompEntityNeu, refAktorId, aenderungsVersion);
            if (trans != null)
            {
                yield return trans;
            }
            trans = await this.CreateDownTouchTerminalConfigTransactionAsync(kompEntityAlt, kompEntityNeu, refAktorId);
            if (trans != null){
                yield return trans;
            }
        }

        /// <summary>
        /// Returns false if no transactions exist for the region and door; otherwise it processes
        /// every transaction and returns true.
        /// </summary>
        public async Task<bool> CreateZkzTan(long? regionId, long? tuerId, bool withTransaction)
        {
            var transList = await ErstelleTransaktionZkzTan(regionId, tuerId);
            if (transList.Count == 0)
                return false;
            using IZkzManager mgr = this._fManager.CreateZkzManager();
            var zkzList = await EnsureTransaktionenHaveZkz(mgr, transList);
            foreach (var trans in transList)
            {
                Tuerkomponente komp = this._handlerUtil.GetKomponenteFromRegionAsync(trans.RegionId, trans.TuerkomponenteId).Result;
                // First throws if no Zkz matches the target region, the component and
                // DownTapConfig, so this depends on EnsureTransaktionenHaveZkz having created one.
                Zkz zkz = zkzList.First(p => p.Aktor!.RegionId == trans.BearbeiteterZielRegionId && p.TuerkomponenteId == trans.TuerkomponenteId && p.DownTapConfig == true);
                trans.ZkzId = zkz.Id;
                string tan = EncryptUtil.Encrypt((int)trans.Id, 32427, 19681, 148735, true);
                Regex rx = new Regex("\\W");
                // This prefix is keyed by the actor id times the transaction id, and every
                // non-word character is stripped from it.
                string tempTan = rx.Replace(EncryptUtil.Encrypt((int)komp!.AktorId * (int)trans.Id, 997, 6359, 295927), "", -1, 0);
                // Example: if tan has 10 characters, tempTan is cut to 6 so the result has 16; if
                // tan already has 16 or more, nothing is cut and the TAN is longer.
                if (tan.Length < 16 && tempTan.Length > 16 - tan.Length)
                    tempTan = tempTan.Substring(0, 16 - tan.Length);
                string str1 = tempTan + tan;
                // The actor's BearbeiterKennung parameter becomes the link prefix; if the actor
                // lacks that parameter, the next line throws a NullReferenceException.
                var paramAktorRecord = komp!.Aktor!.ParameterAktorRecords!.FirstOrDefault(x => x.ParameterName == "BearbeiterKennung");
                string linkPraefix = paramAktorRecord!.ParameterValue!;
                DateOnly today = DateOnly.FromDateTime(DateTime.Now);
                // The TAN is valid from today's local date with no real end date.
                DateOnly validTo = new DateOnly(9999, 12, 31);
                this._dbContext.ChangeTracker.DetectChanges(); // <<< ganz wichtig!
                DbTransaktionZkzTan transZkztan = new DbTransaktionZkzTan()
                {
                    TransaktionZkzTanGuid = trans.TransaktionGuid,
                    Tan = str1,
                    ValidFrom = today,
                    ValidTo = validTo,
                    LinkPraefix = linkPraefix
                };
                this._dbContext.TransaktioZkzns.Add(transZkztan);
                // Changes are saved once per transaction, so TANs saved in earlier iterations stay
                // if a later one throws.
                await this._dbContext.SaveChangesAsync();
                // The transaction is also saved through a new transaction manager only when
                // withTransaction is set.
                if (withTransaction)
                    await this._fManager.CreateTransaktionManager().SaveTransaktionAsync(trans, null);
            }
            return true;
        }
    }
}

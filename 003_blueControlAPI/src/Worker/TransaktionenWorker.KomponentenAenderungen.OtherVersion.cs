// Other version, moved aside from TransaktionenWorker.ZkzKomponente.cs (left out of the build): the older CreateDownKomponenteTransactionsForChangedValuesAsync, BuildOnlineleserTransactionsForChangedValuesAsync and BuildDownZkzDauerfreigabeZeitprofilTransactionAsync; the current forms are in TransaktionenWorker.KomponentenAenderungen.
using blueControl.Models.Enums;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;

namespace blueControlAPI.Worker
{
    public partial class TransaktionenWorker
    {

        /// <summary>
        /// Compares the old and new state of a door component and yields one change transaction per
        /// differing setting. Each is built for the new state with the old and new value. A null
        /// result from the builder is skipped, so fewer transactions than changes can come out. The
        /// order is fixed: takeover, master component, panic lock number, the port-dependent group,
        /// then event configuration.
        /// </summary>
        private async IAsyncEnumerable<Transaktion> CreateDownKomponenteTransactionsForChangedValuesAsync(Tuerkomponente kompEntityAlt,
            Tuerkomponente kompEntityNeu, long refAktorId, int aenderungsVersion)
        {
            // A different Hauptkomponente is sent as a takeover status.
            if (kompEntityAlt.Hauptkomponente != kompEntityNeu.Hauptkomponente)
            {
                var t = await CreateDownKomponenteTransactionAsync(kompEntityNeu, DownKomponenteTransaktionsArt.StatusKomponentenTakeover,
                    kompEntityAlt.Hauptkomponente, kompEntityNeu.Hauptkomponente, refAktorId, aenderungsVersion);

                if (t is not null)
                {
                    yield return t;
                }
            }

            // ReSharper disable once InvertIf
            if (kompEntityNeu.MasterKomponenteId > 0 && kompEntityAlt.MasterKomponenteId != kompEntityNeu.MasterKomponenteId)
            {
                // The enclosing check needs the new master id to be positive, so a change to 0 or
                // below yields nothing. For example, 7 to 0 gives no transaction, while 0 to 7
                // gives one.
                var t = await CreateDownKomponenteTransactionAsync(kompEntityNeu, DownKomponenteTransaktionsArt.StatusMasterkomponente,
                    kompEntityAlt.MasterKomponenteId, kompEntityNeu.MasterKomponenteId, refAktorId, aenderungsVersion);

                if (t is not null)
                {
                    yield return t;
                }
            }

            if (kompEntityAlt.SystemPanikSchliessnr != kompEntityNeu.SystemPanikSchliessnr)
            {
                // A changed panic lock number yields up to two transactions: the value change
                // itself and the parameter transaction built from both states.
                var t = await CreateDownKomponenteTransactionAsync(kompEntityNeu, DownKomponenteTransaktionsArt.ZKZSystemPanikSchliessNr,
                    kompEntityAlt.SystemPanikSchliessnr, kompEntityNeu.SystemPanikSchliessnr, refAktorId, aenderungsVersion);

                if (t is not null)
                {
                    yield return t;
                }

                // The same variable is reused, so this second result is checked and yielded on its
                // own.
                t = await BuildDownZkzTuerkomponenteParameterTransactionAsync(kompEntityAlt, kompEntityNeu, refAktorId, aenderungsVersion);
                if (t is not null)
                {
                    yield return t;
                }
            }

            // Port, event-message and service-mode changes are compared only when the new port is
            // positive. With port 0, changes to the other two settings send nothing.
            if (kompEntityNeu.DebMardelPort > 0)
            {
                if (kompEntityAlt.DebMardelPort != kompEntityNeu.DebMardelPort)
                {
                    var t = await CreateDownKomponenteTransactionAsync(kompEntityNeu, DownKomponenteTransaktionsArt.ZKZMardelPort,
                        kompEntityAlt.DebMardelPort, kompEntityNeu.DebMardelPort, refAktorId, aenderungsVersion);

                    if (t is not null)
                    {
                        yield return t;
                    }
                }

                if (kompEntityAlt.ZkzEventNachrichtenSenden != kompEntityNeu.ZkzEventNachrichtenSenden)
                {
                    var t = await CreateDownKomponenteTransactionAsync(kompEntityNeu, DownKomponenteTransaktionsArt.ZKZEventNachrichtenSenden,
                        kompEntityAlt.ZkzEventNachrichtenSenden, kompEntityNeu.ZkzEventNachrichtenSenden, refAktorId, aenderungsVersion);

                    if (t is not null)
                    {
                        yield return t;
                    }
                }

                if (kompEntityAlt.ServiceModeType != kompEntityNeu.ServiceModeType)
                {
                    var t = await CreateDownKomponenteTransactionAsync(kompEntityNeu, DownKomponenteTransaktionsArt.ZkzServiceModeType,
                        kompEntityAlt.ServiceModeType, kompEntityNeu.ServiceModeType, refAktorId, aenderungsVersion);

                    if (t is not null)
                    {
                        yield return t;
                    }
                }
            }

            // This call sits outside every check above, so it runs on each pass. Whether anything
            // is yielded depends only on its result.
            var tEventConfig = await BuildDownZkzEventKonfigTransactionAsync(kompEntityAlt, kompEntityNeu, refAktorId, aenderungsVersion);
            if (tEventConfig is not null)
            {
                yield return tEventConfig;
            }
        }


        /// <summary>
        /// Uses the same pattern for the online reader settings. A null aktor id is passed on as 0.
        /// </summary>
        private async IAsyncEnumerable<Transaktion> BuildOnlineleserTransactionsForChangedValuesAsync(Tuerkomponente kompEntityAlt,
            Tuerkomponente kompEntityNeu, long? refAktorId, int aenderungsVersion)
        {
            if (kompEntityAlt.WechselleserMode != kompEntityNeu.WechselleserMode)
            {
                var t = await CreateDownKomponenteTransactionAsync(kompEntityNeu, DownKomponenteTransaktionsArt.ZKZOnlinelesungMode,
                    kompEntityAlt.WechselleserMode, kompEntityNeu.WechselleserMode, refAktorId.GetValueOrDefault(), aenderungsVersion);

                if (t is not null)
                {
                    yield return t;
                }
            }

            if (kompEntityAlt.OnlineleserLongPressEnabled != kompEntityNeu.OnlineleserLongPressEnabled)
            {
                var t = await CreateDownKomponenteTransactionAsync(kompEntityNeu, DownKomponenteTransaktionsArt.ZKZOnlinelesungLongPress,
                    kompEntityAlt.OnlineleserLongPressEnabled, kompEntityNeu.OnlineleserLongPressEnabled, refAktorId.GetValueOrDefault(), aenderungsVersion);

                if (t is not null)
                {
                    yield return t;
                }
            }
        }
        

        /// <summary>
        /// Builds the parameter transaction for the Zkz of the new state. A missing ZkzId throws
        /// ArgumentException, and an unreadable Zkz throws ObjectNotFound.
        /// </summary>
        public async Task<Transaktion?> BuildDownZkzDauerfreigabeZeitprofilTransactionAsync(Tuerkomponente kompEntityAlt, Tuerkomponente kompEntityNeu)
        {
            if (kompEntityNeu.ZkzId is null)
            {
                throw new ArgumentException($"{nameof(Tuerkomponente.ZkzId)} of Tuerkomponente {kompEntityNeu.Id} cannot be null.", nameof(kompEntityNeu));
            }

            // Only the Id of the Zkz read here is used, which is why the specific fields are
            // skipped.
            var zkz = await ReadZkzByIdOrDefaultAsync((long)kompEntityNeu.ZkzId, readFlags: RepositoryReadFlags.SkipSpecificFields) ?? throw new ObjectNotFound();

            long refAktorId;
            // The aktor is looked up only with service mode Off; no aktor found gives 0. Any other
            // mode always gives 0.
            if (kompEntityNeu.ServiceModeType == ServiceModeType.Off)
            {
                var aktor = await _aktorenManager.GetByTuerkomponenteIdAsync(kompEntityNeu.Id);
                refAktorId = aktor?.Id ?? 0;
            }
            else
            {
                refAktorId = 0;
            }

            var trans = await ErzeugeTransaktionAsync(refAktorId, kompEntityNeu, zkz.Id, TransaktionsTyp.DownZkzTuerkomponenteParameter, TransaktionsArt.Default);
            return trans;
        }

    }
}

/*
 * Finds door components and Zkz records whose last holiday or switch-day time is marked for
 * regeneration, resets those times to midnight and passes the collected ids to the holiday and
 * switch-day transaction generators. A second method stamps a completion time on one medium's
 * transactions, saves them and queues a follow-up action. Both methods share the class's database
 * context and time provider. The first method only marks entities as modified, while the second
 * saves through the API environment's context.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm;
using Microsoft.EntityFrameworkCore;
using Microsoft.VisualStudio.Threading;

namespace blueControlAPI.Worker
{
    public partial class TransaktionenWorker
    {
        public async Task<bool> PruefeErzeugeNeueFeiertagOderSwTransaktionenAsync()
        {
            DateTime now = _timeProvider.GetUtcNow().UtcDateTime;
            // Two years ahead of now, so nearly every stored last time qualifies; the real
            // selection happens in the loops below.
            DateTime checkDate = now.AddYears(2);

            // Turkomponenten zum überprüfen sammeln
            List<Tuerkomponente> tkList = await _dbContext.Tuerkomponenten
                .Where(tk => (tk.LetzteSwZeit < checkDate || tk.LetzteFeiertagZeit < checkDate) &&
                             tk.Defekt == false &&
                             tk.Bauform != TuerkomponenteDTO.Bauformen.Onlineleser)
                .ToListAsync();

            // Zkzs zum überprüfen sammeln
            List<Zkz> zkzList = await _dbContext.Zkz
                .Where(tk => (tk.LetzteSwZeit < checkDate || tk.LetzteFeiertagZeit < checkDate) 
                )
                .ToListAsync();

            List<long> feiertagIds = new();
            List<long> feiertagZkzIds = new();
            List<long> swIds = new();
            List<long> swZkzIds = new();
            // Counts generator calls, not rows, and only gates the UpdateRange calls.
            int anzahlDatensaetzeGeaendert = 0;
            //feiertage die im täglicher worker erstellt werden müssen für später ermitteln
            foreach (var tk in tkList)
            {
                // A time of day other than midnight marks the record. For example, 2025-03-10
                // 14:30 becomes 2025-03-10 00:00 with the same Kind and the id is collected, so
                // the record is not picked again. A value already at 00:00:00 or a null value is
                // skipped.
                if (tk.LetzteFeiertagZeit is { } f && f < checkDate)
                {
                    if (f.Hour != 0 || f.Minute != 0 || f.Second != 0)
                    {
                        feiertagIds.Add(tk.Id);
                        tk.LetzteFeiertagZeit = DateOnly.FromDateTime(f).ToDateTime(TimeOnly.MinValue, f.Kind);
                    }
                }
                if (tk.LetzteSwZeit is { } s && s < checkDate)
                {
                    if (s.Hour != 0 || s.Minute != 0 || s.Second != 0)
                    {
                        swIds.Add(tk.Id);
                        tk.LetzteSwZeit = DateOnly.FromDateTime(s).ToDateTime(TimeOnly.MinValue, s.Kind);
                    }
                }
            }

            // Zkz records follow the same rule, without the defect and form filters used for door
            // components.
            foreach (Zkz zkz in zkzList)
            {              
                if (zkz.LetzteFeiertagZeit is { } f && f < checkDate)
                {
                    if (f.Hour != 0 || f.Minute != 0 || f.Second != 0)
                    {
                        feiertagZkzIds.Add(zkz.Id);
                        zkz.LetzteFeiertagZeit = DateOnly.FromDateTime(f).ToDateTime(TimeOnly.MinValue, f.Kind);
                    }
                }
                if (zkz.LetzteSwZeit is { } s && s < checkDate)
                {
                    if (s.Hour != 0 || s.Minute != 0 || s.Second != 0)
                    {
                        swZkzIds.Add(zkz.Id);
                        zkz.LetzteSwZeit = DateOnly.FromDateTime(s).ToDateTime(TimeOnly.MinValue, s.Kind);
                    }
                }
            }

            if (feiertagIds.Count > 0 || feiertagZkzIds.Count > 0)
            {
                // Takes the first row the query returns among the currently valid general holiday
                // sets, turning a null Bezeichnung into "". If no set is valid, name stays null
                // and no holiday transactions are created, yet the truncated times remain on the
                // loaded entities.
                var name = await _dbContext.FeiertageAllgemein
                    .Where(ft =>
                        ft.GueltigVon <= now &&
                        ((ft.GueltigBis != null && ft.GueltigBis >= now) || ft.UnbegrenztGueltig == true))
                    .Select(ft => ft.Bezeichnung ?? "")
                    .FirstOrDefaultAsync();

                if (name is not null)
                {
                    await ErzeugeFeiertagAllgemeinSondertagTransaktionenAsync(IdFilter.FromList(feiertagIds), IdFilter.FromList(feiertagZkzIds), name, false);
                    anzahlDatensaetzeGeaendert++;
                }
            }

            if (swIds.Count > 0 || swZkzIds.Count > 0)
            {
                await ErzeugeSwUmschalttageTransaktionenAsync(IdFilter.FromList(swIds), IdFilter.FromList(swZkzIds), false);
                anzahlDatensaetzeGeaendert++;
            }

            // nur speichern wenn auch wirklich was geändert wurde

            if (anzahlDatensaetzeGeaendert > 0)
            {
                // Only the entity kind that produced ids is marked modified. Nothing is saved
                // here.
                if (swIds.Count > 0 || feiertagIds.Count > 0) {
                    _dbContext.Tuerkomponenten.UpdateRange(tkList);
                }
                if (swZkzIds.Count > 0 || feiertagZkzIds.Count > 0) {
                    _dbContext.Zkz.UpdateRange(zkzList);
                }
            }

           

            // Returns true on every path, so failures show up only as exceptions.
            return true;
        }

        public async Task<IEnumerable<Datamodell.DbModell.Transaktion>> TransaktionenAbschliessenAsync(Schliessmedium identmedium, long aid)
        {
            // Selects the medium's transactions with status code 32 and an Aid up to and including
            // the given aid.
            List<Datamodell.DbModell.Transaktion> transaktionen = await _dbContext.Transaktionen
                .Where(t => t.SchliessmediumId == identmedium.Id
                && (int)t.Transaktionsstatus == 32
                && t.Aid <= aid)
                .ToListAsync();

            // Only transactions without a completion time get one, so closed ones keep their
            // original stamp. Each reads the clock separately.
            foreach (var t in transaktionen.Where(t => t.Zeitpunktabschluss == default))
            {
                t.Zeitpunktabschluss = _timeProvider.GetUtcNow().UtcDateTime;
                _apiEnvironment.DbContext.Update(t);
            }

            // Saves under the current user of the API environment.
            await _apiEnvironment.DbContext.SaveChangesAsync(_apiEnvironment.GetUser());

            // The queued action only returns the captured list, labelled with the medium id and
            // aid.
            _apiEnvironment.EnqueueActionOnCurrentAnlage((api, ct) => Task.FromResult(transaktionen),                                                $"TransaktionenAbschliessen({identmedium.Id}, {aid})");

            // Also contains transactions that already had a completion time before this call.
            return transaktionen;
        }
    }
}

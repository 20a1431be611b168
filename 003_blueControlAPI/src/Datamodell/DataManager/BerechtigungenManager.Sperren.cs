using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Worker.Berechtigungen;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

public partial class BerechtigungenManager
{
    /// <summary>
    /// Blocks the single-lock permissions of one medium, on the given doors only when door ids are
    /// given. A general medium opens every door without entries of its own, so it is blocked
    /// through the general-key entries the general-key worker creates or moves onto the lock path.
    /// Other media get their entries requested for blocking (SollGesperrtWerden); an unblock that
    /// was only requested never reached the lock, so such an entry is blocked again at once.
    /// Returns the affected permissions and the highest lock status among them.
    /// </summary>
    public async Task<(List<EinzelschliessungDTO> notApplicableForSchliessmedium, BerechtigungsSperrStatus state)> SchliessmediumBerechtigungenSperrenAsync(
        long schliessmediumId, bool general, List<long> tuerIds, IBlueControlPrincipal principal)
    {
        var identmediumSperrStatus = BerechtigungsSperrStatus.NichtGesperrt;
        var berechtigungen = new List<Einzelschliessung>();

        if (general)
        {
            List<Tuerkomponente>? tuerkomponenten = tuerIds.Count > 0
                ? await DbContext.Tuerkomponenten.Where(tk => tk.TuerId != null && tuerIds.Contains(tk.TuerId.Value)).ToListAsync().ConfigureAwait(false)
                : null;
            await ApiEnvironment.ResolveService<IBerechtigungenGeneralIdentmediumWorker>()
                .ErzeugeFehlendeGeneralschluesselBerechtigungenAsync(schliessmediumId, true, berechtigungen, principal, tuerkomponenten).ConfigureAwait(false);
        }
        else
        {
            berechtigungen = await EinzelschliessungDbSet
                .Where(b => b.SchliessmediumId == schliessmediumId)
                .Include(b => b.Aktor)
                .IfWhere(tuerIds.Count > 0, () => b => b.Aktor.Tuerkomponente.TuerId != null && tuerIds.Contains(b.Aktor.Tuerkomponente.TuerId.Value))
                .ToListAsync().ConfigureAwait(false);

            foreach (var ber in berechtigungen)
            {
                ber.Sperrstatus = ber.Sperrstatus switch
                {
                    BerechtigungsSperrStatus.NichtGesperrt or BerechtigungsSperrStatus.EntsperrungFehler => BerechtigungsSperrStatus.SollGesperrtWerden,
                    BerechtigungsSperrStatus.SollEntsperrtWerden => BerechtigungsSperrStatus.Gesperrt,
                    var unveraendert => unveraendert
                };
                ber.BerechtigungChange = _timeProvider.GetUtcNow().UtcDateTime;
            }

            if (berechtigungen.Count > 0)
                await DbContext.SaveChangesAsync(await GetBenutzerAsync(principal)).ConfigureAwait(false);
        }

        // As for unblocking, the highest value among the permissions becomes the medium's status.
        foreach (var ber in berechtigungen)
        {
            if (ber.Sperrstatus > identmediumSperrStatus)
                identmediumSperrStatus = ber.Sperrstatus;
        }

        var berechtDtoList = Mapper.Map<List<EinzelschliessungDTO>>(berechtigungen);
        if (berechtDtoList.Count > 0)
            await _berechtigungenProtokollWriter.WriteProtokollAsync(berechtDtoList, principal, AktionsTyp.Geaendert).ConfigureAwait(false);

        return (berechtDtoList, identmediumSperrStatus);
    }
}

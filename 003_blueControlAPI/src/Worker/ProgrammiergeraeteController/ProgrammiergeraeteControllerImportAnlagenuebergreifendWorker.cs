/*
 * Copies devices that another site flags as shared across sites into the current site, and returns
 * them as DTOs with their Wi-Fi and Ethernet configurations attached. The method picks one other
 * site and reads that site's shared devices, without tracking, through a scoped environment built
 * for it. It then walks those devices inside one transaction on the current site's database. A
 * device whose LanbeNex already exists locally is returned from local data. Any other device is
 * mapped, stripped of its source Id and handed to the add worker, which stores it here.
 */
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.HostedServices;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Worker.ProgrammiergeraeteController;

/// <summary>
/// Imports devices that another site marks as shared across sites into the current site. Devices
/// already present here, matched by LanbeNex, are returned as stored locally rather than copied again.
/// </summary>
public class ProgrammiergeraeteControllerImportAnlagenuebergreifendWorker
{
    /// <summary>
    /// These four services all belong to the current site; managers for the other site are resolved
    /// per call from its scoped environment.
    /// </summary>
    private readonly IApiEnvironment _apiEnvironment;
    private readonly IProgrammiergeraeteManager _manager;
    private readonly INetzwerkKonfigurationManager _netzwerkKonfigurationManager;
    private readonly IAnlagenManager _anlagenManager;

    public ProgrammiergeraeteControllerImportAnlagenuebergreifendWorker(IApiEnvironment apiEnvironment, IProgrammiergeraeteManager manager, INetzwerkKonfigurationManager netzwerkKonfigurationManager, IAnlagenManager anlagenManager)
    {
        _apiEnvironment = apiEnvironment;
        _manager = manager;
        _netzwerkKonfigurationManager = netzwerkKonfigurationManager;
        _anlagenManager = anlagenManager;
    }

    /// <summary>
    ///     Diese Methode importiert alle anlagenübergreifenden Programmiergeräte,
    ///     die in einer anderen Anlage als Anlagenübergreifend markiert sind.
    /// </summary>
    /// <param name="anlagenverwaltungModulIsActive">
    ///     wenn das Anlagenverwaltungsmodul aktiv ist, soll die Methode mit Inhalt
    ///     gefüllten Liste zurückgeben. Ansonsten soll eine leer Liste zurückgegeben werden.
    /// </param>
    /// <returns>eine Liste mit anlagenübergreifender Programmiergeräte-DTO Objekte.</returns>
    public async Task<List<ProgrammiergeraetDTO>> ImportAnlagenuebergreifendAsync(
        bool anlagenverwaltungModulIsActive)
    {
        //Initialisierung
        List<ProgrammiergeraetDTO> anlagenuebergreifendeProgrammiergeraete = new List<ProgrammiergeraetDTO>();
        Anlage? currentAnlage = _apiEnvironment.GetAnlage();

        // Despite its name, this holds the full list of sites; only the first one whose Id differs
        // from the current site is consulted, so with three sites the third is never read.
        var anzahlAnlagen = await _anlagenManager.GetListAsync();
        var anlageToCheck = anzahlAnlagen.FirstOrDefault(elem => elem.Id != currentAnlage.Id);

        // With a single site, or with the site management module off, the empty list is returned
        // before any scoped environment or transaction is created.
        if (anlageToCheck == null || !anlagenverwaltungModulIsActive)
            return anlagenuebergreifendeProgrammiergeraete;

        // This scoped environment is disposed in the outer finally, whether the import succeeds or
        // throws.
        var anlagenApiEnvironment =
            SystemApiEnvironment.ForAnlage(_apiEnvironment, anlageToCheck);
        try
        {
            var anlagenuebergeifendManager = anlagenApiEnvironment.ResolveService<IProgrammiergeraeteManager>();
            var anlagenNetzwerkKonfigurationManager =
                anlagenApiEnvironment.ResolveService<INetzwerkKonfigurationManager>();
            // AsNoTracking keeps the other site's entities out of change tracking, since they are
            // only read and mapped here.
            var alleAnlagenuebergreifendenProgrammierGeraete = await anlagenuebergeifendManager.EntityQueryBase
                .Where(e => e.Anlagenuebergreifend == true).AsNoTracking().ToListAsync();

            // The transaction is opened on the current site's context, so all devices created in
            // this loop commit together; if one fails, the rollback also undoes those added before
            // it.
            var dbTransaction = await _apiEnvironment.DbContext.Database.BeginTransactionAsync();
            try
            {
                foreach (var programmiergeraet in alleAnlagenuebergreifendenProgrammierGeraete)
                {
                    // Matching uses LanbeNex only, so a device already stored in the current site
                    // is returned as it is and not copied again.
                    var existingProgrammiergeraet =
                        await _apiEnvironment.DbContext.Programmiergeraete.FirstOrDefaultAsync(bxp =>
                            bxp.LanbeNex == programmiergeraet.LanbeNex);
                    if (existingProgrammiergeraet != null)
                    {
                        var currentProgrammiergeraet =
                            _apiEnvironment.Mapper.Map<ProgrammiergeraetDTO>(existingProgrammiergeraet);
                        // Network configurations for a local match come from the current site's
                        // manager, keyed by the local Id.
                        await SetProgrammiergeraetNetzwerkKonfigAsync(currentProgrammiergeraet, _netzwerkKonfigurationManager);
                        anlagenuebergreifendeProgrammiergeraete.Add(currentProgrammiergeraet);
                        continue;
                    }

                    var programmiergeraetDto = _apiEnvironment.Mapper.Map<ProgrammiergeraetDTO>(programmiergeraet);
                    // This lookup must run before the Id reset below: it reads by the source
                    // site's Id, for example 17, whereas after the reset it would ask for Id 0.
                    await SetProgrammiergeraetNetzwerkKonfigAsync(programmiergeraetDto, anlagenNetzwerkKonfigurationManager);
                    // The source site's Id is cleared before the DTO reaches the add worker, since
                    // that key belongs to the other site's database.
                    programmiergeraetDto.Id = 0;
                    //Erstellung des IdentifyResponse aus den Databaseentities
                    var identifyResponse = new WhComm.Bxp.IdentifyResponse
                    {
                        VersionBxp = new WhComm.Common.Version
                        {
                            HwVersion = new VersionTriplet(programmiergeraet.LinuxHwVersionSystemId,
                                programmiergeraet.LinuxHwVersionTypId,
                                programmiergeraet.LinuxHwVersionIteration).ToString(),
                            FwVersion = new VersionTriplet(programmiergeraet.LinuxFwVersionMajor,
                                programmiergeraet.LinuxFwVersionMinor,
                                programmiergeraet.LinuxFwVersionPatch).ToString()
                        },
                        VersionBxprffe = new WhComm.Common.Version
                        {
                            HwVersion = new VersionTriplet(programmiergeraet.FrontendHwVersionSystemId,
                                programmiergeraet.FrontendHwVersionTypId,
                                programmiergeraet.FrontendHwVersionIteration).ToString(),
                            FwVersion = new VersionTriplet(programmiergeraet.FrontendFwVersionMajor,
                                programmiergeraet.FrontendFwVersionMinor,
                                programmiergeraet.FrontendFwVersionPatch).ToString()
                        }
                    };
                    // The worker is bound to the current site's environment and managers, so the
                    // copy is written here and not in the source site.
                    var worker = new ProgrammierGeraeteControllerAddWorker(_apiEnvironment, _manager, _anlagenManager, identifyResponse);
                    ProgrammiergeraetDTO neuesProgrammiergeraet = await worker
                        .ModifyProgrammiergeraetOnAnlageAsync(_manager, _netzwerkKonfigurationManager, _apiEnvironment.GetUserPrincipal(),programmiergeraetDto);

                    // The DTO returned by the worker, not the mapped one, goes into the list, so
                    // callers get the device as stored in the current site.
                    anlagenuebergreifendeProgrammiergeraete.Add(neuesProgrammiergeraet);
                }

                await dbTransaction.CommitAsync();
            }
            catch
            {
                // Rethrowing after the rollback passes the original error to the caller, and the
                // finally blocks still release the transaction and the scoped environment.
                await dbTransaction.RollbackAsync();
                throw;
            }
            finally
            {
                await dbTransaction.DisposeAsync();
            }
        }
        finally
        {
            await anlagenApiEnvironment.DisposeAsync();
        }


        return anlagenuebergreifendeProgrammiergeraete;
    }

    /// <summary>
    /// Overwrites both configuration lists on the DTO using its current Id, so the manager passed
    /// in decides which site's configurations are read.
    /// </summary>
    private static async Task SetProgrammiergeraetNetzwerkKonfigAsync(ProgrammiergeraetDTO programmiergeraet, INetzwerkKonfigurationManager netzwerkKonfigurationManager){
        programmiergeraet.WifiKonfigurationen =
            await netzwerkKonfigurationManager.GetWifiKonfigDtosForBxpIdAsync(programmiergeraet.Id);
        programmiergeraet.EthernetKonfigurationen =
            await netzwerkKonfigurationManager.GetEthernetKonfigDtosForBxpIdAsync(programmiergeraet.Id);
    }
}

using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.HostedServices;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore.Storage;

namespace blueControlAPI.Worker.ProgrammiergeraeteController;

/// <summary>
/// Base for workers that change a device in the current site and mirror shared devices into every
/// other site.
/// </summary>
public abstract class ProgrammiergeraeteControllerWorker
{
    private readonly IAnlagenManager _anlagenManager;
    protected readonly IApiEnvironment ApiEnvironment;
    protected readonly IProgrammiergeraeteManager ProgrammiergeraeteManager;

    /// <summary>
    ///     Diese Methode muss sich um das Änderung der Anlagenuebergreifenden Programmiergeraeten in anderen Anlagen kümmern.
    ///     Die Abhängigkeit eines DbContextTransaktions-Objekt sowie das Dispose des dynamisch erstellten ApiEnvironments liegt
    ///     beim Worker Klasse.
    /// </summary>
    /// <param name="programmiergeraeteManager">Der Programmiergeraete Datenbankmanager von der anderen Anlage</param>
    /// <param name="principal">der Login Informationen vom aktuellen Anfrage</param>
    /// <param name="bxpDto">Programmiergeraet DTO das Aktualisiered werden soll</param>
    /// <param name="anlagenBxp">Programmiergeraet Entity, das eine Kopie von bxpDto sein soll </param>
    /// <returns>aktualisiertes DTO aus der aktuellen Anlage</returns>
    public abstract Task<ProgrammiergeraetDTO> ModifyProgrammiergeraetOnAnlageAsync(
        IProgrammiergeraeteManager programmiergeraeteManager, INetzwerkKonfigurationManager netzwerkKonfigurationManager, IBlueControlPrincipal principal,
        ProgrammiergeraetDTO bxpDto, Programmiergeraet? anlagenBxp = null);

    /// <summary>
    /// Methode zum Hinzufügen bzw. Aktualisieren eines Programmiergeräts in der aktuellen Anlage.
    /// </summary>
    /// <param name="principal"> der Login Informationen vom aktuellen Anfrage </param>
    /// <param name="bxpDto"> Programmiergeraet DTO das in der aktuellen Anlage aktualisiered werden soll </param>
    /// <param name="zuErstVersuchen"> Die Zugriffsberechtigung, mit der die Konfiguration per Einstellungsqueue zuerst versucht wird (InterneZugriffsberechtigung oder RfidBasierteZugriffsberchtigung) </param>
    /// <returns> aktualisiertes DTO aus der aktuellen Anlage </returns>
    protected abstract Task<ProgrammiergeraetDTO> ModifyProgrammiergeraetOnCurrentAnlageAsync(IBlueControlPrincipal principal,
        ProgrammiergeraetDTO bxpDto, ProgrammiergeraetKonfigZugriff zuErstVersuchen);

    protected ProgrammiergeraeteControllerWorker(IApiEnvironment apiEnvironment, IProgrammiergeraeteManager manager,IAnlagenManager anlagenManager)
    {
        _anlagenManager = anlagenManager;
        ApiEnvironment = apiEnvironment;

        ProgrammiergeraeteManager = manager;
    }

    /// <summary>
    ///     Methode zum hin zufügen bzw Aktuallisieren eines BXPs in der aktuellen Anlage, sowie kopieren/aktuallisieren des
    ///     BXPs
    ///     in anderen Anlagen, wenn der BXP Anlagenübergreifend eingestellt ist. Dabei wird sichergestellt, dass Änderungen in
    ///     anderen
    ///     Anlagen in einer Transaktion abgelegt werden. Hinweis: Der Benutzer, der in den anderen anlagen den BXP hinzufügt
    ///     wird auf den eingeloggten Administrator gesetzt.
    /// </summary>
    /// <param name="principal">der Login Informationen vom aktuellen Anfrage</param>
    /// <param name="bxpDto">Programmiergeraet DTO das in der aktuellen Anlage aktualisiered werden soll</param>
    /// <param name="zuErstVersuchen">
    /// Die Zugriffsberechtigung, mit der die Konfiguration in der aktuellen Anlage zuerst versucht wird.
    /// </param>
    /// <returns>aktualisiertes DTO aus der aktuellen Anlage</returns>
    public async Task<ProgrammiergeraetDTO> ModifyProgrammiergeraetAsync(IBlueControlPrincipal? principal,ProgrammiergeraetDTO bxpDto, ProgrammiergeraetKonfigZugriff zuErstVersuchen)
    {
        // One transaction per other site is collected so that all of them can be committed or
        // rolled back together at the end.
        List<IDbContextTransaction> anlagenTransactionList = new List<IDbContextTransaction>();
        List<IDbContextTransaction> committedTransactionList = new List<IDbContextTransaction>();

        // Each per-site environment is kept here so it can be disposed in finally, after its
        // transaction has been committed or rolled back.
        List<IAsyncDisposable> disposables = new List<IAsyncDisposable>();

        var dbTransaction = await ApiEnvironment.DbContext.Database.BeginTransactionAsync();
        try
        {
            //Änderungen an der aktuellen Anlage durchführen
            bxpDto = await ModifyProgrammiergeraetOnCurrentAnlageAsync(principal, bxpDto, zuErstVersuchen);
            //Anlagenübergreifende Programmiergeräte in anderen Anlagen aktuallisieren
            if (bxpDto.Anlagenuebergreifend)
            {
                var currentAnlage = ApiEnvironment.GetAnlage();
                var anlagenList = await _anlagenManager.GetListAsync();
                foreach (var anlage in anlagenList)
                    if (anlage.Id != currentAnlage.Id)
                    {
                        var anlagenApiEnvironment = SystemApiEnvironment.ForAnlage(ApiEnvironment, anlage);
                        disposables.Add(anlagenApiEnvironment);
                        //Anlagenübergreifendes Programmiergeraet in anderen Anlagen ändern
                        var anlagenProgrammiergeraeteManager =
                            anlagenApiEnvironment.ResolveService<IProgrammiergeraeteManager>();
                        var anlagenNetzwerkKonfigurationManager =
                            anlagenApiEnvironment.ResolveService<INetzwerkKonfigurationManager>();
                        var anlagenBxp = await anlagenProgrammiergeraeteManager.GetByLanbeNexAsync(bxpDto.LanbeNex);
                        // The device is looked up by LanbeNex before the transaction starts. When it
                        // is null, the device is absent in that site and the subclass decides
                        // whether to create it.
                        var transaction = await anlagenApiEnvironment.DbContext.Database.BeginTransactionAsync();
                        anlagenTransactionList.Add(transaction);
                        await ModifyProgrammiergeraetOnAnlageAsync(anlagenProgrammiergeraeteManager, anlagenNetzwerkKonfigurationManager, anlagenApiEnvironment.GetUserPrincipal(), bxpDto, anlagenBxp);
                    }

                // The other sites are committed before the current site. If a later commit fails,
                // sites that were already committed stay changed, because a rollback after commit
                // does not undo them.
                foreach (var transaction in anlagenTransactionList)
                {
                    await transaction.CommitAsync();
                    committedTransactionList.Add(transaction);
                }
            }

            await dbTransaction.CommitAsync();
            return bxpDto;
        }
        catch
        {
            // When the shared flag comes from the DTO returned by the subclass, foreign
            // transactions exist only if that flag was set. If the subclass throws, bxpDto still
            // holds the input value.
            if (bxpDto.Anlagenuebergreifend)
                foreach (var transaction in anlagenTransactionList)
                    if (!committedTransactionList.Contains(transaction))
                        await transaction.RollbackAsync();

            await dbTransaction.RollbackAsync();
            throw;
        }
        finally
        {
            // The per-site environments are disposed before the main transaction, on both the
            // success and the error path.
            foreach (var disposable in disposables) await disposable.DisposeAsync();

            await dbTransaction.DisposeAsync();
        }
    }
}

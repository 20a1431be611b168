/*
 * Door manager for CSV imports that gives each new door the next free door number when the
 * TuernummerAutoIncrement system setting is on. The setting is read once in the constructor.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

public class TuerenCsvImportManager : TuerenManager
{
    private readonly bool _tuernummerAutoIncrement;

    // Cache für den maximalen Tuernummer-Wert
    private int? _lastMaxTuernummer;

    public TuerenCsvImportManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
    {
        _tuernummerAutoIncrement = apiEnvironment.ResolveService<ISystemeinstellungenManager>().GetSystemeinstellungen().TuernummerAutoIncrement;
    }

    protected override async Task AutoInkrementTuernummerIfNeededAsync(Tuer entity)
    {
        // Nur ausführen, wenn die Systemeinstellung dies erlaubt
        if (!_tuernummerAutoIncrement)
            return;

        int lastMaxTuernummer;
        // On the first call, the highest door number is read from the database; an empty table
        // gives 0. Later calls use the cached value. For example, a stored maximum of 41 yields
        // 42, then 43.
        if (_lastMaxTuernummer == null)
        {
            // Lese den aktuell höchsten Tuernummer-Wert einmalig aus der Datenbank
            lastMaxTuernummer = await EntityDbSet.MaxAsync(tuer => tuer.Tuernummer) ?? 0;
            _lastMaxTuernummer = lastMaxTuernummer;
        }
        else
        {
            lastMaxTuernummer = _lastMaxTuernummer.Value;
        }

        // The cache holds the number just assigned, so the next call continues from it.
        _lastMaxTuernummer = lastMaxTuernummer + 1;
        entity.Tuernummer = _lastMaxTuernummer;
    }

}

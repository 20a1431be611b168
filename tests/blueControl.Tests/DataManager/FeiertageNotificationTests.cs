/*
 * Reads the notification list and checks the notice about door components that still wait for a
 * holiday update. Three components are built: one with a holiday time and two open holiday
 * transactions, one whose holiday transaction is done, and one with an open holiday transaction
 * but no holiday time. Only the first should count, and only once.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using static blueControlAPI.Helper.GlobalEnums;
using Xunit;

namespace blueControl.Tests.DataManager;

/// <summary>
/// The holiday notice of the notification list (NotificationManager over every registered provider, here
/// FeiertageNotificationProvider): door components with a holiday time that still wait on an open holiday transaction.
/// </summary>
public class FeiertageNotificationTests
{
    [Fact]
    public async Task CountsEachComponentWithAnOpenHolidayTransactionOnce()
    {
        await using var program = new ProgramServicesOnSqlite();
        var wartend = Komponente(feiertagZeit: true);
        var erledigt = Komponente(feiertagZeit: true);
        var ohneFeiertagZeit = Komponente(feiertagZeit: false);
        // The waiting component has two open holiday transactions of different types and still
        // counts once. The done component's open transaction is not a holiday one. The third
        // component has no holiday time, so it does not count either.
        await program.AddAsync(wartend.Tk, wartend.Aktor, erledigt.Tk, erledigt.Aktor, ohneFeiertagZeit.Tk, ohneFeiertagZeit.Aktor,
            Transaktion(wartend.Aktor, TransaktionsTyp.DownFeiertagSondertag, TransaktionsStatus.Offen),
            Transaktion(wartend.Aktor, TransaktionsTyp.DownFeiertagRegion, TransaktionsStatus.Offen),
            Transaktion(erledigt.Aktor, TransaktionsTyp.DownFeiertagSondertag, TransaktionsStatus.Abgeschlossen),
            Transaktion(erledigt.Aktor, TransaktionsTyp.DownZeitprofil, TransaktionsStatus.Offen),
            Transaktion(ohneFeiertagZeit.Aktor, TransaktionsTyp.DownFeiertagSondertag, TransaktionsStatus.Offen));

        var notifications = await program.ApiEnvironment.ResolveService<INotificationManager>().GetNotificationsAsync();

        var notice = Assert.Single(notifications, n => n.Type == NotificationType.DoorComponentsNeedDayChangeUpdate);
        // Of the three components only the waiting one meets both conditions, so the count is 1.
        Assert.Equal(1, notice.Count);
    }

    private static (Tuerkomponente Tk, Aktor Aktor) Komponente(bool feiertagZeit)
    {
        // A null LetzteFeiertagZeit means the component has no holiday time.
        var tk = new Tuerkomponente { LetzteFeiertagZeit = feiertagZeit ? new DateTime(2026, 12, 1) : null };
        return (tk, new Aktor { Tuerkomponente = tk });
    }

    private static Transaktion Transaktion(Aktor aktor, TransaktionsTyp typ, TransaktionsStatus status) =>
        new() { Aktor = aktor, Transaktionstyp = typ, Transaktionsstatus = status };
}

/*
 * Drives the alarm manager the way the PIN event handler and the acknowledgement endpoint do. Two
 * identical silent alarms a minute apart are raised and merged into one open alarm. That alarm
 * shows up as a red alarm notice. Acknowledging it moves it from the open list to the acknowledged
 * list. It also records an AlarmQuittiert alarm pointing at it and removes the notice.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using static blueControlAPI.Helper.GlobalEnums;
using Xunit;

namespace blueControl.Tests.DataManager;

/// <summary>
/// An alarm raised as the PIN event handler raises it (IAlarmeManager.AlarmEventAsync), acknowledged as
/// AlarmeController's alarmQuittierung does it (GetByIdsExternalAsync, AlarmQuittierungAsync): the open-alarm list
/// (GetAlarmeAsync with quittiert) and the alarm notice (AlarmeNotificationProvider) follow it.
/// </summary>
public class AlarmeTests
{
    [Fact]
    public async Task RepeatedAlarmMergesIsCountedAndLeavesTheOpenListWhenAcknowledged()
    {
        await using var program = new ProgramServicesOnSqlite();
        var benutzer = new Benutzer { BenutzerName = "system", NameKurz = "SY", Systembenutzer = true, Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } };
        var tk = new Tuerkomponente();
        // A null AufbuchintervallId leaves the medium without a top-up interval.
        var medium = new Schliessmedium { AufbuchintervallId = null };
        // Both alarm types need an active setting with acknowledgement; the red urgency of the
        // silent alarm is what the notice is expected to report as Danger.
        await program.AddAsync(benutzer, tk, medium,
            Einstellung(Alarmtypen.StillerAlarm, Alarmdringlichkeiten.Rot),
            Einstellung(Alarmtypen.AlarmQuittiert, Alarmdringlichkeiten.Default));
        // The acknowledging user is taken from the environment's user, and the assertion on
        // BenutzerAlarmQuittiertId checks for it.
        program.ApiEnvironment.SetUser(benutzer);
        var manager = program.ApiEnvironment.ResolveService<IAlarmeManager>();
        var zeit = new DateTime(2026, 12, 14, 9, 0, 0, DateTimeKind.Utc);

        // Same type, component and medium twice, one minute apart: the second call merges into the
        // first alarm instead of adding a row.
        await manager.AlarmEventAsync(Alarmtypen.StillerAlarm, tk.Id, medium.Id, null, string.Empty, zeit);
        await manager.AlarmEventAsync(Alarmtypen.StillerAlarm, tk.Id, medium.Id, null, string.Empty, zeit.AddMinutes(1));

        var offen = Assert.Single(await manager.GetAlarmeAsync([Alarmtypen.StillerAlarm], null, null, false));
        // After the merge the alarm carries the later time, and its counter is 1 rather than 2.
        Assert.Equal(zeit.AddMinutes(1), offen.AlarmUhrzeit);
        Assert.Equal(1, offen.Alarmzaehler);
        // One alarm notice whose count is the single open alarm, not the two raised events.
        var notice = Assert.Single(await NoticesAsync(program), n => n.Type == NotificationType.Alarm);
        Assert.Equal(1, notice.Count);
        Assert.Equal(NotificationSeverity.Danger, notice.Severity);

        // The lookup returns a dictionary, and its values are passed on as a read-only list.
        var alarme = await manager.GetByIdsExternalAsync(new HashSet<long> { offen.Id });
        await manager.AlarmQuittierungAsync(alarme.Values.AsReadOnly());

        // The fourth argument selects open (false) or acknowledged (true) alarms.
        Assert.Empty(await manager.GetAlarmeAsync([Alarmtypen.StillerAlarm], null, null, false));
        var quittiert = Assert.Single(await manager.GetAlarmeAsync([Alarmtypen.StillerAlarm], null, null, true));
        Assert.Equal(benutzer.Id, quittiert.BenutzerAlarmQuittiertId);
        // The acknowledgement is recorded as its own alarm referring to the acknowledged one.
        Assert.Single(await manager.GetAlarmeAsync([Alarmtypen.AlarmQuittiert], null, offen.Id, null));
        Assert.DoesNotContain(await NoticesAsync(program), n => n.Type == NotificationType.Alarm);
    }

    /// <summary>
    /// Every setting is active, shown on the dashboard and needs acknowledgement; only type and
    /// urgency vary.
    /// </summary>
    private static AlarmEinstellung Einstellung(Alarmtypen typ, Alarmdringlichkeiten dringlichkeit) =>
        new() { Alarmtyp = typ, AlarmActive = true, ShowInDashboard = true, Quittierung = true, Dringlichkeit = dringlichkeit };

    /// <summary>
    /// Reads the whole notification list, so the assertions pick alarm notices out by type.
    /// </summary>
    private static Task<List<NotificationDTO>> NoticesAsync(ProgramServicesOnSqlite program) =>
        program.ApiEnvironment.ResolveService<INotificationManager>().GetNotificationsAsync();
}

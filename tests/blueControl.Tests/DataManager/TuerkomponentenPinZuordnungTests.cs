/*
 * Two booking readers are stored that differ only in being active, each with a PIN-checking touch
 * terminal, one actuator and the same communication device. Both assignment lists the manager
 * offers are then read, and each must hold just the active reader, paired with its actuator. The
 * device is saved before the readers are built, because Leser copies its Id.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using Xunit;

namespace blueControl.Tests.DataManager;

/// <summary>
/// The booking readers with a touch terminal whose PIN check is on, as the locker name and PIN jobs of
/// TransaktionenWorker read them (TuerkomponentenManager's transaction assignment infos): only active readers with a
/// communication device count.
/// </summary>
public class TuerkomponentenPinZuordnungTests
{
    [Fact]
    public async Task ActiveBookingReadersWithPinCheckAreListedWithTheirFirstActor()
    {
        await using var program = new ProgramServicesOnSqlite();
        var geraet = new Kommunikationsgeraet { Bezeichnung = "Empfang", IpOrHost = "10.0.0.1", Port = 4001 };
        // Saving first gives the device its database Id; a device left unsaved would leave
        // KommunikationsgeraetId unset on both readers.
        await program.AddAsync(geraet);
        var aktiv = Leser(geraet, aktiv: true);
        var inaktiv = Leser(geraet, aktiv: false);
        await program.AddAsync(aktiv.Tk, aktiv.Aktor, inaktiv.Tk, inaktiv.Aktor);
        var manager = program.ApiEnvironment.ResolveService<ITuerkomponentenManager>();

        // Assert.Single fails on an empty list as well as on one that also holds the inactive
        // reader.
        var mitTouchTerminal = Assert.Single(await manager.GetAktiveAufbuchleserWithTouchTerminalTransaktionZuordnungInfosAsync());
        var mitPinPruefung = Assert.Single(await manager.GetAktiveAufbuchleserUndOnlineleserMitAktiverPinPruefungZuordnungInfosAsync());

        Assert.Equal((aktiv.Tk.Id, aktiv.Aktor.Id), (mitTouchTerminal.TuerkomponenteId, mitTouchTerminal.FirstAktorId));
        Assert.Equal((aktiv.Tk.Id, aktiv.Aktor.Id), (mitPinPruefung.TuerkomponenteId, mitPinPruefung.FirstAktorId));
    }

    /// <summary>
    /// Builds the unsaved reader with its single actuator; AddAsync stores both.
    /// </summary>
    private static (Tuerkomponente Tk, Aktor Aktor) Leser(Kommunikationsgeraet geraet, bool aktiv)
    {
        var tk = new Tuerkomponente
        {
            Bauform = TuerkomponenteDTO.Bauformen.Aufbuchleser, OnlineKomponente = true, Aktiv = aktiv, Defekt = false, Depot = false,
            KommunikationsgeraetId = geraet.Id, TouchTerminal = new TouchTerminal { PinCodeActive = true },
        };
        // Actuator number 1 is the component's only actuator, so it is the one the lists report as
        // first.
        return (tk, new Aktor { Tuerkomponente = tk, Aktornummer = 1 });
    }
}

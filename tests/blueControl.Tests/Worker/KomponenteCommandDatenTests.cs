using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Worker;
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Xunit;
using static blueControlAPI.Helper.GlobalEnums;
using MemoryIntern = blueControlAPI.Resources.ApiStructs.Door.CmdList.MemoryIntern;

namespace blueControl.Tests.Worker;

/// <summary>
/// The command a component setting becomes when it is sent (TransaktionenDatenWorker.ErzeugeCommandDatenAsync, as
/// TransaktionenWorker hands a programming device its transactions): the door name after a rename
/// (ErzeugeKomponentenTuerbezeichnungTransaktionenAsync) and the relay's default state after a component update
/// (CreateKomponenteTransactionsAsync), each written at the setting's address.
/// </summary>
public class KomponenteCommandDatenTests
{
    [Fact]
    public async Task SettingIsWrittenAtItsAddress()
    {
        await using var program = new ProgramServicesOnSqlite();
        var standort = new Standort { Region = new Region { Land = new Land() } };
        var tuer = new Tuer { Tuername = "Lager Süd", Standort = standort };
        var tk = new Tuerkomponente { Tuer = tuer, KomponentenId = 7, LanbeNex = 4711, Bauform = TuerkomponenteDTO.Bauformen.Offlineleser };
        var aktor = new Aktor { Tuerkomponente = tk, Aktornummer = 1, KonfigurationCbNr = AktorDTO.AktorKonfiguration.NormallyClosed };
        // The principal's user (Id 1), who creates the transactions.
        await program.AddAsync(new Benutzer { BenutzerName = "system", NameKurz = "SY", Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } },
            standort.Region.Land, standort.Region, standort, tuer, tk, aktor);
        var env = program.ApiEnvironment;
        var worker = new TransaktionenWorker(env);
        var tkManager = DispatchProxy.Create<ITuerkomponentenManager, ManagerOnSqlite>();
        ((ManagerOnSqlite)(object)tkManager).Inner = env.ResolveService<ITuerkomponentenManager>();
        ((ManagerOnSqlite)(object)tkManager).Mapper = env.Mapper;

        async Task<PgCommand> Command(Transaktion transaktion)
        {
            var (ok, commands) = await new TransaktionenDatenWorker(env.Mapper).ErzeugeCommandDatenAsync(env, transaktion, tkManager, 1800);
            Assert.True(ok);
            return Assert.Single(commands);
        }

        Assert.True(await worker.ErzeugeKomponentenTuerbezeichnungTransaktionenAsync(tuer, []));
        var name = Assert.IsType<MemoryIntern.WriteAppData.CmdData>((await Command(await program.Db.Transaktionen.SingleAsync())).DataCommand);
        Assert.Equal(959, name.ByteOffset);
        Assert.Equal([.. "Lager Süd"u8, .. new byte[50]], name.Data);

        // The reader's relay 1 now starts closed: its default state goes to the device data.
        var alt = new Tuerkomponente { Bauform = tk.Bauform, KomponentenId = 7, AktorenList = [new AktorDTO { KonfigurationCbNr = AktorDTO.AktorKonfiguration.NormallyOpen }] };
        var neu = new Tuerkomponente { Bauform = tk.Bauform, KomponentenId = 7, AktorenList = [new AktorDTO { KonfigurationCbNr = AktorDTO.AktorKonfiguration.NormallyClosed }] };
        var transaktion = Assert.Single(await worker.CreateKomponenteTransactionsAsync(alt, neu, aktor.Id, 0).ToListAsync());
        Assert.Equal((int)DownKomponenteTransaktionsArt.DefaultStatusAktor1, transaktion.TransaktionsArt);
        var relais = Assert.IsType<MemoryIntern.WriteDeviceData.CmdData>((await Command(transaktion)).DataCommand);
        Assert.Equal(164, relais.ByteOffset);
        Assert.Equal([1], relais.Data);
    }

    /// <summary>
    /// The program's component manager; the component of an actor is read as entity and mapped, since its DTO
    /// projection (GetByAktorId) needs SQL APPLY, which SQLite lacks.
    /// </summary>
    public class ManagerOnSqlite : DispatchProxy
    {
        internal ITuerkomponentenManager Inner;
        internal AutoMapper.IMapper Mapper;

        protected override object Invoke(MethodInfo method, object[] args) => method.Name == nameof(ITuerkomponentenManager.GetByAktorId)
            ? Mapper.Map<TuerkomponenteDTO>(Inner.GetKomponenteByAktorId((long)args[0]))
            : method.Invoke(Inner, args);
    }
}

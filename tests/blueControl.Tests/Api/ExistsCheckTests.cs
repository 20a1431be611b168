/*
 * Checks the name-exists check for departments directly on its controller, over a program stored
 * in SQLite. A name no department has comes back with no id and false; a stored name comes back
 * with that department's id and true.
 */
using blueControlAPI.ApiControllers;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using Xunit;

namespace blueControl.Tests.Api;

/// <summary>
/// A name checked as POST api/abteilungen/exists/Bezeichnung does (AbteilungenController.IsBezeichnungInUseAsync over
/// IQueryableMethods.GetIdWithFilterAsync), as every exists check of the front end does.
/// </summary>
public class ExistsCheckTests
{
    [Fact]
    public async Task FreeNameIsNotInUseAndAUsedOneIsWithItsId()
    {
        await using var program = new ProgramServicesOnSqlite();
        var einkauf = new Abteilung { Bezeichnung = "Einkauf" };
        await program.AddAsync(einkauf);
        var controller = new AbteilungenController(program.ApiEnvironment, program.ApiEnvironment.ResolveService<IAbteilungenManager>());

        var frei = (await controller.IsBezeichnungInUseAsync(new("Vertrieb"), default)).Value;
        var belegt = (await controller.IsBezeichnungInUseAsync(new("Einkauf"), default)).Value;

        // Each result holds the checked name, the id of the matching row or null, and whether the
        // name is taken.
        Assert.Equal(new UniqueCheckResultDTO<string>("Vertrieb", null, false), frei);
        Assert.Equal(new UniqueCheckResultDTO<string>("Einkauf", einkauf.Id, true), belegt);
    }
}

using System.Text.Json;
using blueControlAPI.ApiControllers;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.DbColumnEncryption.Providers;
using blueControlAPI.Interface.DataManager;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Xunit;

namespace blueControl.Tests.DataManager;

/// <summary>
/// The tenant list as GET api/mandanten asks the database for it: the manager's GetItemsAsync projects the tenants
/// with the program's mapper into MandantDTO, with their person and door filters read from the JSON filter columns.
/// It is translated for SQL Server, the program's database, and not run: SQLite, the tests' stand-in, lacks the
/// SQL APPLY that reading a JSON column's rows takes. The answer is written with the controllers' JSON context.
/// </summary>
public class MandantenListeTests
{
    [Fact]
    public async Task TenantListIsTranslatedForSqlServerWithBothFilterColumns()
    {
        await using var program = new ProgramServicesOnSqlite();
        var options = new DbContextOptionsBuilder<ApiDbContext>().UseSqlServer("Server=localhost,1433");
        ((IDbContextOptionsBuilderInfrastructure)options).AddOrUpdateExtension(new UnitTestOptionsExtension());
        await using var db = new ApiDbContext(options.Options, TimeProvider.System, new NoDbColumnEncryptionProvider());

        var sql = program.ApiEnvironment.Mapper.ProjectTo<MandantDTO>(db.Mandanten.OrderBy(m => m.Bezeichnung)).Skip(0).Take(20).ToQueryString();

        Assert.Contains("[personen_filter]", sql);
        Assert.Contains("[tueren_filter]", sql);
    }

    [Fact]
    public async Task TenantListAnswerHoldsTheTenantWithItsPersonAndDoorFilters()
    {
        await using var program = new ProgramServicesOnSqlite();
        var firma = new Firma();
        var mandant = new Mandant { Bezeichnung = "Mieter", UnternehmenId = 0, Unternehmen = firma, PersonenFilter = [new([new(PersonDTO.MandantenFilterFeldId.Abteilung, [7])])] };
        await program.AddAsync(firma, mandant);
        var dto = await program.ApiEnvironment.ResolveService<IMandantenManager>().GetByIdDtoAsync(mandant.Id);

        var json = JsonSerializer.Serialize(new PagedResult<MandantDTO>([dto], 0, 0, 1), FrontendControllerSerializerContext.Default.PagedResultMandantDTO);

        var tenant = JsonDocument.Parse(json).RootElement.GetProperty("data")[0];
        Assert.Equal("Mieter", tenant.GetProperty("bezeichnung").GetString());
        Assert.Contains(tenant.GetProperty("personenFilter")[0].GetProperty("filter").EnumerateArray(), p => p.GetProperty("feld").GetInt32() == (int)PersonDTO.MandantenFilterFeldId.Abteilung);
        Assert.Equal((int)TuerDTO.MandantenFilterFeldId.Standort, tenant.GetProperty("tuerenFilter")[0].GetProperty("filter")[0].GetProperty("feld").GetInt32());
    }
}

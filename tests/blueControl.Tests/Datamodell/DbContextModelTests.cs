using blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext;
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace blueControl.Tests.Datamodell;

/// <summary>
/// EF Core builds and validates both models from the entities and the contexts' configuration;
/// no database is opened.
/// </summary>
public class DbContextModelTests
{
    [Fact]
    public void ApiDbContextModelMapsGroupPermissionToItsPermissionGroup()
    {
        using var context = ApiDbContext.CreateInstance(null, "Server=localhost", null, TimeProvider.System);

        // EventManager filters group permissions by their permission group (and LDAP/Entra mappings on it).
        var gruppenschliessung = context.Model.FindEntityType(typeof(Gruppenschliessung));
        Assert.NotNull(gruppenschliessung);
        var fk = Assert.Single(gruppenschliessung.GetForeignKeys(), f => f.PrincipalEntityType.ClrType == typeof(Berechtigungsgruppe));
        Assert.Equal(nameof(Gruppenschliessung.BerechtigungsgruppeId), Assert.Single(fk.Properties).Name);
        Assert.Equal(DeleteBehavior.Restrict, fk.DeleteBehavior);
        Assert.Equal("tblGruppenschliessungen", gruppenschliessung.GetTableName());
    }

    [Fact]
    public void AvDbContextModelKeepsPlantNumberUnique()
    {
        var options = new DbContextOptionsBuilder<AvDbContext>().UseSqlServer("Server=localhost").Options;
        using var context = new AvDbContext(options, TimeProvider.System);

        // The plant manager looks plants up by their number, which the index keeps unique.
        var anlage = context.Model.FindEntityType(typeof(Anlage));
        Assert.NotNull(anlage);
        var index = Assert.Single(anlage.GetIndexes(), i => i.Properties.Count == 1 && i.Properties[0].Name == nameof(Anlage.Anlagennummer));
        Assert.True(index.IsUnique);
        Assert.Equal("UQ_tblAnlagen_Anlagennummer", index.GetDatabaseName());
    }
}

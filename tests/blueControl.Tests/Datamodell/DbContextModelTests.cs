using blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext;
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace blueControl.Tests.Datamodell;

/// <summary>
/// EF Core builds and validates both models from the entities and the contexts' configuration;
/// no database is opened. The API context runs as under unit tests, so its seed data (which reads
/// the translation files) stays out.
/// </summary>
public class DbContextModelTests
{
    [Fact]
    public void ApiDbContextModelMapsGroupPermissionToItsPermissionGroup()
    {
        var builder = new DbContextOptionsBuilder<ApiDbContext>();
        ((IDbContextOptionsBuilderInfrastructure)builder).AddOrUpdateExtension(new UnitTestExtension());
        using var context = ApiDbContext.CreateInstance(builder.Options, "Server=localhost", null, TimeProvider.System);
        Assert.True(context.UnitTestActive());

        // EventManager filters group permissions by their permission group (and LDAP/Entra mappings on it).
        var gruppenschliessung = context.Model.FindEntityType(typeof(Gruppenschliessung));
        Assert.NotNull(gruppenschliessung);
        var fk = Assert.Single(gruppenschliessung.GetForeignKeys(), f => f.PrincipalEntityType.ClrType == typeof(Berechtigungsgruppe));
        Assert.Equal(nameof(Gruppenschliessung.BerechtigungsgruppeId), Assert.Single(fk.Properties).Name);
        Assert.Equal(DeleteBehavior.Restrict, fk.DeleteBehavior);
        Assert.Equal("tblGruppenschliessungen", gruppenschliessung.GetTableName());
    }

    [Fact]
    public void ApiDbContextSeedsFieldControlOfEachFieldOfAnObject()
    {
        // The program's context (not under unit tests) builds its model with the seed rows.
        var options = new DbContextOptionsBuilder<ApiDbContext>().Options;
        using var context = ApiDbContext.CreateInstance(options, "Server=localhost", null, TimeProvider.System);
        Assert.False(context.UnitTestActive());

        var person = context.GetService<IDesignTimeModel>().Model.FindEntityType(typeof(Feldsteuerung))!.GetSeedData()
            .Where(row => (FeldsteuerungDTO.FeldsteuerungObjektId)row[nameof(Feldsteuerung.ObjektId)] == FeldsteuerungDTO.FeldsteuerungObjektId.Person)
            .OrderBy(row => (long)row[nameof(Feldsteuerung.FeldId)])
            .ToList();
        // One row per field of the person DTO, keyed as the seed's row builder numbers persons (field + 1), with the
        // entity's defaults: in no view and no edition.
        Assert.Equal(Enum.GetValues<PersonDTO.FeldId>().Select(f => ((long)f, (long)f + 1, f.ToString())),
            person.Select(row => ((long)row[nameof(Feldsteuerung.FeldId)], (long)row[nameof(Feldsteuerung.Id)], (string)row[nameof(Feldsteuerung.FeldBezeichnung)])));
        Assert.All(person, row => Assert.False((bool)row[nameof(Feldsteuerung.Liste)] || (bool)row[nameof(Feldsteuerung.Pflicht)] || (bool)row[nameof(Feldsteuerung.Basic)]));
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

    [Fact]
    public void AvDbContextModelEqualsItsMigrationSnapshot()
    {
        var options = new DbContextOptionsBuilder<AvDbContext>().UseSqlServer("Server=localhost").Options;
        using var context = new AvDbContext(options, TimeProvider.System);

        // The start's MigrateAsync refuses a model that differs from AvDbContextModelSnapshot (PendingModelChangesWarning).
        Assert.False(context.Database.HasPendingModelChanges());
    }

    private sealed class UnitTestExtension : ITestExtension
    {
        private DbContextOptionsExtensionInfo _info;
        public bool IsUnitTest => true;
        public DbContextOptionsExtensionInfo Info => _info ??= new ExtensionInfo(this);
        public void ApplyServices(IServiceCollection services) { }
        public void Validate(IDbContextOptions options) { }

        private sealed class ExtensionInfo(IDbContextOptionsExtension extension) : DbContextOptionsExtensionInfo(extension)
        {
            public override bool IsDatabaseProvider => false;
            public override string LogFragment => "UnitTest ";
            public override int GetServiceProviderHashCode() => 0;
            public override bool ShouldUseSameServiceProvider(DbContextOptionsExtensionInfo other) => other is ExtensionInfo;
            public override void PopulateDebugInfo(IDictionary<string, string> debugInfo) => debugInfo["UnitTest"] = "1";
        }
    }
}

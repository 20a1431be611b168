/*
 * Seeds a SQLite-backed program with a directory connection that maps the directory group "staff"
 * to a permission group, and with a person whose medium is assigned to that group, then runs the
 * program's LDAP worker against the fixture's slapd. One test runs the group import and checks
 * that the assignment survives. The other switches the identifier attribute to mail and checks the
 * person's stored identifier. Each test has its own database but reads the same directory.
 */
using blueControl.Tests.Stubs;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Worker;
using Microsoft.EntityFrameworkCore;
using static blueControlAPI.Helper.GlobalEnums;
using Xunit;

namespace blueControl.Tests.Worker;

/// <summary>
/// A directory connection that imports groups only (no user import) against the slapd of the fixture, whose group
/// "staff" holds the person uid=mmuster, imported earlier with uid as its identifier.
/// </summary>
public class LdapImportTests(SlapdFixture slapd) : IClassFixture<SlapdFixture>
{
    /// <summary>
    /// Stores the whole seed in one AddAsync and returns the connection for the worker, plus the
    /// person and the assignment whose ids the tests read back.
    /// </summary>
    private async Task<(LdapVerbindung, Person, Gruppenschliessung)> SeedAsync(ProgramServicesOnSqlite program)
    {
        var verbindung = new LdapVerbindung
        {
            Bezeichnung = "Firmen-AD", Beschreibung = "", Host = slapd.Host, Port = slapd.Port, BaseDn = SlapdFixture.Suffix,
            UserDn = SlapdFixture.AdminDn, Password = SlapdFixture.AdminPassword, Verschluesselung = LdapVerschluesselung.Keine,
            GroupImportActive = true, UserImportActive = false, GroupObjectClass = "groupOfNames", UserObjectClass = "inetOrgPerson",
            GroupIdentifierAttribute = "cn", UserIdentifierAttribute = "uid",
        };
        var gruppe = new Berechtigungsgruppe { Gruppenbezeichnung = "Belegschaft" };
        // The ids stay 0 because the navigation properties are set, and EF Core fills in the
        // foreign keys when the graph is saved.
        verbindung.GroupMappings.Add(new() { VerbindungId = 0, Verbindung = verbindung, TargetGroupId = 0, TargetGroup = gruppe, SourceGroups = ["staff"] });
        // Seeded as if it had been imported before from this directory, with the uid of the
        // fixture's "staff" member as its identifier.
        var person = new Person { Vorname = "Max", Nachname = "Mustermann", Personenart = PersonDTO.Personenarten.Normal, ExternalSource = "LdapWorker", ExternalIdentifier = "mmuster" };
        var medium = new Schliessmedium { WHSchliessmediumId = 601, LanbeNex = 601, AufbuchintervallId = null, Person = person };
        var zuordnung = new Gruppenschliessung { Schliessmedium = medium, Berechtigungsgruppe = gruppe, Berechtigungsart = BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp1 };
        await program.AddAsync(new Benutzer { BenutzerName = "system", NameKurz = "SY", Systembenutzer = true, Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } },
            gruppe, verbindung, person, medium, zuordnung);
        return (verbindung, person, zuordnung);
    }

    [Fact]
    public async Task GroupImportKeepsTheGroupOfAMemberOfTheMappedGroup()
    {
        await using var program = new ProgramServicesOnSqlite();
        var (verbindung, _, zuordnung) = await SeedAsync(program);

        await program.ApiEnvironment.ResolveService<ILdapWorker>().PerformImportAsync(verbindung);

        // Clearing the tracked entities makes the next query read what the worker saved, not the
        // objects seeded above.
        program.Db.ChangeTracker.Clear();
        // With SingleOrDefaultAsync and ?., a deleted assignment yields null and fails the
        // comparison instead of throwing.
        Assert.Equal(BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp1, (await program.Db.Gruppenschliessungen.SingleOrDefaultAsync(g => g.Id == zuordnung.Id))?.Berechtigungsart);
    }

    [Fact]
    public async Task IdentifierChangeGivesTheMemberTheValueOfTheNewAttribute()
    {
        await using var program = new ProgramServicesOnSqlite();
        var (verbindung, person, _) = await SeedAsync(program);

        await program.ApiEnvironment.ResolveService<ILdapWorker>().PerformUserIdentifierChangeAsync(verbindung, "mail");

        program.Db.ChangeTracker.Clear();
        Assert.Equal("max.mustermann@example.org", (await program.Db.Personen.SingleAsync(p => p.Id == person.Id)).ExternalIdentifier);
    }
}

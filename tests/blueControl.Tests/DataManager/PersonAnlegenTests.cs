/*
 * Creates a person through the person manager and checks the personnel number it gets. Three
 * existing persons hold a numeric number, a non-numeric one and none. The new person, saved
 * without a number, should get the number after the numeric one, padded with leading zeros.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace blueControl.Tests.DataManager;

/// <summary>
/// A person created through IPersonManager.AddAsync with the site's default settings (personnel numbers counted up
/// and filled with leading zeros).
/// </summary>
public class PersonAnlegenTests
{
    [Fact]
    public async Task NewPersonGetsTheNextNumberPastPersonsWithoutANumericOne()
    {
        await using var program = new ProgramServicesOnSqlite();
        await program.AddAsync(new Benutzer { BenutzerName = "admin", NameKurz = "AD", Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } },
            Person("Anna", "7"), Person("Gast", "G-1"), Person("Jan", null));
        var neu = Person("Eva", null);
        // Sets every writable string property left null on the new person to "", so AddAsync gets
        // no null strings apart from those set on purpose.
        foreach (var property in typeof(Person).GetProperties().Where(p => p.PropertyType == typeof(string) && p.CanWrite && p.GetValue(neu) == null))
            property.SetValue(neu, "");

        await program.ApiEnvironment.ResolveService<IPersonManager>().AddAsync(neu, program.ApiEnvironment.GetUserPrincipal());

        program.Db.ChangeTracker.Clear();
        // The highest numeric number is 7, so the next is 8, padded to ten digits.
        Assert.Equal("0000000008", (await program.Db.Personen.SingleAsync(p => p.Vorname == "Eva")).Personalnummer);
    }

    /// <summary>
    /// Every person gets the same surname and the normal kind; only first name and number vary.
    /// </summary>
    private static Person Person(string vorname, string personalnummer) =>
        new() { Vorname = vorname, Nachname = "Berg", Personalnummer = personalnummer, Personenart = PersonDTO.Personenarten.Normal };
}

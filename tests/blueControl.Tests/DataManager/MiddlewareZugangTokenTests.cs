using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper.DbColumnEncryption.Providers;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace blueControl.Tests.DataManager;

/// <summary>
/// The token check of a middleware access as MiddlewareAuthenticationHandler calls it
/// (MiddlewareZugangManager.ValidateTokenAsync), for an access whose token is still stored column-encrypted.
/// </summary>
public class MiddlewareZugangTokenTests
{
    [Fact]
    public async Task AnEncryptedTokenThatCannotBeReadWhileTheDatabaseKeyIsMissingStillLogsInOnceTheKeyIsBack()
    {
        await using var program = new ProgramServicesOnSqlite();
        var datenbankSchluessel = new Aesgcm128DbColumnEncryptionProvider(new byte[16]);
        var token = new string('a', 64);
        var benutzer = new Benutzer { Id = 1, BenutzerName = "erp", NameKurz = "ERP", Benutzergruppe = new Benutzergruppe { Bezeichnung = "Schnittstelle" } };
        await program.AddAsync(benutzer, new MiddlewareZugang { Name = "ERP", Benutzer = benutzer, Aktiv = true, Token = datenbankSchluessel.Encrypt(token) });
        var passwordHasher = new PasswordHasher<MiddlewareZugang>();

        // The context of the installation is built without its database key, e.g. while the key store is not initialized.
        bool ohneSchluessel = await MiddlewareZugangManager.ValidateTokenAsync(program.Db, passwordHasher, await program.Db.MiddlewareZugaenge.SingleAsync(), token);
        program.Db.ChangeTracker.Clear();
        program.Db.DbColumnEncryption = datenbankSchluessel;
        bool mitSchluessel = await MiddlewareZugangManager.ValidateTokenAsync(program.Db, passwordHasher, await program.Db.MiddlewareZugaenge.SingleAsync(), token);

        Assert.Equal((false, true), (ohneSchluessel, mitSchluessel));
    }
}

/*
 * Checks that a salted hash made by CreateWithSalt validates only the exact password, rejecting a
 * case change and null.
 */
using blueControlAPI.Helper.Passwort;
using Xunit;

namespace blueControl.Tests.Helper;

public class PasswordHashTests
{
    [Fact]
    public void SaltedHashValidatesOnlyTheSamePassword()
    {
        var (salt, hash) = Hash.CreateWithSalt("Geheim#2026");

        Assert.True(Hash.Validate("Geheim#2026", salt, hash));
        Assert.False(Hash.Validate("geheim#2026", salt, hash));
        Assert.False(Hash.Validate(null, salt, hash));
    }
}

using AutoMapper;
using AutoMapper.EquivalencyExpression;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Mappings;
using Xunit;

namespace blueControl.Tests.Datamodell;

public class MappingProfilesTests
{
    // Built the way Startup's AddAutoMapper does: collection mappers plus the profiles of the API assembly.
    private readonly IMapper mapper = new MapperConfiguration(config =>
    {
        config.AddCollectionMappers();
        config.AddMaps(typeof(MappingProfiles).Assembly);
    }).CreateMapper();

    [Fact]
    public void BenutzerRoundTripThroughDtoKeepsStoredPassword()
    {
        var benutzer = new Benutzer { BenutzerName = "mmuster", NameKurz = "MM", Nachname = "Muster", Passwort = "hash", Salt = "salt" };

        var dto = mapper.Map<BenutzerDTO>(benutzer);
        dto.Nachname = "Neu";
        mapper.Map(dto, benutzer);

        Assert.Equal("Neu", benutzer.Nachname);
        Assert.Equal("hash", benutzer.Passwort);
        Assert.Equal("salt", benutzer.Salt);
    }

    [Fact]
    public void EntraIdClientSecretIsNeverSentOutAndKeptWhenNotResent()
    {
        var verbindung = new EntraIdVerbindung { TenantId = "t", ClientId = "c", ClientSecret = "geheim" };

        var dto = mapper.Map<EntraIdVerbindungDTO>(verbindung);
        Assert.Equal("", dto.ClientSecret);
        dto.ClientSecret = null;
        dto.ClientId = "c2";
        mapper.Map(dto, verbindung);

        Assert.Equal("c2", verbindung.ClientId);
        Assert.Equal("geheim", verbindung.ClientSecret);
    }
}

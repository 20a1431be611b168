using AutoMapper;
using AutoMapper.EquivalencyExpression;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Mappings;
using Xunit;

namespace blueControl.Tests.Datamodell;

public class MappingProfilesTests
{
    [Fact]
    public void BenutzerRoundTripThroughDtoKeepsStoredPassword()
    {
        // Built the way Startup's AddAutoMapper does: collection mappers plus the profiles of the API assembly.
        var mapper = new MapperConfiguration(config =>
        {
            config.AddCollectionMappers();
            config.AddMaps(typeof(MappingProfiles).Assembly);
        }).CreateMapper();
        var benutzer = new Benutzer { BenutzerName = "mmuster", NameKurz = "MM", Nachname = "Muster", Passwort = "hash", Salt = "salt" };

        var dto = mapper.Map<BenutzerDTO>(benutzer);
        dto.Nachname = "Neu";
        mapper.Map(dto, benutzer);

        Assert.Equal("Neu", benutzer.Nachname);
        Assert.Equal("hash", benutzer.Passwort);
        Assert.Equal("salt", benutzer.Salt);
    }
}

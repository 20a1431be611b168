/*
 * Checks the AutoMapper configuration built from the API's profiles in two ways. Mapping an entity
 * to its DTO and back must keep stored fields the DTO does not carry back, such as the password
 * hash, salt and client secret. Every BaseDataManager subclass must also find the maps it relies
 * on. One static configuration serves the whole class. The reflection test collects every missing
 * map before a single assertion, so one run lists all gaps.
 */
using AutoMapper;
using AutoMapper.EquivalencyExpression;
using AutoMapper.Internal;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Mappings;
using blueControlAPI.Interface.Helper.Authentication;
using Xunit;

namespace blueControl.Tests.Datamodell;

public class MappingProfilesTests
{
    // Built the way Startup's AddAutoMapper does: collection mappers plus the profiles of the API assembly.
    private static readonly MapperConfiguration configuration = new(config =>
    {
        config.AddCollectionMappers();
        config.AddMaps(typeof(MappingProfiles).Assembly);
    });
    /// <summary>
    /// The configuration is built once as a static field; each test instance gets its own mapper
    /// from it.
    /// </summary>
    private readonly IMapper mapper = configuration.CreateMapper();

    // Entities that no job creates from their set DTO through BaseDataManager.AddAsync.
    private static readonly Dictionary<Type, string> NieAusSetDtoAngelegt = new()
    {
        [typeof(Event)] = "events come from the communication server; EventsController only reads",
        [typeof(Firmwareupdate)] = "created by the bundle import from the file",
        [typeof(Kommunikationsgeraet)] = "created from AddConnectionParams; the CRUD Post is NonAction",
        [typeof(ProgrammierAdapter)] = "created by identify; the CRUD Post is NonAction",
        [typeof(ProgrammierkartewechselHistorie)] = "written by the card manager; its controller only reads",
        [typeof(SchliessmediumAktion)] = "written by the managers as entities; its controller only reads",
        [typeof(Systemeinstellungen)] = "one seeded row: AddAsync is a no-op and ReadUpdateController has no Post",
        [typeof(Zkz)] = "created from ZkzAddDTO; the CRUD Post is NonAction",
    };

    [Fact]
    public void BenutzerRoundTripThroughDtoKeepsStoredPassword()
    {
        var benutzer = new Benutzer { BenutzerName = "mmuster", NameKurz = "MM", Nachname = "Muster", Passwort = "hash", Salt = "salt" };

        var dto = mapper.Map<BenutzerDTO>(benutzer);
        dto.Nachname = "Neu";
        // Maps the DTO back onto the same entity instance, so only fields covered by the
        // DTO-to-entity map can change.
        mapper.Map(dto, benutzer);

        Assert.Equal("Neu", benutzer.Nachname);
        // Password and salt survive the round trip, so the reverse map leaves them untouched.
        Assert.Equal("hash", benutzer.Passwort);
        Assert.Equal("salt", benutzer.Salt);
    }

    [Fact]
    public void EntraIdClientSecretIsNeverSentOutAndKeptWhenNotResent()
    {
        var verbindung = new EntraIdVerbindung { TenantId = "t", ClientId = "c", ClientSecret = "geheim" };

        var dto = mapper.Map<EntraIdVerbindungDTO>(verbindung);
        // When the entity is sent out, the secret is blanked to an empty string instead of being
        // copied.
        Assert.Equal("", dto.ClientSecret);
        // null marks the secret as not resent; the entity must keep the value it already stores.
        dto.ClientSecret = null;
        dto.ClientId = "c2";
        mapper.Map(dto, verbindung);

        Assert.Equal("c2", verbindung.ClientId);
        Assert.Equal("geheim", verbindung.ClientSecret);
    }

    [Fact]
    public void EveryDataManagerFindsItsReadAndCreateMaps()
    {
        var missing = new List<string>();
        // Every concrete class of the API assembly is a candidate; classes with no
        // BaseDataManager<,,> in their base chain are skipped below.
        foreach (var manager in typeof(MappingProfiles).Assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract))
        {
            var basis = manager.BaseType;
            // Climbs the base chain to the closed BaseDataManager type, so managers that derive
            // through an intermediate class are still found.
            while (basis is not null && !(basis.IsGenericType && basis.GetGenericTypeDefinition() == typeof(BaseDataManager<,,>)))
                basis = basis.BaseType;
            if (basis is null)
                continue;
            // The generic arguments are, in order, entity, get DTO and set DTO.
            var (entity, getDto, setDto) = (basis.GenericTypeArguments[0], basis.GenericTypeArguments[1], basis.GenericTypeArguments[2]);
            // Every manager needs the read map from entity to get DTO.
            if (configuration.Internal().FindTypeMapFor(entity, getDto) is null)
                missing.Add($"{manager.Name}: {entity.Name} -> {getDto.Name}");
            // AddAsync(TSetDTO) maps the set DTO unless the manager overrides it.
            var addAsync = manager.GetMethod("AddAsync", [setDto, typeof(IBlueControlPrincipal), typeof(bool)]);
            // GetMethod returns the most-derived AddAsync, so DeclaringType equals basis only when
            // no class overrides it and the base version maps the set DTO. A null result also
            // skips the check, as do the entities listed in NieAusSetDtoAngelegt.
            if (addAsync?.DeclaringType == basis && !NieAusSetDtoAngelegt.ContainsKey(entity)
                && configuration.Internal().FindTypeMapFor(setDto, entity) is null)
                missing.Add($"{manager.Name}: {setDto.Name} -> {entity.Name}");
        }

        // All gaps are reported in one failure message, one per line, as manager: source ->
        // target.
        Assert.True(missing.Count == 0, "Missing maps:\n" + string.Join("\n", missing));
    }
}

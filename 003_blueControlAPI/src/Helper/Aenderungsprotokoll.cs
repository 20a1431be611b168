using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using System.Text.Json.Serialization;

namespace blueControlAPI.Helper;

/// <summary>
/// Helper methods related to the Aenderungsprotokoll.
/// </summary>
public static partial class Aenderungsprotokoll
{
    /// <summary>
    /// Placeholder written instead of a value that must not appear in clear text.
    /// </summary>
    internal const string WertMaskiert = "*****";

    /// <summary>
    /// Creates the Aenderungsprotokoll of <typeparamref name="TEntity"/>, under the table id the entity type gives itself.
    /// </summary>
    public static Aenderungsprotokoll<TEntity> For<TEntity>(IApiEnvironment apiEnvironment)
        where TEntity : BaseDataFields, IHasFeldsteuerungObjektId<TEntity>
        => new(apiEnvironment, TEntity.GetFeldsteuerungObjektId());

    /// <summary>
    /// Builds classic index description.
    /// </summary>
    public static string CreateIndexBezeichnung(string icon0, string text0, string icon1, string text1)
    {
        // The four icon and text pairs are stored as one compact JSON string and used as the index
        // caption.
        var mediaBezeichnung = new IndexMediaBezeichnungDto(icon0, text0, icon1, text1);
        // Uses the source-generated context below, so serialization needs no runtime reflection
        // and the output is not indented.
        return System.Text.Json.JsonSerializer.Serialize(mediaBezeichnung, IndexMediaBezeichnungDtoSerializerContext.Default.IndexMediaBezeichnungDto);
    }

    /// <summary>
    /// Context class for serializing and deserializing the object. This class is used by the source generator to
    /// generate the necessary serializer and deserializer code.
    /// </summary>
    [JsonSourceGenerationOptions(
        GenerationMode = JsonSourceGenerationMode.Default,
        WriteIndented = false,
        PropertyNameCaseInsensitive = true,
        AllowTrailingCommas = true)]
    [JsonSerializable(typeof(IndexMediaBezeichnungDto))]
    internal partial class IndexMediaBezeichnungDtoSerializerContext : JsonSerializerContext { }
}

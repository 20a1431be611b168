#pragma warning disable CS0618 // Suppress warnings about obsolete properties throughout the file

namespace blueControlAPI.Helper.Json
{
    [global::System.Text.Json.Serialization.JsonSourceGenerationOptionsAttribute(global::System.Text.Json.JsonSerializerDefaults.Web, NumberHandling = global::System.Text.Json.Serialization.JsonNumberHandling.AllowReadingFromString, PropertyNameCaseInsensitive = true, Converters = new global::System.Type[] { typeof(global::blueControlAPI.Helper.Json.ReadBoolFromBoolOrIntJsonConverter), typeof(global::blueControlAPI.Helper.Json.ReadStringFromNonNegativeNonFractionalNumberJsonConverter) }, RespectNullableAnnotations = true)]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Datamodell.BDE.BdeAufbau))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Datamodell.BDE.BdeImportDaten))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Datamodell.BDE.BdeSignatur))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Datamodell.DTO.SchliessmediumDTO.Bauformen), TypeInfoPropertyName = "SchliessmediumDTO_Bauformen")]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.Bauformen), TypeInfoPropertyName = "TuerkomponenteDTO_Bauformen")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "10.0.15.504")]
    public sealed partial class BdeImportJsonSerializerContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Datamodell.BDE.BdeTuerkomponente> BdeTuerkomponente { get; }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Datamodell.BDE.BdeTuerkomponente> Create_BdeTuerkomponente(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::blueControlAPI.Datamodell.BDE.BdeTuerkomponente>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Datamodell.BDE.BdeTuerkomponente> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::blueControlAPI.Datamodell.BDE.BdeTuerkomponente> objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::blueControlAPI.Datamodell.BDE.BdeTuerkomponente>
                {
                    ObjectCreator = () => new global::blueControlAPI.Datamodell.BDE.BdeTuerkomponente(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => BdeTuerkomponentePropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(global::blueControlAPI.Datamodell.BDE.BdeTuerkomponente).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, global::System.Type.EmptyTypes, null),
                    SerializeHandler = BdeTuerkomponenteSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}

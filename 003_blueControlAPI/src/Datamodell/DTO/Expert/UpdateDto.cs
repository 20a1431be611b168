/*
 * Request body grouping component and touch-terminal parameter updates. Newtonsoft stores each
 * item's .NET type name and uses it to restore the concrete ParameterUpdateDto subtype.
 */
using Newtonsoft.Json;

namespace blueControlAPI.Datamodell.DTO.Expert;

public sealed class UpdateDto
{
    [JsonProperty(ItemTypeNameHandling = TypeNameHandling.All)]
    public List<ParameterUpdateDto> ComponentParameters { get; set; } = [];

    [JsonProperty(ItemTypeNameHandling = TypeNameHandling.All)]
    public List<ParameterUpdateDto> TouchTerminalParameters { get; set; } = [];
}

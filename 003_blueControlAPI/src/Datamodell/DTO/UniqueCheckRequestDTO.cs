using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

/// <param name="QueriedValue">Der zu prüfende Wert</param>
public record UniqueCheckRequestDTO<T>(
    [Required] T QueriedValue
);

using System;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Datamodell.DTO;

public class SchliessmediumKurzDTO
{
    public Int64 Id { get; set; }
    /// <summary>
    /// Nullable here, unlike SchliessmediumDTO.LanbeNex, which defaults to 0.
    /// </summary>
    public Int64? LanbeNex { get; set; }
    public string? Zusatzkennung { get; set;}
    public SchliessmediumDTO.Bauformen? Bauform { get; set; }
}

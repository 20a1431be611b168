namespace blueControlAPI.Datamodell.DTO;

public class PowerSearchResultDTO
{
    public long ObjektId { get; set; }
    public long DatensatzId { get; set; }
    // Teil der nur im gefundenen Datensatz angezeigt wird, kann vom vorigen abweichen, wird nur angezeigt, wenn er verschieden ist
    public string AnzeigetextTeil1 { get; set; } = string.Empty;
    // Teil der immer angezeigt wird.
    public string AnzeigetextTeil2 { get; set; } = string.Empty;

    /// <summary>
    /// Unlike the other two parts, this has no initializer and may be null.
    /// </summary>
    public string AnzeigetextTeil3 { get; set; }

    public int Bauform { get; set; }
    public bool Depot { get; set; }

    public bool Gesperrt { get; set; }
    public bool Defekt { get; set; }
}

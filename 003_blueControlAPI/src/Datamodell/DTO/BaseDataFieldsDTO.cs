/*
 * Base for DTOs carrying an id plus creation and change audit fields, which it can reset or copy
 * from a BaseDataFields entity.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Datamodell.DTO;

public abstract class BaseDataFieldsDTO : IDto
{
    public long Id {get; set;}
    public virtual long? ErstelltBenutzerId { get; set; }
    public virtual DateTime? Erstellt { get; set; }
    public virtual long? GeaendertBenutzerId { get; set; }
    public virtual DateTime? Geaendert { get; set; }

    /// <summary>
    /// Sets Id to 0 and every audit field to null; subclass fields stay untouched.
    /// </summary>
    public void ClearBaseFields()
    {
        Id = 0;
        this.ErstelltBenutzerId = null;
        this.Erstellt = null;
        this.GeaendertBenutzerId = null;
        this.Geaendert = null;
    }
    /// <summary>
    /// Copies Id and the four audit fields; since they are virtual, subclass overrides run.
    /// </summary>
    public void CopyBaseFieldsFrom(BaseDataFields entity)
    {
        this.Id = entity.Id;
        this.ErstelltBenutzerId = entity.ErstelltBenutzerId;
        this.Erstellt = entity.Erstellt;
        this.GeaendertBenutzerId = entity.GeaendertBenutzerId;
        this.Geaendert = entity.Geaendert;
    }
}

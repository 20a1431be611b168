namespace blueControlAPI.Datamodell.Interface;

/// <summary>
/// Marks a data transfer object.
/// </summary>
public interface IDto
{
}

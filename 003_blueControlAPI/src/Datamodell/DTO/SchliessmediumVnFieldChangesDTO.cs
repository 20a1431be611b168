/*
 * Pairs a field name with a quantity; both come from the primary constructor and can be changed
 * afterwards.
 */
namespace blueControlAPI.Datamodell.DTO;

public class SchliessmediumVnFieldChangesDTO(string @field, int quantity)
{
      public string Field { get; set; } = @field;

      public int Quantity { get; set; } = quantity;
}

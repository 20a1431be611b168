/*
 * Immutable record carrying the file name produced by a service export.
 */
namespace blueControlAPI.Datamodell.DTO;
public record ServiceExportResponseDTO(string Filename);

/*
 * Record with three optional byte parts for a system, type and iteration.
 */
namespace blueControlAPI.Datamodell.DTO;

public record HardwareVersionDTO(byte? SystemId, byte? TypeId, byte? IterationId);

/*
 * Immutable record wrapping a read-only list of AvailableUpdateSummaryDTO entries.
 */
using System.Collections.Generic;

namespace blueControlAPI.Datamodell.DTO;

public sealed record ChannelSummaryDTO(
    IReadOnlyList<AvailableUpdateSummaryDTO> Channels
);

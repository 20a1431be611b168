/*
 * Collects import totals for added, updated, deleted and erroneous entries, and lists each error
 * with the record number it affects.
 */
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DTO;

public class ImportResultDTO
{
    public long TotalEntries { get; set; } = 0;

    public long AddedEntries { get; set; } = 0;

    public long UpdatedEntries { get; set; } = 0;

    public long DeletedEntries { get; set; } = 0;

    public long ErroneousEntries { get; set; } = 0;

    public IList<ImportErrorDTO> Errors { get; set; } = [];

    public class ImportErrorDTO
    {
        public required StandardErrorDto Error { get; set; }
        /// <summary>
        /// Stays 0 when no record number is assigned.
        /// </summary>
        public long AffectedRecordNo { get; set; } = 0;
    }
}

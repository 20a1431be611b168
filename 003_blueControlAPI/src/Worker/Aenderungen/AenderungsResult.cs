/*
 * Packs change DTOs and their counts into one result with data, info and paging parts.
 */
using System.Collections.Generic;

using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;

namespace blueControlAPI.Worker.Aenderungen;

public class AenderungsResult
{
    public AenderungsResult(IEnumerable<AenderungDTO> items, int aenderungenCount, int transaktionenCount, int komponentenCount, int totalRecordCount, int totalRecordTransaktionenCount, int onlineSchliessmedien = 0)
    {
        // The spread copies the items into a new list, so later changes to the source sequence do
        // not reach Data.
        Data = [.. items];

        Info = new AenderungsInfo
        {
            AenderungenCount = aenderungenCount,
            TransaktionenCount = transaktionenCount,
            OnlineSchliessmedien = onlineSchliessmedien,
            KomponentenCount = komponentenCount,
            TotalRecordCount = totalRecordCount,
            TotalRecordTransaktionenCount = totalRecordTransaktionenCount,
        };

        // Paging is fixed at one page, page 0 of size 1000, whatever the item count. Only
        // TotalRecordCount is taken from the arguments, and it is the same value written into
        // Info.
        Paging = new PagingInfo
        {
            PageNo = 0,
            PageSize = 1000,
            PageCount = 1,
            TotalRecordCount = totalRecordCount,
        };
    }

    public List<AenderungDTO> Data { get; private set; }

    public AenderungsInfo Info { get; set; }

    public PagingInfo Paging { get; set; }
}

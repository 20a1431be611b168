/*
 * Builds Entity Framework queries over Transaktion rows to count and page a list of changes. Each
 * method starts from the same pending rows: rows that are not Keyadd, Keyremove, Aid, ManualKeyadd
 * or Upload, have TransaktionsArt above zero, and have no later key-type row for the same actor
 * and status. The two count helpers return numbers straight from the database. GetChanges swaps or
 * extends that list with transmitted or manually transmitted rows and with rows of single types
 * named in the filter, then filters, sorts and pages it and collects transaction-type labels. All
 * queries stay deferred until Count, CountAsync or ToList runs them, so every count and every page
 * is its own database round trip.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Worker;
using Microsoft.EntityFrameworkCore;
using ListManagerParameters = blueControlAPI.Datamodell.DTO.AenderungDTO.ListManagerParameters;
using ListQueryParameters = blueControlAPI.Datamodell.DTO.AenderungDTO.ListQueryParameters;

namespace blueControlAPI.Worker.Aenderungen
{
    internal sealed partial class AenderungenWorker : AenderungenWorkerBase, IAenderungenWorker
    {
        /// <summary>
        /// Counts the transmitted side of the list that is added to GetChangesCountQuery when
        /// transmitted changes are included, as GetChanges lists it: an Upload row passes only if
        /// no earlier row of the four key types (Keyadd, Keyremove, Aid, ManualKeyadd) has the same
        /// AktorId and Transaktionsstatus, and a Reset row only if it is the first Reset of its
        /// medium, Aid and TransaktionsArt. No other type is counted.
        /// </summary>
        private async Task<int> GetTransmittedChangesCountQuery(IQueryable<Transaktion> baseQuery)
        {
            // Because && binds tighter than ||, the first Where keeps (a non-key Upload row with
            // no earlier key-type row of the same actor and status) or any Reset row. The second
            // Where passes every non-Reset row unchanged and checks only the Reset rows.
            var changesQuery = baseQuery
                .Where(transaktion =>
                    (
                        transaktion.Transaktionstyp != (int)ServerTransCodes.Keyadd &&
                        transaktion.Transaktionstyp != (int)ServerTransCodes.Keyremove &&
                        transaktion.Transaktionstyp != (int)ServerTransCodes.Aid &&
                        transaktion.Transaktionstyp != (int)ServerTransCodes.ManualKeyadd
                    )
                    &&
                    !baseQuery.Any(f =>
                        f.Id < transaktion.Id &&
                        f.AktorId == transaktion.AktorId &&
                        (
                            f.Transaktionstyp == (int)ServerTransCodes.Keyadd ||
                            f.Transaktionstyp == (int)ServerTransCodes.Keyremove ||
                            f.Transaktionstyp == (int)ServerTransCodes.Aid ||
                            f.Transaktionstyp == (int)ServerTransCodes.ManualKeyadd
                        ) &&
                        f.Transaktionsstatus == transaktion.Transaktionsstatus
                    ) &&
                    transaktion.Transaktionstyp == (int)ServerTransCodes.Upload
                    ||
                    transaktion.Transaktionstyp == (int)ServerTransCodes.Reset)
                .Where(transaktion =>
                    transaktion.Transaktionstyp != (int)ServerTransCodes.Reset
                    ||
                    !baseQuery.Any(f =>
                        f.Id < transaktion.Id &&
                        f.SchliessmediumId == transaktion.SchliessmediumId &&
                        f.Aid == transaktion.Aid &&
                        f.TransaktionsArt == transaktion.TransaktionsArt &&
                        f.Transaktionstyp == (int)ServerTransCodes.Reset
                        )
                );
            // Both filters run as one database count. Example: if actor 4 has a Keyadd with Id 5
            // and status s, an Upload of actor 4 with Id 9 and status s is not counted, while one
            // with Id 3 is counted.
            return await changesQuery.CountAsync();
        }

        /// <summary>
        /// Counts pending changes. Key-type and Upload rows are excluded. A remaining row is also
        /// dropped once a later key-type row exists for the same actor with the same status. For
        /// example, a row with Id 10 is hidden when row 15 is a Keyadd for the same AktorId and
        /// status.
        /// </summary>
        private async Task<int> GetChangesCountQuery(
                bool includeTransmittedChanges, bool? includeChangesInManualTransit, int? mandantenId
            )
        {
            // The outer filter and the Any subquery read the same repository source, so "later
            // row" is judged across all Transaktion rows it returns.
            var baseQuery = Uow.QueryRepository<Transaktion>();
            // Same predicate that GetChanges uses for its own pending query, so the two stay in
            // step only while both are edited together.
            var query = baseQuery
                .Where(t =>
                    t.Transaktionstyp != (int)ServerTransCodes.Keyadd &&
                    t.Transaktionstyp != (int)ServerTransCodes.Keyremove &&
                    t.Transaktionstyp != (int)ServerTransCodes.Aid &&
                    t.Transaktionstyp != (int)ServerTransCodes.ManualKeyadd)
                .Where(f =>
                    !baseQuery.Any(x =>
                        x.Id > f.Id &&
                        x.AktorId == f.AktorId &&
                        (x.Transaktionstyp == (int)ServerTransCodes.Keyadd ||
                         x.Transaktionstyp == (int)ServerTransCodes.Keyremove ||
                         x.Transaktionstyp == (int)ServerTransCodes.Aid ||
                         x.Transaktionstyp == (int)ServerTransCodes.ManualKeyadd) && 
                        x.Transaktionsstatus == f.Transaktionsstatus))
                .Where(t => t.Transaktionstyp != (int)ServerTransCodes.Upload)
                .Where(t => t.TransaktionsArt > 0);

            // Runs the filters as one SQL count and returns the number of pending rows.
            return await query.CountAsync();
        }

        /// <summary>
        /// Returns the pending count, plus the transmitted count when includeTransmittedChanges is
        /// true; mandant is dereferenced for its Id, so it must not be null.
        /// </summary>
        public async Task<int> GetChangesCount(
                bool includeTransmittedChanges, bool? includeChangesInManualTransit, Mandant mandant
            )
        {
            // The two counts are awaited one after the other. The transmitted count gets its own
            // QueryRepository<Transaktion>() source as baseQuery.
            return (await GetChangesCountQuery(includeTransmittedChanges, includeChangesInManualTransit, mandant.Id)) +
                   (includeTransmittedChanges ? (await GetTransmittedChangesCountQuery(Uow.QueryRepository<Transaktion>())) : 0);
        }

        /// <summary>
        /// Works in stages: pending query and its count, one of three list sources, type additions,
        /// two counts, one of eight sort-and-page variants, then the type labels. The returned page
        /// is at most pageSize rows.
        /// </summary>
        public async Task<AenderungsResult> GetChanges(ListManagerParameters managerParameters, ListQueryParameters queryParameters)
        {
            var pageSize = managerParameters.PageSize;
            var pageNumber = managerParameters.Page;
            var showAdditionalPersonalNumber = managerParameters.ShowAdditionalPersonalNumber;
            // IncludeTransmittedChanges is checked first, so when both flags are set the manual
            // branch is never taken. IncludeManualChanges is nullable, and only true selects that
            // branch.
            var includeTransmittedChanges = managerParameters.IncludeTransmittedChanges;
            var includeChangesInManualTransit = managerParameters.IncludeManualChanges;
            var mandant = managerParameters.Mandant;
            var transaktionQuery = managerParameters.TransaktionQuery;

            // Always replaced by the ToList of one of the paging variants below.
            var aenderungenResultDto = new List<AenderungenWorkerEinzelschliessung>();
            // Each of the three branches assigns transaktionsliste. The two label queries are set
            // only when TransaktionsArt is null. Otherwise transaktionsArtQuery stays null, and
            // the check before the return tests for that.
            IQueryable<AenderungenWorkerEinzelschliessung> transaktionsliste = default!;
            IQueryable<int> transaktionsArtSearchValues = default!;
            IQueryable<string> transaktionsArtQuery = default!;

            var baseQuery = Uow.QueryRepository<Transaktion>();

            // Starts as the pending rows. Both flag branches later point query at the key-type,
            // Upload and Reset rows, which the type additions then read from.
            var query = baseQuery
                .Where(t =>
                    t.Transaktionstyp != (int)ServerTransCodes.Keyadd &&
                    t.Transaktionstyp != (int)ServerTransCodes.Keyremove &&
                    t.Transaktionstyp != (int)ServerTransCodes.Aid &&
                    t.Transaktionstyp != (int)ServerTransCodes.ManualKeyadd)
                .Where(f =>
                    !baseQuery.Any(x =>
                        x.Id > f.Id &&
                        x.AktorId == f.AktorId &&
                        (x.Transaktionstyp == (int)ServerTransCodes.Keyadd ||
                         x.Transaktionstyp == (int)ServerTransCodes.Keyremove ||
                         x.Transaktionstyp == (int)ServerTransCodes.Aid ||
                         x.Transaktionstyp == (int)ServerTransCodes.ManualKeyadd) &&
                        x.Transaktionsstatus == f.Transaktionsstatus))
                .Where(t => t.Transaktionstyp != (int)ServerTransCodes.Upload)
                .Where(t => t.TransaktionsArt > 0);

            // Counted at once, before query is reassigned, so this number always reflects the
            // pending rows as shaped by TransaktionDtoQuery. It is used for queryCount in the
            // plain case and for the final count when IsFilteredByTransactionType is true.
            var countAenderungenResultDtoQuery = TransaktionDtoQuery(query, managerParameters, false);
            var countAenderungenResultDto = countAenderungenResultDtoQuery.Count();

            if (includeTransmittedChanges)
            {
                // Fetched once and then used inside the query's Contains, where each row's built
                // key string is looked up.
                var transactionsExistingInTransactionLog = GetTransactionsExisitingInTransactionLog(mandant);

                // Rows of these four types are checked against the log with status Created instead
                // of their own status, and are shown with ManuelleUebertragung false.
                var newTransactionStatusList = new List<int> {
                    (int)ServerTransCodes.SeccosSend, (int)ServerTransCodes.SeccosDisabled,
                    (int)ServerTransCodes.SeccosEnabled, (int)ServerTransCodes.SeccosEnabledResume
                };

                // Under && over || precedence, a row passes as (a non-key Upload with no earlier
                // key-type row of the same actor and status) or (a Reset with no earlier Reset of
                // the same medium, Aid and TransaktionsArt). These are the same rows
                // GetTransmittedChangesCountQuery counts. The three group joins with
                // DefaultIfEmpty are left joins, so rows without a medium, medium type or employee
                // are kept.
                var changesQuery =
                    from transaktion in baseQuery
                        where transaktion.Transaktionstyp != (int)ServerTransCodes.Keyadd &&
                              transaktion.Transaktionstyp != (int)ServerTransCodes.Keyremove &&
                              transaktion.Transaktionstyp != (int)ServerTransCodes.Aid &&
                              transaktion.Transaktionstyp != (int)ServerTransCodes.ManualKeyadd &&
                              !baseQuery.Any(f =>
                                  f.Id < transaktion.Id &&
                                  f.AktorId == transaktion.AktorId &&
                                  (f.Transaktionstyp == (int)ServerTransCodes.Keyadd ||
                                   f.Transaktionstyp == (int)ServerTransCodes.Keyremove ||
                                   f.Transaktionstyp == (int)ServerTransCodes.Aid ||
                                   f.Transaktionstyp == (int)ServerTransCodes.ManualKeyadd) &&
                                  f.Transaktionsstatus == transaktion.Transaktionsstatus) &&
                              transaktion.Transaktionstyp == (int)ServerTransCodes.Upload 
                              ||
                              transaktion.Transaktionstyp == (int)ServerTransCodes.Reset &&
                              !baseQuery.Any(f =>
                                  f.Id < transaktion.Id &&
                                  f.SchliessmediumId == transaktion.SchliessmediumId &&
                                  f.Aid == transaktion.Aid &&
                                  f.TransaktionsArt == transaktion.TransaktionsArt &&
                                  f.Transaktionstyp == (int)ServerTransCodes.Reset)

                    join sm in Uow.QueryRepository<Schliessmedium>() on transaktion.SchliessmediumId equals sm.Id into smGroup
                    from sm in smGroup.DefaultIfEmpty()

                    join mediumtyp in Uow.QueryRepository<Mediumtyp>() on sm.MediumtypId equals mediumtyp.Id into
                        mediumtypGroup
                    from mediumtyp in mediumtypGroup.DefaultIfEmpty()

                    join ma in Uow.QueryRepository<Mitarbeiter>() on transaktion.AktorId equals ma.Id into maGroup
                    from ma in maGroup.DefaultIfEmpty()
                    
                    let correctedTransactionState =
                        newTransactionStatusList.Contains(transaktion.Transaktionstyp)
                            ? (int)KeyTransactionStatus.Created
                            : transaktion.Transaktionsstatus

                    let transactionExitingInTransactionLog =
                        transactionsExistingInTransactionLog
                            .Contains(transaktion.AktorId + transaktion.SchliessmediumId.ToString() +
                                      correctedTransactionState)

                    select new AenderungenWorkerEinzelschliessung()
                    {
                        // The log key is AktorId, then SchliessmediumId, then the corrected
                        // status, joined as text. For example, AktorId 12, SchliessmediumId 3 and
                        // status 2 give "1232". Upload and key-type rows are shown as Completed,
                        // and Reset rows keep their status. A missing medium yields empty strings,
                        // Id 0 and not blocked. A row counts as blocked when GesperrtAm is later
                        // than DateTime.MinValue. AktorId 0 becomes a null MitarbeiterId.
                        IsTransmitted = transaktion.Transaktionstyp == (int)ServerTransCodes.Upload,
                        IsTransitExisting = transactionExitingInTransactionLog,
                        TransactionId = transaktion.Id,
                        Zeitpunkt = transaktion.Zeitstempel,
                        SchliessmedienSerial = sm == null ? "" : sm.Seriennummer,
                        MediumSmseriennummer = sm == null ? "" : sm.Smseriennummer,
                        SchliessmediumId = sm == null ? 0 : sm.Id,
                        Schliessmedientyp = sm == null ? "" : mediumtyp.Bezeichnung,
                        Gesperrt = sm == null ? false : sm.GesperrtAm > DateTime.MinValue,
                        Personalnummer = ma == null ? "" : ma.Personalnummer,
                        Mitarbeiter = ma == null ? "" : ma.Nachname + ", " + ma.Vorname,
                        MitarbeiterId = transaktion.AktorId == 0 ? null : transaktion.AktorId,
                        TransaktionsArt = transaktion.TransaktionsArt,
                        Transaktionstyp = transaktion.Transaktionstyp,
                        Transaktionsstatus = (transaktion.Transaktionstyp == (int)ServerTransCodes.Upload ||
                                       transaktion.Transaktionstyp == (int)ServerTransCodes.Keyremove ||
                                       transaktion.Transaktionstyp == (int)ServerTransCodes.Keyadd ||
                                       transaktion.Transaktionstyp == (int)ServerTransCodes.Aid ||
                                       transaktion.Transaktionstyp == (int)ServerTransCodes.ManualKeyadd)
                            ? (int)KeyTransactionStatus.Completed
                            : transaktion.Transaktionsstatus,
                        ManuelleUebertragung =
                            newTransactionStatusList.Contains(transaktion.Transaktionstyp)
                            ? false
                            : transaktion.ManuelleUebertragung,
                        PersonenbezogeneAenderung = ma != null,
                        Transponder = false
                    };

                // The transmitted rows are placed in front of the pending rows, and the whole list
                // is ordered newest Id first. Upload rows are only in the transmitted rows, as the
                // pending rows leave them out.
                transaktionsliste = changesQuery.Concat(GetTransactionsInternal(query)).OrderByDescending(t => t.TransactionId);

                // GetTransactionsInternal(query) above already received the pending query as its
                // argument, so this reassignment does not change the list built there. It now
                // selects the six listed types, without the pending filter or the TransaktionsArt
                // check.
                query = Uow.QueryRepository<Transaktion>().Where(t => new[]
                {
                    (int)ServerTransCodes.Upload, (int)ServerTransCodes.Keyremove, (int)ServerTransCodes.Keyadd,
                    (int)ServerTransCodes.Aid, (int)ServerTransCodes.ManualKeyadd,
                    (int)ServerTransCodes.Reset
                }.Contains(t.Transaktionstyp));
            }
            else if (includeChangesInManualTransit == true)
            {
                // Same log lookup and same four types as in the transmitted branch.
                var transactionsExistingInTransactionLog = GetTransactionsExisitingInTransactionLog(mandant);
                
                var newTransactionStatusList = new List<int> {
                    (int)ServerTransCodes.SeccosSend, (int)ServerTransCodes.SeccosDisabled,
                    (int)ServerTransCodes.SeccosEnabled, (int)ServerTransCodes.SeccosEnabledResume
                };

                // Keeps only the four listed types with ManuelleUebertragung true and
                // TransaktionsArt above zero, and drops a row when a later key-type row exists for
                // the same actor and status. Every passing row has a type in the list, so its log
                // key always uses status Created.
                var individualTransactionsQuery =
                    from transaktion in Uow.QueryRepository<Transaktion>().Where(f =>
                        newTransactionStatusList.Contains(f.Transaktionstyp) &&
                        f.ManuelleUebertragung == true &&
                        f.TransaktionsArt > 0 &&
                        !Uow.QueryRepository<Transaktion>().Any(x =>
                            x.Id > f.Id &&
                            x.AktorId == f.AktorId &&
                            (x.Transaktionstyp == (int)ServerTransCodes.Keyadd ||
                             x.Transaktionstyp == (int)ServerTransCodes.Keyremove ||
                             x.Transaktionstyp == (int)ServerTransCodes.Aid ||
                             x.Transaktionstyp == (int)ServerTransCodes.ManualKeyadd) &&
                            x.Transaktionsstatus == f.Transaktionsstatus))

                    join sm in Uow.QueryRepository<Schliessmedium>() on transaktion.SchliessmediumId equals sm.Id into smGroup
                    from sm in smGroup.DefaultIfEmpty()

                    join mediumtyp in Uow.QueryRepository<Mediumtyp>() on sm.MediumtypId equals mediumtyp.Id into
                        mediumtypGroup
                    from mediumtyp in mediumtypGroup.DefaultIfEmpty()

                    join ma in Uow.QueryRepository<Mitarbeiter>() on transaktion.AktorId equals ma.Id into maGroup
                    from ma in maGroup.DefaultIfEmpty()

                    let transactionExitingInTransactionLog =
                        transactionsExistingInTransactionLog
                            .Contains(transaktion.AktorId + transaktion.SchliessmediumId.ToString() +
                                      (newTransactionStatusList.Contains(transaktion.Transaktionstyp)
                                          ? (int)KeyTransactionStatus.Created
                                          : transaktion.Transaktionsstatus))


                    select new AenderungenWorkerEinzelschliessung()
                    {
                        // Same projection as in the transmitted branch, except that status and
                        // ManuelleUebertragung are taken from the row as they are.
                        IsTransmitted = transaktion.Transaktionstyp == (int)ServerTransCodes.Upload,
                        IsTransitExisting = transactionExitingInTransactionLog,
                        TransactionId = transaktion.Id,
                        Zeitpunkt = transaktion.Zeitstempel,
                        SchliessmedienSerial = sm == null ? "" : sm.Seriennummer,
                        MediumSmseriennummer = sm == null ? "" : sm.Smseriennummer,
                        SchliessmediumId = sm == null ? 0 : sm.Id,
                        Schliessmedientyp = sm == null ? "" : mediumtyp.Bezeichnung,
                        Gesperrt = sm == null ? false : sm.GesperrtAm > DateTime.MinValue,
                        Personalnummer = ma == null ? "" : ma.Personalnummer,
                        Mitarbeiter = ma == null ? "" : ma.Nachname + ", " + ma.Vorname,
                        MitarbeiterId = transaktion.AktorId == 0 ? null : transaktion.AktorId,
                        TransaktionsArt = transaktion.TransaktionsArt,
                        Transaktionstyp = transaktion.Transaktionstyp,
                        Transaktionsstatus = transaktion.Transaktionsstatus,
                        ManuelleUebertragung = transaktion.ManuelleUebertragung == true,
                        PersonenbezogeneAenderung = ma != null,
                        Transponder = false
                    };

                // In this mode the pending rows are replaced, not extended, so only manually
                // transmitted rows are listed.
                transaktionsliste = individualTransactionsQuery.OrderByDescending(t => t.TransactionId);

                // Same switch of query as in the transmitted branch, so the type additions below
                // read key-type, Upload and Reset rows.
                query = Uow.QueryRepository<Transaktion>().Where(t => new[]
                {
                    (int)ServerTransCodes.Upload, (int)ServerTransCodes.Keyremove, (int)ServerTransCodes.Keyadd,
                    (int)ServerTransCodes.Aid, (int)ServerTransCodes.ManualKeyadd,
                    (int)ServerTransCodes.Reset
                }.Contains(t.Transaktionstyp));

            }
            else
            {
                // Neither flag is set, so query still holds the pending rows. These exclude all
                // five types that the additions below select, so the additions find nothing in
                // this case.
                transaktionsliste = GetTransactionsInternal(query);
            }

            // Set in exactly one of the two branches after the type additions.
            int queryCount = 0;

            // Each label that matches appends rows of one type, and several labels may match. The
            // appended rows are unordered at this point; each paging variant orders the whole list
            // again.
            if (queryParameters.TransaktionsArt != null &&
                (queryParameters.TransaktionsArt.Contains("SERVER_ADD") || queryParameters.TransaktionsArt.Contains("LMD")))
            {
                // Keyadd rows only, projected like the other rows through GetTransactionsInternal.
                var query2 = query.Where(t => t.Transaktionstyp == (int)ServerTransCodes.Keyadd);

                var aenderungenSSDto2 = GetTransactionsInternal(query2);

                transaktionsliste = transaktionsliste.Concat(aenderungenSSDto2);
            }

            // Same pattern for Keyremove rows.
            if (queryParameters.TransaktionsArt != null &&
                (queryParameters.TransaktionsArt.Contains("SERVER_REMOVE") ||
                queryParameters.TransaktionsArt.Contains("LRD")))
            {
                var query2 = query.Where(t => t.Transaktionstyp == (int)ServerTransCodes.Keyremove);

                var aenderungenSSDto2 = GetTransactionsInternal(query2);

                transaktionsliste = transaktionsliste.Concat(aenderungenSSDto2);
            }

            // Same pattern for Aid rows.
            if (queryParameters.TransaktionsArt != null &&
               (queryParameters.TransaktionsArt.Contains("SERVER_AID") || queryParameters.TransaktionsArt.Contains("AID")))
            {
                var query2 = query.Where(t => t.Transaktionstyp == (int)ServerTransCodes.Aid);

                var aenderungenSSDto2 = GetTransactionsInternal(query2);

                transaktionsliste = transaktionsliste.Concat(aenderungenSSDto2);
            }

            // Same pattern for ManualKeyadd rows.
            if (queryParameters.TransaktionsArt != null &&
               (queryParameters.TransaktionsArt.Contains("SERVER_MANUAL_ADD") ||
                queryParameters.TransaktionsArt.Contains("MKA")))
            {
                var query2 = query.Where(t => t.Transaktionstyp == (int)ServerTransCodes.ManualKeyadd);

                var aenderungenSSDto2 = GetTransactionsInternal(query2);

                transaktionsliste = transaktionsliste.Concat(aenderungenSSDto2);
            }

            // Same pattern for Upload rows. In the transmitted branch these come from the
            // reassigned query and not from changesQuery.
            if (queryParameters.TransaktionsArt != null &&
               (queryParameters.TransaktionsArt.Contains("UPLOAD") || queryParameters.TransaktionsArt.Contains("MDU")))
            {
                var query2 = query.Where(t => t.Transaktionstyp == (int)ServerTransCodes.Upload);

                var aenderungenSSDto2 = GetTransactionsInternal(query2);

                transaktionsliste = transaktionsliste.Concat(aenderungenSSDto2);
            }

            // With no type filter, "ALLE" or an empty Filter, the count taken before branching is
            // used for the pending list, and the listed rows are counted when the transmitted or
            // manually transmitted rows replaced it. Otherwise the filtered list is counted.
            if (queryParameters.TransaktionsArt == null ||
                queryParameters.TransaktionsArt.Contains("ALLE") || queryParameters.Filter == "")
            {
                // When a flag replaced the list source, the whole list is counted, including the
                // type additions. Otherwise the pending count taken before branching is reused.
                queryCount = includeTransmittedChanges || includeChangesInManualTransit == true ? transaktionsliste.Count() : countAenderungenResultDto;
            }
            else
            {
                // TransaktionsFilter applies the query parameters before counting, so queryCount
                // matches the filtered list.
                var queryCountTransaktionsart = transaktionsliste
                    .TransaktionsFilter(queryParameters, showAdditionalPersonalNumber);

                queryCount = queryCountTransaktionsart.Count();
            }

            // Always counts the filtered full list, whatever branch set queryCount, so the two
            // numbers can differ when no type filter is given.
            var count = transaktionsliste.TransaktionsFilter(queryParameters, showAdditionalPersonalNumber).Count();

            // An empty SortBy orders by TransactionId, newest first. Any other SortBy goes to the
            // SortOrder variants below.
            if (queryParameters.SortBy == "")
            {
                // Same condition as for queryCount: when it holds, the page is taken without
                // TransaktionsFilter.
                if (queryParameters.TransaktionsArt == null ||
                    queryParameters.TransaktionsArt.Contains("ALLE") || queryParameters.Filter == "")
                {
                    aenderungenResultDto = transaktionsliste.OrderByDescending(t => t.TransactionId)
                        .Skip(pageSize * (pageNumber - 1))
                        .Take(pageSize)
                        .ToList();

                    // An empty page is replaced by page 1. For example, with pageSize 20 and 45
                    // rows, page 3 holds the last 5 rows and is returned, while page 4 is empty,
                    // so the first 20 are returned instead.
                    if (aenderungenResultDto.Count == 0)
                    {
                        pageNumber = 1;
                        aenderungenResultDto = transaktionsliste.OrderByDescending(t => t.TransactionId)
                            .Skip(pageSize * (pageNumber - 1))
                            .Take(pageSize)
                            .ToList();
                    }
                }
                else
                {
                    // The filtered list is paged with the same Skip of pageSize × (pageNumber −
                    // 1). For example, page 2 with pageSize 20 skips 20 rows.
                    aenderungenResultDto = transaktionsliste
                        .TransaktionsFilter(queryParameters, showAdditionalPersonalNumber)
                        .OrderByDescending(t => t.TransactionId)
                        .Skip(pageSize * (pageNumber - 1))
                        .Take(pageSize)
                        .ToList();

                    // Same fallback to page 1 as for the unfiltered list.
                    if (aenderungenResultDto.Count == 0)
                    {
                        pageNumber = 1;
                        aenderungenResultDto = transaktionsliste
                            .TransaktionsFilter(queryParameters, showAdditionalPersonalNumber)
                            .OrderByDescending(t => t.TransactionId)
                            .Skip(pageSize * (pageNumber - 1))
                            .Take(pageSize)
                            .ToList();
                    }
                }
            }
            else
            {
                if (queryParameters.TransaktionsArt == null ||
                    queryParameters.TransaktionsArt.Contains("ALLE") || queryParameters.Filter == "")
                {
                    // SortOrder "0" means descending. Any other value sorts ascending. SortBy
                    // "Zeitpunkt" sorts by time, equal times by Id; every other value sorts by Id.
                    if (queryParameters.SortOrder == "0")
                    {
                        // Descending by Zeitpunkt, or by Id alone when SortBy is something else,
                        // because the first key is then the same default for every row.
                        aenderungenResultDto = transaktionsliste.OrderByDescending(t => queryParameters.SortBy == "Zeitpunkt" ? t.Zeitpunkt : default).ThenByDescending(t => t.TransactionId)
                            .Skip(pageSize * (pageNumber - 1))
                            .Take(pageSize)
                            .ToList();

                        // An empty page falls back to page 1 with the same ordering.
                        if (aenderungenResultDto.Count == 0)
                        {
                            pageNumber = 1;
                            aenderungenResultDto = transaktionsliste.OrderByDescending(t => queryParameters.SortBy == "Zeitpunkt" ? t.Zeitpunkt : default).ThenByDescending(t => t.TransactionId)
                                .Skip(pageSize * (pageNumber - 1))
                                .Take(pageSize)
                                .ToList();
                        }
                    }
                    else
                    {
                        // The ascending counterpart, with the same fallback below.
                        aenderungenResultDto = transaktionsliste.OrderBy(t => queryParameters.SortBy == "Zeitpunkt" ? t.Zeitpunkt : default).ThenBy(t => t.TransactionId)
                            .Skip(pageSize * (pageNumber - 1))
                            .Take(pageSize)
                            .ToList();

                        if (aenderungenResultDto.Count == 0)
                        {
                            pageNumber = 1;
                            aenderungenResultDto = transaktionsliste.OrderBy(t => queryParameters.SortBy == "Zeitpunkt" ? t.Zeitpunkt : default).ThenBy(t => t.TransactionId)
                                .Skip(pageSize * (pageNumber - 1))
                                .Take(pageSize)
                                .ToList();
                        }
                    }

                }
                else
                {
                    // The same two orderings as above, applied after TransaktionsFilter.
                    if (queryParameters.SortOrder == "0")
                    {
                        aenderungenResultDto = transaktionsliste
                            .TransaktionsFilter(queryParameters, showAdditionalPersonalNumber)
                            .OrderByDescending(t => queryParameters.SortBy == "Zeitpunkt" ? t.Zeitpunkt : default).ThenByDescending(t => t.TransactionId)
                            .Skip(pageSize * (pageNumber - 1))
                            .Take(pageSize)
                            .ToList();

                        if (aenderungenResultDto.Count == 0)
                        {
                            pageNumber = 1;
                            aenderungenResultDto = transaktionsliste
                                .TransaktionsFilter(queryParameters, showAdditionalPersonalNumber)
                                .OrderByDescending(t => queryParameters.SortBy == "Zeitpunkt" ? t.Zeitpunkt : default).ThenByDescending(t => t.TransactionId)
                                .Skip(pageSize * (pageNumber - 1))
                                .Take(pageSize)
                                .ToList();
                        }
                    }
                    else
                    {
                        // Ascending filtered page, falling back to page 1 when empty.
                        aenderungenResultDto = transaktionsliste
                            .TransaktionsFilter(queryParameters, showAdditionalPersonalNumber)
                            .OrderBy(t => queryParameters.SortBy == "Zeitpunkt" ? t.Zeitpunkt : default).ThenBy(t => t.TransactionId)
                            .Skip(pageSize * (pageNumber - 1))
                            .Take(pageSize)
                            .ToList();

                        if (aenderungenResultDto.Count == 0)
                        {
                            pageNumber = 1;
                            aenderungenResultDto = transaktionsliste
                                .TransaktionsFilter(queryParameters, showAdditionalPersonalNumber)
                                .OrderBy(t => queryParameters.SortBy == "Zeitpunkt" ? t.Zeitpunkt : default).ThenBy(t => t.TransactionId)
                                .Skip(pageSize * (pageNumber - 1))
                                .Take(pageSize)
                                .ToList();
                        }
                    }
                }
            }

            // Labels are built only when no type filter is given. Otherwise transaktionsArtQuery
            // stays null and an empty label list is returned.
            if (queryParameters.TransaktionsArt == null)
            {
                if (includeTransmittedChanges)
                {
                    // The source of type values depends only on includeTransmittedChanges; the
                    // manual flag plays no part here.
                    transaktionsArtSearchValues = DeviceSearch.GetTransactionChangesList(Uow.QueryRepository<Transaktion>()).AsNoTracking().Select(t => t.TransaktionsArt).Distinct();
                }
                else
                {
                    transaktionsArtSearchValues = DeviceSearch.GetTransactionChangesListWithoutTransmission(Uow.QueryRepository<Transaktion>()).AsNoTracking().Select(t => t.TransaktionsArt).Distinct();
                }
                // ToList runs the distinct type-value query right away, and the labels are then
                // joined against that in-memory list. Each label reads Bezeichnung, Id and
                // Datenpunkt separated by "|"; for example, Bezeichnung "X", Id 7 and Datenpunkt
                // "D" give "X|7|D".
                transaktionsArtQuery = from tart in DeviceSearch.GetTransactionChangesArtList(Uow.QueryRepository<Transaktionsart>()).AsNoTracking().Distinct()
                                       join ta in transaktionsArtSearchValues.Distinct().ToList() on tart.Id equals ta
                                       select tart.Bezeichnung + "|" + tart.Id + "|" + tart.Datenpunkt;
            }

            // Sorted descending by the text before the first "|", which is the Bezeichnung part.
            var transaktionsArt = transaktionsArtQuery == null ? new List<string>() :
                        Mapper.Map<List<string>>(transaktionsArtQuery).OrderByDescending(o => o.Split("|")[0]).ToList();

            // When IsFilteredByTransactionType returns true, the pending count from before
            // branching is returned. Otherwise the filtered count of the full list is returned.
            var finalAenderungenCount = queryParameters.IsFilteredByTransactionType() ? countAenderungenResultDto : count;

            // Returns the page, queryCount, the chosen total and the type labels together.
            return new AenderungsResult(aenderungenResultDto, queryCount, finalAenderungenCount, transaktionsArt);
        }
    }
}

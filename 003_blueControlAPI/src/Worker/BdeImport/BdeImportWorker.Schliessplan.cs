/*
 * Reads stored BDE locking-plan files, compares their locking media and door components with what
 * the database already holds, and serves the result as paged lists or as a filtered import.
 * GetBdeFromDatabaseAsync is the shared path. It loads a stored file by order number, deserializes
 * the locking plan from JSON and passes it through AbgleichSchliessplanAsync. That method keeps
 * only elements not yet in the database, checks actor counts, the system number and the permission
 * type, and computes start values for door and personnel numbers. The list methods project that
 * result into DTOs, and ImportFilteredBdeDateiAsync narrows it to the caller's selection before
 * calling ImportBdeDatenAsync.
 */
using System.Security.Claims;
using System.Text.Json;
using blueControlAPI.Datamodell.BDE;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.Json;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Worker;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Worker.BdeImport
{
    public partial class BdeImportWorker : IBdeImportWorker
    {
        /// <summary>
        /// Returns the compared upload data for one stored file and throws ObjectIsNull when no
        /// file exists for the order number. A stored JSON value of null passes the non-null
        /// assertion here. AbgleichSchliessplanAsync then rejects it with BdeSchliessplanIsEmpty.
        /// </summary>
        public async Task<BdeUploadDaten> GetBdeFromDatabaseAsync(long auftragsnummer)
        {
            var existingBdeDaten =
            _bdeDateiManager.GetByAuftragsnummer(auftragsnummer)
                ?? throw new ObjectIsNull();

            var bdesp = JsonSerializer.Deserialize(existingBdeDaten.KompletteBdeDatei, BdeImportJsonSerializerContext.Default.BdeSchliessplan)!;

            var bdeUploadDaten = await AbgleichSchliessplanAsync(bdesp);
            // AbgleichSchliessplanAsync returns a new object, so the order number and version are
            // copied from the stored record rather than from the plan. The licence version is cast
            // from the installation's base licence.
            bdeUploadDaten.Auftragsnummer = existingBdeDaten.BdeDateiAuftragsnummer;
            bdeUploadDaten.BdeDateiVersion = existingBdeDaten.BdeDateiVersion;
            bdeUploadDaten.BasicLicenceVersion = (BdeDateiheader.BasicLicenceVersions)_anlagenInfo.Basislizenz;

            return bdeUploadDaten;
        }
        public async Task<PagedResult<BdeDateiListDTO>> ListBdeDateien(BdeDateiListDTO.ListQueryParameters queryParameters)
        {
            var bdeDateien = await _bdeDateiManager.GetEntityListAsync();

            // Returning early skips the three identifier queries when no file is stored.
            if (bdeDateien.Count == 0)
            {
                return new PagedResult<BdeDateiListDTO>([], queryParameters, 0);
            }

            // Identifiers of locking media and programming cards are gathered into one set. A
            // medium therefore counts as imported if its LANBENEX appears in either table, which
            // matches the comparison in AbgleichSchliessplanAsync.
            var alleIdentmedienWhuids = await _schliessmedienManager.EntityQueryBase
                .Select(element => element.LanbeNex)
                .AsAsyncEnumerable()
                .Concat(_programmierkartenManager.EntityQueryBase
                    .Select(element => element.LanbeNex)
                    .AsAsyncEnumerable())
                .ToHashSetAsync();

            var tuerkomponentenWhuids = await _tuerkomponentenManager.EntityQueryBase
                .Select(element => element.LanbeNex)
                .ToHashSetAsync();

            var listeDTOs = new List<BdeDateiListDTO>(bdeDateien.Count);
            foreach (var bdeDatei in bdeDateien)
            {
                // Every stored file is deserialized in full. A single file that is null, or that
                // has neither media nor door components, aborts the whole listing with
                // BdeSchliessplanIsEmpty instead of being skipped.
                var bdesp = JsonSerializer.Deserialize<BdeSchliessplan>(bdeDatei.KompletteBdeDatei, BdeImportJsonSerializerContext.Default.BdeSchliessplan);
                if (bdesp is null
                    || bdesp is { BdeSchliessmedien.Count: 0, BdeTuerkomponenten.Count: 0 })
                {
                    throw new BdeSchliessplanIsEmpty();
                }

                // The two sets are built once before the loop and reused for every file, so each
                // file does not trigger its own database queries.
                var (alleIdentmedienImportiert, alleTuerkomponentenImportiert)
                    = CheckElementsExistInDatabase(bdesp, alleIdentmedienWhuids, tuerkomponentenWhuids);

                var listeDTO = new BdeDateiListDTO
                {
                    Id = bdeDatei.Id,
                    BdeDateiAuftragsnummer = bdeDatei.BdeDateiAuftragsnummer,
                    Erstellt = bdeDatei.Erstellt,
                    IdentmedienCount = bdesp.BdeSchliessmedien.Count,
                    TuerkomponentenCount = bdesp.BdeTuerkomponenten.Count,
                    AlleTuerkomponentenImportiert = alleTuerkomponentenImportiert,
                    AlleIdentmedienImportiert = alleIdentmedienImportiert
                };

                listeDTOs.Add(listeDTO);
            }

            // Paging and sorting run in memory over the finished list, after all files have been
            // deserialized.
            var pagedResult = await PagedResult.GetPagedResultAsync(
                   listeDTOs.AsAsyncQueryable(),
                   queryParameters.Page,
                   queryParameters.PageSize,
                   queryParameters.SortBy,
                   queryParameters.Sort,
                   queryParameters.SkipTotal);
            return pagedResult;
        }
        public async Task<PagedResult<BdeIdentmedienListDTO>> ListBdeIdentmedienAsync(
            BdeKomponentenListDTO.ListQueryParameters queryParameters)
        {
            // The data comes from the comparison, so media whose LANBENEX is already stored as a
            // locking medium or a programming card do not appear.
            var bdeDateiDto = await GetBdeFromDatabaseAsync(queryParameters.Auftragsnummer);

            // LANBENEX serves as both Id and LanbeNex. Depot is true only when both descriptions
            // are null or whitespace. For example, Beschreibung1 "Meier" with Beschreibung2 null
            // gives Nachname "Meier", Vorname "" and Depot false. The form column is handed to
            // SortItemsByLocalizedEnum with SchliessmediumDTO.BauformUebersetzen and the current
            // localization.
            var basequery = bdeDateiDto.BdeSchliessmedien.Select(bdeSchliessmedium =>
            new BdeIdentmedienListDTO
            {
                Id = bdeSchliessmedium.LANBENEX,
                LanbeNex = bdeSchliessmedium.LANBENEX,
                Bauform = bdeSchliessmedium.Bauform,
                Zusatzkennung = bdeSchliessmedium.Zusatzkennung ?? string.Empty,
                Nachname = bdeSchliessmedium.Beschreibung1 ?? string.Empty,
                Vorname = bdeSchliessmedium.Beschreibung2 ?? string.Empty,
                Depot = string.IsNullOrWhiteSpace(bdeSchliessmedium.Beschreibung1) && string.IsNullOrWhiteSpace(bdeSchliessmedium.Beschreibung2)
            })
                .AsAsyncQueryable()
                .SortItemsByLocalizedEnum(item => item.Bauform, bauform => SchliessmediumDTO
                .BauformUebersetzen(bauform, _apiEnvironment.Loc), queryParameters, nameof(BdeIdentmedienListDTO.Bauform));

            var returnValue = await PagedResult.GetPagedResultAsync(
                    basequery,
                    queryParameters.Page,
                    queryParameters.PageSize,
                    queryParameters.SortBy,
                    queryParameters.Sort,
                    queryParameters.SkipTotal);
            return returnValue;
        }

        public async Task ImportFilteredBdeDateiAsync(BdeImportDTO importDto)
        {
            // The comparison is rebuilt from the stored file, so elements imported in the meantime
            // drop out before the caller's selection is applied.
            var uploadDaten = await GetBdeFromDatabaseAsync(importDto.BdeDateiAuftragsnummer);

            // The version from the request replaces the one copied from the stored record.
            uploadDaten.BdeDateiVersion = importDto.BdeDateiVersion;
            // The start index never falls below the computed next free number. With a computed
            // value of 12, a request of 5 gives 12 and a request of 20 gives 20.
            uploadDaten.PersonalnummerStartIndex = int.Max(importDto.PersonalnummerStartIndex, uploadDaten.PersonalnummerStartIndex);
            // Only media whose LANBENEX is in the request's list are kept. A requested LANBENEX
            // that is missing from the comparison result is simply ignored.
            uploadDaten.BdeSchliessmedien.RemoveAll(im => !importDto.IdentmedienWhuids.Contains(im.LANBENEX));
            // Clearing both descriptions makes each kept medium a depot entry, by the same test
            // the list uses for its Depot flag.
            if (importDto.IdentmedienInsDepot)
            {
                foreach (var identmedien in uploadDaten.BdeSchliessmedien)
                {
                    identmedien.Beschreibung1 = string.Empty;
                    identmedien.Beschreibung2 = string.Empty;
                }
            }

            // Door components follow the same pattern: selection by LANBENEX, a start number that
            // never falls below the computed one, and optional depot clearing.
            uploadDaten.BdeTuerkomponenten.RemoveAll(tk => !importDto.TuerkomponentenWhuids.Contains(tk.LANBENEX));
            uploadDaten.TuernummerStartIndex = Math.Max(importDto.TuernummerStartIndex, uploadDaten.TuernummerStartIndex);
            if (importDto.TuerkomponentenInsDepot)
            {
                foreach (var tuerkomponente in uploadDaten.BdeTuerkomponenten)
                {
                    tuerkomponente.Beschreibung1 = string.Empty;
                    tuerkomponente.Beschreibung2 = string.Empty;
                }
            }

            var importData = new BdeImportDaten
            {
                UploadDaten = uploadDaten,
                StandortId = importDto.StandortId,
                TrennzeichenTuernamen = importDto.TrennzeichenTuernamen
            };

            // The import runs under the current user's principal and uses the site and door-name
            // separator from the request.
            await ImportBdeDatenAsync(importData, _apiEnvironment.GetUserPrincipal());
        }
        public async Task<PagedResult<BdeTuerkomponentenListDTO>> ListBdeTuerkomponentenAsync(BdeKomponentenListDTO.ListQueryParameters queryParameters)
        {
            // As with media, only door components that survive the comparison are listed.
            // Controller and release displays are excluded there.
            var bdeDateiDto = await GetBdeFromDatabaseAsync(queryParameters.Auftragsnummer);

            var basequery = bdeDateiDto.BdeTuerkomponenten.Select(bdeTuerkomponente =>
                new BdeTuerkomponentenListDTO
                {
                    Id = bdeTuerkomponente.LANBENEX,
                    LanbeNex = bdeTuerkomponente.LANBENEX,
                    Bauform = bdeTuerkomponente.Bauform,
                    Zusatzkennung = StringHelper.PadLeftIfNotNullOrEmpty(bdeTuerkomponente.Zusatzkennung, 7, '0') ?? string.Empty,
                    Tuername = GenerateBdeTuername(queryParameters.TrennzeichenTuernamen, bdeTuerkomponente),
                    Produktname = bdeTuerkomponente.Produktname ?? string.Empty,
                    Depot = string.IsNullOrWhiteSpace(bdeTuerkomponente.Beschreibung1) && string.IsNullOrWhiteSpace(bdeTuerkomponente.Beschreibung2)
                })
                .AsAsyncQueryable()
                .SortItemsByLocalizedEnum(item => item.Bauform, bauform => TuerkomponenteDTO
                .BauformUebersetzen(bauform, _apiEnvironment.Loc), queryParameters, nameof(BdeTuerkomponentenListDTO.Bauform));

            var latoPassedresult = await PagedResult.GetPagedResultAsync(
                    basequery,
                    queryParameters.Page,
                    queryParameters.PageSize,
                    queryParameters.SortBy,
                    queryParameters.Sort,
                    queryParameters.SkipTotal);
            return latoPassedresult;
        }

        private static void ValidateIdentmedien(IEnumerable<BdeSchliessmedium> bdeIdentmedien)
        {
            // An enum field can hold any integer of its underlying type, so Enum.IsDefined catches
            // values that have no named member. The Undefined member is rejected as well. One bad
            // medium fails the whole list.
            if (bdeIdentmedien.Any(identMedium => !Enum.IsDefined(identMedium.Bauform) || identMedium.Bauform == SchliessmediumDTO.Bauformen.Undefined))
            {
                throw new BdeInvalidIdentmedium();
            }
        }

        private static void ValidateTuerkomponenten(IEnumerable<BdeTuerkomponente> bdeTuerkomponenten)
        {
            // This is the same rule for door components, using the Undefiniert member.
            if (bdeTuerkomponenten.Any(tuerkomponente => !Enum.IsDefined(tuerkomponente.Bauform) || tuerkomponente.Bauform == TuerkomponenteDTO.Bauformen.Undefiniert))
            {
                throw new BdeInvalidTuerkomponente();
            }
        }

        private BdeSchliessplan EntschluesselungSchliessplanDaten(string schliessplanEnc, List<Kryptokey> bdeKeyList)
        {
            // The plan arrives as hex text. If it cannot be turned into bytes, the request is
            // treated as an empty plan.
            var schliessplanBytes = ByteArray.FromHexString(schliessplanEnc.AsSpan()) ?? throw new BdeSchliessplanIsEmpty();
            byte[]? decryptedBytes = null;
            // Versuche alle entsprechenden Schluesseldaten
            List<Exception> exceptions = [];
            // Keys are tried in list order. The first one that decrypts successfully ends the
            // loop, and later keys are never used.
            foreach (var key in bdeKeyList)
            {
                // A key that is not valid hex aborts at once with DecryptionError, without trying
                // the remaining keys.
                var keyBytes = ByteArray.FromHexString(key.Key.AsSpan()) ?? throw new DecryptionError();
                try
                {
                    decryptedBytes = AesGcmEncryption.Decrypt(schliessplanBytes, keyBytes, null);
                    break;
                }
                catch (Exception ex)
                {
                    exceptions.Add(ex);
                }
            }
            // entsprechenden Schluessel wurde nicht gefunden
            if (decryptedBytes is null)
            {
                // A single failure is wrapped as it is. Several failures are combined into an
                // AggregateException. With an empty key list, the AggregateException has no inner
                // exceptions.
                var ex = exceptions is [var firstException] ? firstException : new AggregateException(exceptions);
                throw new DecryptionError(ex, "All Key-Versions tried");
            }

            // Validation runs only after decryption, and any invalid form in either list rejects
            // the whole plan.
            var schliessplan = JsonSerializer.Deserialize(decryptedBytes, BdeImportJsonSerializerContext.Default.BdeSchliessplan) ?? throw new ObjectIsNull();
            ValidateIdentmedien(schliessplan.BdeSchliessmedien);
            ValidateTuerkomponenten(schliessplan.BdeTuerkomponenten);

            return schliessplan;
        }

        /// <summary>
        /// Führt einen Abgleich der aus dem Schließplan enthaltenen Medien und Komponenten mit bereits in der Datenbank vorhanden Medien
        /// sowie weitergehende Validierungen durch.
        /// </summary>
        /// <returns> Die abgeglichenen Upload-Daten </returns>
        private async Task<BdeUploadDaten> AbgleichSchliessplanAsync(BdeSchliessplan schliessplan)
        {
            if (schliessplan is null || schliessplan is { BdeSchliessmedien.Count: 0, BdeTuerkomponenten.Count: 0 })
            { throw new BdeSchliessplanIsEmpty(); }

            // Lists are set on the result only when the plan contains entries of that kind.
            var bdeAbgleich = new BdeUploadDaten();
            // Medien nehmen, die nicht in der Datenbank sind
            if (schliessplan.BdeSchliessmedien.Count > 0)
            {
                // Media are compared against both locking media and programming cards, because a
                // LANBENEX in either table counts as already present.
                var schliessmedienInDb = _apiEnvironment.DbContext.Schliessmedien.Select(im => im.LanbeNex).ToHashSet();
                // The full identifier columns are loaded into in-memory sets, so each plan entry
                // is checked without a further query.
                var programmierkartenInDb = _apiEnvironment.DbContext.Programmierkarten.Select(pk => pk.LanbeNex).ToHashSet();
                bdeAbgleich.BdeSchliessmedien = schliessplan.BdeSchliessmedien.
                    Where(bdeItem =>
                        !schliessmedienInDb.Contains(bdeItem.LANBENEX)
                        && !programmierkartenInDb.Contains(bdeItem.LANBENEX))
                    .ToList();
            }
            // Tuerkomponenten abgleich
            if (schliessplan.BdeTuerkomponenten.Count > 0)
            {
                // Door components are checked one at a time. An exception from any component
                // aborts the whole comparison.
                var tuerkomponentenInDb = _apiEnvironment.DbContext.Tuerkomponenten.Select(tk => tk.LanbeNex).ToHashSet();

                bdeAbgleich.BdeTuerkomponenten = [];
                foreach (var bdeTuerkomponente in schliessplan.BdeTuerkomponenten)
                {
                    // Components whose LANBENEX already exists are dropped before validation, so
                    // already-imported components with bad actor data do not fail the comparison.
                    if (tuerkomponentenInDb.Contains(bdeTuerkomponente.LANBENEX))
                    {
                        continue;
                    }

                    // Controller and release displays are never offered for import, even when
                    // their LANBENEX is not yet in the database.
                    if (bdeTuerkomponente.Bauform is
                            TuerkomponenteDTO.Bauformen.ReglerAnzeige or
                            TuerkomponenteDTO.Bauformen.FreigabeAnzeige)
                    {
                        continue;
                    }

                    // Be61 components need exactly two actor IDs, whatever their form. Booking
                    // readers, online readers and touch terminals skip the actor checks entirely.
                    if (bdeTuerkomponente.BmComponentType == BatterietypDTO.ComponentType.Be61)
                    {
                        if (CountActorIds(bdeTuerkomponente) != 2)
                        {
                            throw new BdeNumberOfAktorenIncorrect();
                        }
                    }
                    else if (bdeTuerkomponente.Bauform is
                                not TuerkomponenteDTO.Bauformen.Aufbuchleser and
                                not TuerkomponenteDTO.Bauformen.Onlineleser and
                                not TuerkomponenteDTO.Bauformen.TouchTerminal)
                    {
                        // sonstige Türkomponenten mit Aktoren überprüfen
                        var actorCount = CountActorIds(bdeTuerkomponente);
                        // Fewer counted actor IDs than the declared AnzahlAktoren fails; for
                        // example, 2 declared and 1 counted throws. More IDs than declared pass
                        // this test, and CheckAnzahlAktoren then receives the counted number, not
                        // the declared one.
                        if (actorCount < bdeTuerkomponente.AnzahlAktoren)
                        {
                            throw new BdeNumberOfAktorenIncorrect();
                        }

                        CheckAnzahlAktoren(bdeTuerkomponente.Bauform, actorCount);
                    }

                    bdeAbgleich.BdeTuerkomponenten.Add(bdeTuerkomponente);
                }
            }
            // The header is copied even when it is null.
            bdeAbgleich.BdeAnlagenkopf = schliessplan.BdeAnlagenkopf;
            // When a system number is present, it must begin with '5'. A missing header or a
            // missing number passes without a check.
            if (schliessplan.BdeAnlagenkopf?.Anlagennummer != null && !schliessplan.BdeAnlagenkopf.Anlagennummer.StartsWith('5'))
            {
                throw new AnlagennummerIsWrong();
            }

            // prüfe die Berechtigungsart
            if (schliessplan.BdeKomponentenberechtigungen.Count > 0)
            {
                // Any permission whose type is not "S" aborts the comparison. When the plan has no
                // permissions, the result's list is left unset.
                if (schliessplan.BdeKomponentenberechtigungen.Any(bdeItem => bdeItem.Berechtigungsart != "S"))
                {
                    throw new BdeUnknownBerechtigungsart();
                }

                bdeAbgleich.BdeKomponentenberechtigungen = schliessplan.BdeKomponentenberechtigungen;
            }

            // The door-number start value comes from GetNextValueAsync over Tuernummer, with 1
            // passed as the argument.
            bdeAbgleich.TuernummerStartIndex = await _dbContext.Tueren
                .GetNextValueAsync(e => e.Tuernummer, 1);

            // Personnel numbers are stored as strings, so non-numeric values map to null and are
            // ignored by the nullable maximum. For example, "17", "A5" and "42" give 42 and a
            // start of 43. With no numeric values the maximum is null and the start is 1.
            var maxVal = await _dbContext.Personen
                .Where(e => e.Personalnummer != null)
                .Select(e => e.Personalnummer!)
                .AsAsyncEnumerable()
                .Select(s =>
                {
                    if (!int.TryParse(s, out int i))
                        return default(int?);
                    return i;
                })
                .MaxAsync();
            bdeAbgleich.PersonalnummerStartIndex = (maxVal ?? 0) + 1;

            return bdeAbgleich;
        }
        /// <summary>
        /// Setzt die Bde Autoincrementsystemeinstellungen für Türnummer und Personalnummer auf false und gibt
        /// Die Systemeinstellung in dem ursprünglichen wert zurück.
        /// </summary>
        private async Task<SystemeinstellungenDTO> DeactivateInkrementSystemeinstellungenAsync()
        {
            // If both auto-increment flags are already off, the settings are returned unchanged
            // and nothing is saved.
            var systemeinstellungen = await _systemeinstellungenManager.GetSystemeinstellungenDtoAsync();
            if (systemeinstellungen is not null
                && !systemeinstellungen.PersonalnummerAutoIncrement
                && !systemeinstellungen.TuernummerAutoIncrement)
            {
                return systemeinstellungen;
            }
            // The copy is taken before the flags are changed and saved. The returned object
            // therefore keeps the original values, which the caller can use to restore the
            // settings.
            var systemeinstellungenTemp = systemeinstellungen.CopyDTO();
            systemeinstellungen.PersonalnummerAutoIncrement = false;
            systemeinstellungen.TuernummerAutoIncrement = false;
            await _systemeinstellungenManager.UpdateAsync(systemeinstellungen.Id, systemeinstellungen, false, _apiEnvironment.GetUserPrincipal(), false);
            return systemeinstellungenTemp;
        }
    }
}

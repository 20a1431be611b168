/*
 * Builds protocol PDFs for a locking medium and a person, either one at a time or many packed into
 * a streamed ZIP. For each document, GetBaseTemplateAsync combines a stored protocol template with
 * an HTML wrapper file into a list of text segments. CreateAndStoreProtokollAsync then fills
 * `{{…}}` placeholders and `@@…@@` translation markers by splitting those segments. It renders the
 * HTML through DynamicPDF into a byte array, updates the medium's issue status when the history
 * entry is the latest, and writes the document to the archive. The BeforeDrawPdf event is shared
 * instance state: handlers registered through HandleBeforeDrawPdf see every document rendered
 * until their returned disposable is disposed.
 */
using System.Net;
using System.Runtime.CompilerServices;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.PersonDTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Authentication;
using blueControlAPI.Helper.DependencyInjection;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Resources.Localization;
using ceTe.DynamicPDF;
using System.Diagnostics.CodeAnalysis;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Templates;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.VisualStudio.Threading;

namespace blueControlAPI.Datamodell.DataManager
{
    internal sealed class SchliessmediumProtokolleManager :
        ISchliessmediumProtokolleManager {
        private readonly IApiEnvironment _apiEnvironment;
        private readonly ISchliessmedienManager _schliessmedienManager;
        private readonly IFirmenManager _firmenManager;
        private readonly IProtokollVorlagenManager _protokollVorlagenManager;
        private readonly IProtokollArchivManager _protokollArchivManager;
        private readonly ISchliessmedienwechselHistorieManager _schliessmedienwechselHistorieManager;
        private readonly ITemplateEngine _templateEngine;

        /// <summary>
        /// Resolves every collaborator from the environment once, so all protocol calls on this
        /// instance share the same managers and template engine.
        /// </summary>
        public SchliessmediumProtokolleManager(IApiEnvironment apiEnvironment) {
            _apiEnvironment = apiEnvironment;
            _schliessmedienManager = _apiEnvironment.ResolveService<ISchliessmedienManager>();
            _firmenManager = _apiEnvironment.ResolveService<IFirmenManager>();
            _protokollVorlagenManager = _apiEnvironment.ResolveService<IProtokollVorlagenManager>();
            _protokollArchivManager = _apiEnvironment.ResolveService<IProtokollArchivManager>();
            _schliessmedienwechselHistorieManager = _apiEnvironment.ResolveService<ISchliessmedienwechselHistorieManager>();
            _templateEngine = _apiEnvironment.ResolveService<ITemplateEngine>();
        }

        /// <summary>
        /// Handler gegenüber dem die Platzhalter im Templatetext ersetzen und ggf. andere Änderungen am PDF-Layout vorgenommen werden können.
        /// </summary>
        private event Action<string, Uri, PageInfo>? BeforeDrawPdf;

        public async Task<(byte[] dokument, string fileName)> CreateProtokollAsync(ProtokollArt protokollArt,
            Schliessmedium schliessmedium, Person person, long? wechselHistorieId, IBlueControlPrincipal principal, Sprache sprache) {
            try {
                // The template depends on language, protocol type and the person's firm, so the
                // person's FirmaId must already be set here.
                var (protokollVorlage, fileContent, templateDir) = await GetBaseTemplateAsync(sprache, protokollArt, person.FirmaId);

                // Returns the requested history entry (or the default one when wechselHistorieId
                // is null) together with a flag telling whether it is the newest. Only when that
                // flag is set will the medium's issue status be changed later.
                var (wechselHistorie, isLatest) = await _schliessmedienwechselHistorieManager
                    .GetForIdentmediumAsync(schliessmedium.Id, wechselHistorieId);
                
                // Loads the Firma navigation if needed; when the person has none, the firm with
                // the lowest Id is used instead.
                await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(person, p => p.Firma);

                var firma = person.Firma
                            ?? await _firmenManager.EntityQueryBase.OrderBy(e => e.Id).FirstOrDefaultAsync();

                var dateTimeHelper = _apiEnvironment.ResolveService<IDateTimeHelper>();
                // The issue date is the history entry's creation time, or the current UTC time
                // when there is no entry.
                var ausgabeDatum = GetAusgabeDatum(dateTimeHelper, wechselHistorie);
                
                // Formats the date for the person's location time zone using the language's
                // general date/long time pattern ("G").
                var ausgabeDatumString = dateTimeHelper.ToStringWithTimezoneAndFormat(ausgabeDatum, person.StandortId, sprache.GetCultureInfo(), "G");

                // The buffer only lives for this call; the result survives because the PDF bytes
                // are copied out with ToArray before returning.
                await using var buffer = new MemoryStream();
                return await CreateAndStoreProtokollAsync(
                    protokollArt, schliessmedium, person, principal, sprache,
                    protokollVorlage, firma, fileContent, templateDir,
                    isLatest, ausgabeDatumString, buffer);
            }
            catch (Exception ex) {
                // Hands the error to the central handler, then rethrows with the original stack so
                // callers still see the failure.
                ExceptionHandler.HandleException(ex);
                throw;
            }
        }

        public async Task<PushStreamHttpResult> CreateProtokolleAsync(List<GetOrCreateIdentmediumProtokollDTO> anfragen,
            List<(Schliessmedium, Person)> dbObjekte, IBlueControlPrincipal principal) {
            
            // One template per distinct (language, protocol type, firm) combination, loaded before
            // streaming starts.
            Dictionary<(Sprache sprache, ProtokollArt protokollArt, long? firmaId),
                    (ProtokollVorlage protokollVorlage, Func<List<ReadOnlyMemory<char>>> getFileContent, string templateDir)>
                vorlagen;
            try {
                // Zip pairs requests and database objects by position and stops at the shorter
                // list. Grouping makes each template combination load only once, and template
                // errors surface here rather than in the middle of the ZIP.
                vorlagen =
                    await anfragen.Zip(dbObjekte)
                        .GroupBy(t => (t.Item1.Sprache, t.Item1.ProtokollArt, t.Item2.Item2.FirmaId))
                        .ToAsyncEnumerable()
                        .ToDictionaryAsync((g, _) => ValueTask.FromResult(g.Key), async (g, _) =>
                        {
                            var (protokollVorlage, fileContent, templateDir) =
                                await GetBaseTemplateAsync(g.Key.Sprache, g.Key.ProtokollArt, g.Key.FirmaId);

                            // The replace passes rewrite the segment list in place, so a group
                            // used two or more times hands each document a shallow copy. The
                            // segments themselves are read-only memory and can be shared. A
                            // single-use group hands out the original list.
                            if (g.ContainsAtLeast(2))
                                return (protokollVorlage, getFileContent: new Func<List<ReadOnlyMemory<char>>>(() => [..fileContent]), templateDir);
                            return (protokollVorlage, getFileContent: new Func<List<ReadOnlyMemory<char>>>(() => fileContent), templateDir);
                        });
            }
            catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
                throw;
            }

            // Loads the default firm at most once, and only when a person without a firm actually
            // occurs.
            var defaultFirma = new AsyncLazy<Firma>(async () => await _firmenManager.GetDefaultFirmaAsync());
            var dateTimeHelper = _apiEnvironment.ResolveService<IDateTimeHelper>();
            // The callback runs when the response body is written, so every document below is
            // produced while the ZIP streams out.
            return TypedResults.Stream(async stream => {
                // IsStreamOwner = false lets disposing the ZIP stream finish the archive without
                // closing the response stream it writes to.
                await using var zipStream = new ZipOutputStream(stream) { IsStreamOwner = false };
                
                zipStream.SetLevel(3); //0-9, 9 being the highest level of compression
                try {
                    // One buffer is reused for every document in the batch and emptied after each
                    // PDF has been copied out of it.
                    await using var buffer = new MemoryStream();
                    foreach (var (anfrage, (identmedium, person)) in anfragen.Zip(dbObjekte)) {
                        // The lookup key is built from the same fields used for grouping, so every
                        // pair finds an entry.
                        var (protokollVorlage, getFileContent, templateDir) = vorlagen[(anfrage.Sprache, anfrage.ProtokollArt, person.FirmaId)];

                        var (wechselHistorie, isLatest) = await _schliessmedienwechselHistorieManager
                            .GetForIdentmediumAsync(identmedium.Id, anfrage.WechselHistorieId);

                        await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(person, p => p.Firma);
                        var firma = person.Firma ?? await defaultFirma.GetValueAsync();
                        var ausgabeDatum = GetAusgabeDatum(dateTimeHelper, wechselHistorie);
                        var ausgabeDatumString = dateTimeHelper.ToStringWithTimezoneAndFormat(ausgabeDatum, person.StandortId, anfrage.Sprache.GetCultureInfo(), "G");
                        var (dokument, fileName) = await CreateAndStoreProtokollAsync(
                            anfrage.ProtokollArt, identmedium, person, principal, anfrage.Sprache,
                            protokollVorlage, firma, getFileContent(), templateDir,
                            isLatest, ausgabeDatumString, buffer);
                        
                        // Resets the buffer for the next document; dokument is unaffected because
                        // ToArray returned a copy.
                        buffer.SetLength(0);
                        // Each ZIP entry is stamped with the issue date and the exact PDF length.
                        var eintrag = new ZipEntry(fileName) { DateTime = ausgabeDatum, Size = dokument.Length };
                        await zipStream.PutNextEntryAsync(eintrag);
                        await zipStream.WriteAsync(dokument);
                        await zipStream.CloseEntryAsync(CancellationToken.None);
                    }
                }
                catch (Exception ex) {
                    ExceptionHandler.HandleException(ex);
                    throw;
                }
            }, "application/zip", $"{_apiEnvironment.Loc.ValueForKey(L10n.Uebergabeprotokolle)}_{dateTimeHelper.UtcNow:yyyyMMddTHHmmssZ}.zip");
        }

        private async Task<(ProtokollVorlage, List<ReadOnlyMemory<char>>, string templateDir)> GetBaseTemplateAsync(
            Sprache sprache, ProtokollArt protokollArt, long? firmaId) {
            // Fails with PdfCreatingError when no template exists for the combination or its text
            // is null.
            var protokollVorlage = await _protokollVorlagenManager.FindBySpracheArtAndFirmaAsync(protokollArt, firmaId, sprache);
            if (protokollVorlage?.Text is null)
                throw new PdfCreatingError();

            var (text, templateDir) = await ReadHtmlTemplateAsync(sprache);

            var textMemory = text.AsMemory();
            // Splits the wrapper around the first "{{Content}}" marker, so no strings are
            // concatenated. For example, "A{{Content}}B" yields ["A", template text with line
            // breaks turned into <br/>, "B"].
            var indexOfContent = text.IndexOf("{{Content}}", StringComparison.Ordinal);
            if (indexOfContent >= 0)
                return (protokollVorlage, [
                    textMemory[..indexOfContent],
                    protokollVorlage.Text.ReplaceLineEndings("<br/>").AsMemory(),
                    textMemory[(indexOfContent + "{{Content}}".Length)..]
                ], templateDir);

            // Without a marker, the wrapper is returned alone as one segment and the stored
            // template text is not included.
            return (protokollVorlage, [textMemory], templateDir);
        }

        private async Task<(byte[] dokument, string fileName)> CreateAndStoreProtokollAsync(ProtokollArt protokollArt,
            Schliessmedium schliessmedium, Person person, IBlueControlPrincipal principal,
            Sprache sprache,
            ProtokollVorlage protokollVorlage, Firma? firma, List<ReadOnlyMemory<char>> documentContents, string templateDir,
            bool isLatest, string ausgabeDatum, MemoryStream buffer) {
            
            // Builds the placeholder values for this document. Placeholders are replaced before
            // translations, and the translation pass scans every segment, including the values
            // just inserted.
            var textBausteine = GetTextBausteine(protokollVorlage, schliessmedium, person, firma?.Bezeichnung, ausgabeDatum, sprache);

            ReplacePlaceholder(documentContents, textBausteine);
            ReplaceUebersetzungen(documentContents, sprache);

            // Renders into the caller's buffer. The caller owns the buffer and must empty it
            // between documents, since DrawPdf writes at the current position.
            DrawPdf(buffer, documentContents, templateDir);
            var dokument = buffer.ToArray();
            // The status update runs before archiving, so a failing archive write leaves the
            // status change in place.
            await ChangeAusgabeStatusAsync(protokollArt, schliessmedium, isLatest, principal);

            await _protokollArchivManager.WriteArchivAsync(dokument, protokollArt, schliessmedium, person, firma?.Id, principal, sprache);
            // File name pattern: translated protocol type, first name, last name, medium number
            // and additional identifier, joined by underscores.
            var fileName =
                $"{ProtokollArtUebersetzen(_apiEnvironment.Loc, sprache, protokollArt)}_{person.Vorname}_{person.Nachname}_{schliessmedium.LanbeNex}_{schliessmedium.Zusatzkennung}.pdf";
            return (dokument, fileName);
        }

        private async Task<(string text, string templateDir)> ReadHtmlTemplateAsync(Sprache sprache) {
            // Resolves the language-specific HTML wrapper file. Its directory later becomes the
            // base for relative resources such as images or stylesheets.
            var pdfTemplate = await _templateEngine.GetPdfTemplatePathAsync("IdentificationMediumProtocolTemplate", sprache);
            var templateDir = Path.GetDirectoryName(pdfTemplate)!;

            using var reader = new StreamReader(pdfTemplate);
            var text = await reader.ReadToEndAsync();
            return (text, templateDir);
        }

        /// <summary>
        /// Keys mix fixed English placeholder names with names localized into the requested
        /// language, and every value is HTML-encoded. Keys must be distinct because the collection
        /// initializer calls Add, which throws on a duplicate. The combined number reads "123"
        /// without an additional identifier and "123 / A" with one.
        /// </summary>
        private Dictionary<string, string> GetTextBausteine(ProtokollVorlage protokollVorlage, Schliessmedium schliessmedium, Person person, string? firmaBezeichnung, string ausgabeDatum, Sprache sprache) {
            var loc = _apiEnvironment.Loc;
            return new() {
                { "ProtocolType", WebUtility.HtmlEncode(protokollVorlage.Bezeichnung) },
                { "PersonnelNumber", WebUtility.HtmlEncode(person.Personalnummer) },
                { "SurnameFirstname", WebUtility.HtmlEncode(person.Nachname + ", " + person.Vorname) },
                { loc.ValueForPropertyName(L10n.Protokoll.PlatzhalterNachname, sprache), WebUtility.HtmlEncode(person.Nachname) },
                { loc.ValueForPropertyName(L10n.Protokoll.PlatzhalterVorname, sprache), WebUtility.HtmlEncode(person.Vorname) },
                
                { loc.ValueForPropertyName(L10n.Protokoll.PlatzhalterUnternehmen, sprache), WebUtility.HtmlEncode(firmaBezeichnung ?? "") },
                
                { "IdentificationMediumNumberAndAdditionalIdentifier",
                    WebUtility.HtmlEncode(string.IsNullOrEmpty(schliessmedium.Zusatzkennung)
                        ? schliessmedium.LanbeNex.ToString()
                        : $"{schliessmedium.LanbeNex} / {schliessmedium.Zusatzkennung}") },
                { loc.ValueForPropertyName(L10n.Protokoll.PlatzhalterSchliessmediumnummer, sprache), WebUtility.HtmlEncode(schliessmedium.LanbeNex.ToString()) },
                { loc.ValueForPropertyName(L10n.Protokoll.PlatzhalterZusatzkennung, sprache), WebUtility.HtmlEncode(schliessmedium.Zusatzkennung) },

                { "AssignmentDate", WebUtility.HtmlEncode(ausgabeDatum) }
            };
        }

        /// <summary>
        /// Replaces at most one known placeholder per segment by splitting that segment into
        /// before, value and after. The after part is visited next, so each placeholder is found in
        /// turn. For example, "N: {{X}} / {{Y}}" becomes ["N: ", X, " / {{Y}}"] and then [" / ", Y,
        /// ""]. Inserted values are never rescanned, and unknown names stay in the text.
        /// </summary>
        private static void ReplacePlaceholder(List<ReadOnlyMemory<char>> documentContents, Dictionary<string, string> textBausteine) {
            // The alternate lookup lets span slices be looked up without allocating strings; it
            // relies on the dictionary's default string comparer.
            var textBausteineAlternate = textBausteine.GetAlternateLookup<ReadOnlySpan<char>>();
            for (var i = 0; i < documentContents.Count; i++) {
                var entry = documentContents[i];
                var entrySpan = entry.Span;

                var start = entrySpan.IndexOf("{{", StringComparison.Ordinal);
                // Requires at least three characters from the opening braces, so a trailing "{{"
                // or "{{}" is not examined.
                while (start >= 0 && start <= entrySpan.Length - 3) {
                    var stop = entrySpan.IndexOf(2 + start, "}}", StringComparison.Ordinal);

                    if (stop >= 0
                        && textBausteineAlternate.TryGetValue(entrySpan[(start + 2)..stop], out var ersetzung)) {
                        documentContents[i] = entry[..start];
                        documentContents.Insert(i + 1, ersetzung.AsMemory());
                        documentContents.Insert(i + 2, entry[(stop + 2)..]);
                        // Skips over the inserted value; together with the loop increment, the
                        // next pass starts at the remainder segment.
                        i++;
                        break;
                    }
                    
                    start = entrySpan.IndexOf(2 + start, "{{", StringComparison.Ordinal);
                }
            }
        }

        private void ReplaceUebersetzungen(List<ReadOnlyMemory<char>> documentContents, Sprache sprache) {
            // Switches the UI culture to the requested language for the whole pass; disposing the
            // returned value at the end of the method restores it.
            using var oldCulture = sprache.SetAsUiCulture();
            for (var i = 0; i < documentContents.Count; i++) {
                var entry = documentContents[i];
                var entrySpan = entry.Span;
                var start = entrySpan.IndexOf("@@", StringComparison.Ordinal);
                while (start >= 0 && start <= entrySpan.Length - 3) {
                    var stop = entrySpan.IndexOf(2 + start, "@@", StringComparison.Ordinal);

                    if (stop < 0)
                        break;

                    var propertyName = entrySpan[(start + 2)..stop].ToString();
                    var localizedString = _apiEnvironment.Loc.LocalizedStringForPropertyName(propertyName);
                    if (localizedString.ResourceNotFound) {
                        // On an unknown key the search resumes one character after the opening
                        // marker, so the closing "@@" can serve as the next opening one. In
                        // "a@@x@@Key@@", x is unknown, and "@@Key@@" is still found.
                        start = entrySpan.IndexOf(1 + start, "@@", StringComparison.Ordinal);
                        continue;
                    }

                    // Same split as for placeholders: the segment becomes before, translated text
                    // and after, and the translated text is not scanned again.
                    documentContents[i] = entry[..start];
                    documentContents.Insert(i + 1, localizedString.Value.AsMemory());
                    documentContents.Insert(i + 2, entry[(stop + 2)..]);
                    i++;
                    break;
                }
            }
        }

        /// <summary>
        /// Falls back to the current UTC time when no history entry exists.
        /// </summary>
        private static DateTime GetAusgabeDatum(IDateTimeHelper dateTimeHelper, SchliessmediumwechselHistorie? wechselHistorie) =>
            wechselHistorie?.Erstellt ?? dateTimeHelper.UtcNow;

        /// <summary>
        /// Speichert den HandlerDelegaten in das Event, um dieses Delegaten im weiteren Programmablauf aufrufen zu können.
        /// 
        /// </summary>
        /// <returns>Das zurückgegebene <see cref="ActionAsDisposable"/> ist bei Entfernung aus dem using-Block dafür zuständig,
        /// mit seinem <see cref="ActionAsDisposable.Dispose"/> Methodenaufruf den angegebenen onBeforeDrawPdf Delegaten aus dem
        /// <see cref="SchliessmediumProtokolleManager.BeforeDrawPdf"/> Event wieder zu entfernen.
        /// </returns>
        internal ActionAsDisposable HandleBeforeDrawPdf(Action<string, Uri, PageInfo> onBeforeDrawPdf) {
            // The handler applies to every later DrawPdf call on this instance until the returned
            // object is disposed.
            BeforeDrawPdf += onBeforeDrawPdf;
            return new ActionAsDisposable(() => BeforeDrawPdf -= onBeforeDrawPdf);
        }

        private void DrawPdf(MemoryStream stream, List<ReadOnlyMemory<char>> documentContents, string baseDir) {
            // Joins all segments into the single HTML string the layout engine needs.
            string resultContents = documentContents.AsReadOnlySequence().ToString();

            // The trailing separator makes the Uri denote the directory itself, so relative
            // references resolve inside it rather than against its parent.
            var baseUri = new Uri($"{baseDir}{Path.DirectorySeparatorChar}");
            var pageInfo = new PageInfo(PageSize.A4, PageOrientation.Portrait);
            Document.AddLicense("DYNAMICPDF_LICENSE_KEY");

            // Handlers receive the finished HTML, base URI and page settings just before layout.
            BeforeDrawPdf?.Invoke(resultContents, baseUri, pageInfo);
            
            var htmlLayout = new HtmlLayout(resultContents, baseUri, pageInfo);
            var document = htmlLayout.Layout();
            document.Draw(stream);
        }

        [SuppressMessage("Style", "IDE0066:Switch-Anweisung in Ausdruck konvertieren")]
        public static string ProtokollArtUebersetzen(IStringLocalizer<L10n> loc, Sprache sprache, ProtokollArt protokollArt) {
            // Only the two known protocol types are translated; any other value falls back to its
            // enum name.
            return protokollArt switch {
                ProtokollArt.Ausgabeprotokoll => loc.ValueForKey(L10n.Ausgabeprotokoll, sprache),
                ProtokollArt.Rueckgabeprotokoll => loc.ValueForKey(L10n.Rueckgabeprotokoll, sprache),
                _ => protokollArt.ToString()
            };
        }

        private async Task ChangeAusgabeStatusAsync(ProtokollArt protokollArt, Schliessmedium schliessmedium, bool isLatest, IBlueControlPrincipal principal) {
            // Protocols for older history entries leave the medium's status unchanged.
            if (!isLatest)
                return;

            // An issue protocol marks the medium as issued; any other protocol type marks it as
            // not issued.
            schliessmedium.Ausgegeben = protokollArt switch {
                ProtokollArt.Ausgabeprotokoll => SchliessmediumDTO.AusgabeKennzeichen.Ausgegeben,
                _ => SchliessmediumDTO.AusgabeKennzeichen.NichtAusgegeben
            };
            
            await _schliessmedienManager.UpdateAsync(schliessmedium.Id, schliessmedium, false, principal, false);
        }
    }
}

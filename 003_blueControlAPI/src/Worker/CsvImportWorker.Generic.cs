/*
 * Imports CSV text into entities of a generic type, updating existing records or adding new ones,
 * and returns counts plus per-record errors. ImportCsvAsync drives ReadCsvAsync with two
 * callbacks: one finds the target by database id or frontend number, sets its field values and
 * calls the injected add or update delegate, and the other records a failure. ReadCsvAsync maps
 * columns to field ids from a header row or the export field list, and ReadCsvRecordAsync splits
 * each record, reading further lines through FindNextQualifierAsync when a qualified value spans
 * line breaks. When an ambient transaction supports savepoints, the savepoint is moved forward
 * after each successful record and rolled back to when a record fails, so earlier records are
 * kept. Progress is pushed as percentages of the stream length.
 */
using AutoMapper;
using blueControlAPI.Datamodell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Authentication;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.SignalR.Main;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using System.Text;

namespace blueControlAPI.Worker {
	public sealed partial class CsvImportWorker<TEntity, TEntityGetDTO, TEntitySetDTO> : CsvImportExportWorker<TEntitySetDTO>
				where TEntity : class
				where TEntityGetDTO : class, TEntitySetDTO
				where TEntitySetDTO : BaseDataFieldsDTO, new() {
		private const string SavepointName = "CsvImportWorker_ImportCsvAsync";

		private readonly Func<TEntity, IBlueControlPrincipal, Task> addAsync;
		private readonly Func<TEntitySetDTO, IBlueControlPrincipal, Task> updateAsync;
		private readonly ILogger<CsvImportWorker<TEntity, TEntityGetDTO, TEntitySetDTO>> _logger;

		public CsvImportWorker(IApiEnvironment apiEnvironment, IBaseDataManager<TEntity, TEntityGetDTO, TEntitySetDTO> dataManager,
				Func<TEntity, IBlueControlPrincipal, Task> addAsync, Func<TEntitySetDTO, IBlueControlPrincipal, Task> updateAsync, EntityProperties<TEntitySetDTO> entityProperties,
				string separator, string qualifier, bool withColumnHeader, long userId, FeldsteuerungObjektId objektId)
			: base(apiEnvironment, entityProperties, separator, qualifier, withColumnHeader, userId, objektId) {
			// The add and update delegates persist the records; the data manager is used only to
			// look up existing records by id.
			this.addAsync = addAsync;
			this.updateAsync = updateAsync;
			DataManager = dataManager;
			_logger = apiEnvironment.ResolveService<ILogger<CsvImportWorker<TEntity, TEntityGetDTO, TEntitySetDTO>>>();
		}

		private IBaseDataManager<TEntity, TEntityGetDTO, TEntitySetDTO> DataManager { get; }

		public async Task<ImportResultDTO> ImportCsvAsync(StreamReader streamReader, ushort dbIdFieldId, ushort? frontendNummerFieldId = null,
				Func<string, TEntitySetDTO>? frontendNummerResolver = null, bool updateFrontendNummer = false, string? progressMessage = null) {
			bool isDevelopment = _apiEnvironment.ResolveService<IHostEnvironment>().IsDevelopment();
			// The same principal is passed to every field setter and to both the add and update
			// delegates.
			BlueControlPrincipal? principal = new BlueControlPrincipal(_userId, _apiEnvironment.GetAnlagenId());
			ImportResultDTO csvImportResultDto = new ImportResultDTO();

			// Progress compares summed line lengths in characters against this stream length, and
			// the clamp in SendProgressAsync keeps the result between 0 and 100.
			long totalContentLength = streamReader.BaseStream.Length;
			// Starting at -1 makes the first call with position 0 send a 0% step.
			int currentPercentage = -1;
			MainMessageBroker messageBroker = _apiEnvironment.ResolveService<MainMessageBroker>();
			progressMessage ??= _apiEnvironment.Loc.ValueForKey(Resources.Localization.L10n.CsvImport);

			Task SendProgressAsync(long readerPosition) {
				// Example: position 2500 of a 10000-long stream gives 25; a step is sent only when
				// this differs from the last sent value.
				int relativePercentage = Math.Clamp((int)(readerPosition / (double)totalContentLength * 100), 0, 100);

				if (relativePercentage == currentPercentage) {
					return Task.CompletedTask;
				}

				currentPercentage = relativePercentage;

				return messageBroker.SendProgress(new SignalR.Progress.ProgressStep(100, currentPercentage, progressMessage));
			}

			await SendProgressAsync(0);

			// Without an ambient transaction no savepoints are created, so nothing is rolled back
			// when a record fails.
			Microsoft.EntityFrameworkCore.Storage.IDbContextTransaction? transaction = _apiEnvironment.DbContext.Database.CurrentTransaction;

			if (transaction is not null) {
				if (transaction.SupportsSavepoints) {
					await transaction.CreateSavepointAsync(SavepointName); // So that we may roll back to a valid state if executed within a larger transaction scope
				} else {
					LogTransactionSavepointsNotSupported();
				}
			}

			try {
				await ReadCsvAsync(streamReader, async (recordNo, values, readerPosition) => {
					TEntitySetDTO? entity;

					// The id column must hold an invariant-culture integer; a missing or
					// unparsable id makes the record a candidate for a new entity.
					if (values.TryGetValue(dbIdFieldId, out string? dbIdValue)
							&& long.TryParse(dbIdValue, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out long dbId)) {
						entity = await DataManager.GetByIdDtoAsync(dbId);
					} else {
						entity = null;
					}

					// The frontend number resolver is consulted only when the id lookup found
					// nothing; a null result still leads to an insert.
					if (entity is null && frontendNummerFieldId.HasValue && values.TryGetValue(frontendNummerFieldId.Value, out string? frontendNummerValue)) {
						entity = frontendNummerResolver?.Invoke(frontendNummerValue);
					}

					// Decided before the fallback below, so a freshly created DTO counts as an
					// add.
					bool isUpdate = entity is not null;

					entity ??= new TEntitySetDTO();

					try {
						try {
							bool propertyHasBeenSet = false;

							foreach ((ushort id, string value) in values) {
								// Because && binds tighter than ||, the id column is always
								// skipped and the frontend number column is skipped unless
								// updateFrontendNummer is set.
								if (id == dbIdFieldId || id == frontendNummerFieldId && !updateFrontendNummer) {
									continue;
								}

								// The setter call comes first so it runs for every value; with the
								// flag first, short-circuiting would skip the remaining fields
								// once one was set.
								propertyHasBeenSet = await EntityProperties.SetEntityPropsValueAsync(entity, id, value, principal) || propertyHasBeenSet;
							}

							// A record whose values set no property is neither added nor updated,
							// yet still counts toward TotalEntries.
							if (propertyHasBeenSet) {
								if (isUpdate) {
									try {
										await updateAsync(entity, principal);
									} catch {
										// We may "forget" this entity to allow GC to remove it because we do not need to access it in this context.
										TEntity? mangedEntity = await DataManager.GetByIdAsync(entity.Id);

										// Detaching the tracked entity keeps the failed update's
										// changes from being saved by a later SaveChanges on the
										// shared context.
										if (mangedEntity is not null) {
											_apiEnvironment.DbContext.Entry(mangedEntity).State = EntityState.Detached;
										}

										throw;
									}

									csvImportResultDto.UpdatedEntries++;
								} else {
									// New records are mapped from the DTO to the entity type with
									// AutoMapper before the add delegate receives them.
									TEntity? mappedEntity = _apiEnvironment.Mapper.Map<TEntitySetDTO, TEntity>(entity);

									try {
										await addAsync(mappedEntity, principal);
									} catch {
										// AddAsync at least implicitly causes the context to start tracking and/or persisting the entity
										// We need to clean this up in case of any error.
										_apiEnvironment.DbContext.Remove(mappedEntity);

										throw;
									}

									csvImportResultDto.AddedEntries++;
								}
							}

							// Moving the savepoint forward marks the state after this record, so a
							// later failure undoes only that later record.
							if (transaction is not null && transaction.SupportsSavepoints) {
								await transaction.CreateSavepointAsync(SavepointName); // So that we may roll back to a valid state if executed within a larger transaction scope
							}

							csvImportResultDto.TotalEntries++;
						} catch {
							// Rolling back to the last savepoint discards partial changes of this
							// record only; the exception then reaches the exception callback
							// through ReadCsvAsync.
							if (transaction is not null && transaction.SupportsSavepoints) {
								await transaction.RollbackToSavepointAsync(SavepointName);
							}

							throw;
						}
					} finally {
						// Progress is reported whether or not the record succeeded.
						await SendProgressAsync(readerPosition);
					}
				}, async (recordNo, exception, readerPosition) => {
					// A failed record counts both as erroneous and in the total; its number counts
					// non-blank lines after the header.
					csvImportResultDto.ErroneousEntries++;
					csvImportResultDto.TotalEntries++;

					csvImportResultDto.Errors.Add(new ImportResultDTO.ImportErrorDTO {
						AffectedRecordNo = recordNo,
						Error = new StandardErrorDto(exception, _apiEnvironment.Loc, isDevelopment)
					});

					await SendProgressAsync(readerPosition);
				}, false);
				// The transaction is read again here so the release targets whatever transaction
				// is current after all records ran.
				Microsoft.EntityFrameworkCore.Storage.IDbContextTransaction? transactionAfterRead = _apiEnvironment.DbContext.Database.CurrentTransaction;

				if (transactionAfterRead is not null && transactionAfterRead.SupportsSavepoints) {
					await transactionAfterRead.ReleaseSavepointAsync(SavepointName);
				}
			} finally {
				// Always ends on 100%, even when the import throws.
				await SendProgressAsync(totalContentLength);
			}

			return csvImportResultDto;
		}

		internal async Task ReadCsvAsync(TextReader reader, Func<long, IReadOnlyDictionary<ushort, string?>, /* readerPosition */ long, Task> valueCallback,
				Func<long, Exception, /* readerPosition */ long, Task> exceptionCallback, bool withFirstField = false) {
			// Lines keep their line break, which is why lengths include it and values are trimmed
			// of CR/LF later; empty input returns without any callback.
			string? nextLine = await reader.ReadLineWithLineBreakAsync();

			if (nextLine is null) {
				return;
			}

			long readerPosition = 0;
			List<ushort> feldIdsToImport;

			if (WithColumnHeader) {
				// A header error is not caught per record, so it ends the whole import with the
				// exception.
				feldIdsToImport = await ReadCsvHeaderAsync(reader, nextLine);

				readerPosition += nextLine.Length;

				nextLine = await reader.ReadLineWithLineBreakAsync();
			} else {
				// Without a header, columns are taken in the export field order.
				feldIdsToImport = await GetFeldIdsToExportAsync(withFirstField);
			}

			long recordNo = 0;

			while (nextLine is not null) {
				readerPosition += nextLine.Length;

				// Blank lines are skipped without advancing recordNo.
				if (!string.IsNullOrWhiteSpace(nextLine)) {
					recordNo++;

					try {
						List<string?> values = await ReadCsvRecordAsync(reader, nextLine).ToListAsync();

						// Every record must have exactly as many values as there are mapped
						// columns.
						if (values.Count != feldIdsToImport.Count) {
							throw new CommonError($"Record {recordNo} contains {values.Count} fields instead of {feldIdsToImport.Count}");
						}

						try {
							// Values are paired with field ids by position; a field id appearing
							// twice makes ToDictionary throw, which is reported for each record.
							await valueCallback(recordNo, feldIdsToImport.Zip(values).ToDictionary(t => t.Item1, t => t.Item2), readerPosition);
						} catch (Exception ex) {
							// Callback exceptions pass through ExceptionHandler.HandleException
							// before being rethrown to the outer handler.
							ExceptionHandler.HandleException(ex);
							throw;
						}
					} catch (Exception ex) {
						// Every record failure, including count mismatches and malformed quoting,
						// goes to the exception callback and reading continues with the next line.
						await exceptionCallback(recordNo, ex, readerPosition);
					}
				}

				nextLine = await reader.ReadLineWithLineBreakAsync();
			}
		}

		private async Task<List<ushort>> ReadCsvHeaderAsync(TextReader reader, string nextLine) {
			// Multiple visible fields from the backend could be named like the entries in headerFields if they belong to a m:n relation.
			HashSet<ushort> visibleFieldIds = [.. await GetVisibleFieldIdsAsync()];

			// Names are matched case-insensitively after trimming trailing whitespace; fields
			// without a display name cannot be matched.
			ILookup<string, ushort> displayNameToIds = EntityProperties.GetDisplayNames()
					.Where(p => !string.IsNullOrEmpty(p.Item2)).ToLookup(p => p.Item2.TrimEnd(), p => p.Item1, StringComparer.OrdinalIgnoreCase);

			// We suppose that record has a type of Frontend-Field-ID, so that we can easily check the received IDs against it.
			return await ReadCsvRecordAsync(reader, nextLine).Select(value => DisplayNameToId(visibleFieldIds, displayNameToIds, value.TrimEnd())).ToListAsync();
		}

		private static ushort DisplayNameToId(HashSet<ushort> visibleFieldIds, ILookup<string, ushort> displayNameToIds, string value) {
			using IEnumerator<ushort> candidateIds = displayNameToIds[value].GetEnumerator();

			// An unknown column name fails the header; an empty one is reported as an unnamed
			// field.
			if (!candidateIds.MoveNext()) {
				throw new CsvFieldUnknown(!string.IsNullOrEmpty(value) ? value : "Unnamed field");
			}

			// Rules: one candidate is used even if invisible; otherwise exactly one visible
			// candidate must exist. Example: candidates [5, 7] with only 7 visible give 7; with
			// neither visible, ColumnNamesNotUnique is thrown.
			ushort fieldId = candidateIds.Current;

			// If the first candidate is visible it is sufficient to ensure that no other candidate is visible as well.
			if (visibleFieldIds.Contains(fieldId)) {
				return ReturnIfNoMoreVisible(visibleFieldIds, candidateIds, fieldId, value);
			}

			// If no more candidates exist we can just use the first candidate.
			if (!candidateIds.MoveNext()) {
				return fieldId;
			}

			do {
				fieldId = candidateIds.Current;

				// If we find a visible candidate after finding an invisible candidate we need to ensure that no more visible candidates exist.
				// If we find a visible candidate without having found an invisible candidate before, we can handle it like other visible candidates.
				if (visibleFieldIds.Contains(fieldId)) {
					return ReturnIfNoMoreVisible(visibleFieldIds, candidateIds, fieldId, value);
				}
			} while (candidateIds.MoveNext());

			throw new ColumnNamesNotUnique(value);
		}

		private static ushort ReturnIfNoMoreVisible(HashSet<ushort> visibleFieldIds, IEnumerator<ushort> candidateIds, ushort fieldId, string value) {
			// Consumes the rest of the candidates so a second visible match is detected.
			while (candidateIds.MoveNext()) {
				if (visibleFieldIds.Contains(candidateIds.Current)) {
					throw new ColumnNamesNotUnique(value);
				}
			}

			return fieldId;
		}

		private async IAsyncEnumerable<string?> ReadCsvRecordAsync(TextReader reader, string nextLine) {
			StringBuilder? stringBuilder = null;

			int matchIndex = 0;

			// Using <= lets a separator at the very end still yield a final value.
			while (matchIndex <= nextLine.Length) {
				// A value is qualified only when it starts with the qualifier; an empty qualifier
				// disables quoting.
				if (!string.IsNullOrEmpty(Qualifier) && nextLine.AsSpan(matchIndex).StartsWith(Qualifier, StringComparison.Ordinal)) {
					matchIndex += Qualifier.Length;

					(nextLine, int foundIndex) = await FindNextQualifierAsync(reader, nextLine, matchIndex);

					// A doubled qualifier is an escaped qualifier. Example with a quote qualifier:
					// the text "a""b" is read as a"b, each pass appending up to and including the
					// first quote of the pair.
					if (nextLine.AsSpan(foundIndex + Qualifier.Length).StartsWith(Qualifier, StringComparison.Ordinal)) {
						stringBuilder = new StringBuilder();

						do {
							foundIndex += Qualifier.Length;

							stringBuilder.Append(nextLine.AsSpan(matchIndex, foundIndex - matchIndex));

							matchIndex = foundIndex + Qualifier.Length;

							(nextLine, foundIndex) = await FindNextQualifierAsync(reader, nextLine, matchIndex);
						} while (nextLine.AsSpan(foundIndex + Qualifier.Length).StartsWith(Qualifier, StringComparison.Ordinal));

						stringBuilder.Append(nextLine.AsSpan(matchIndex, foundIndex - matchIndex));

						yield return stringBuilder.ToString();
					} else {
						// A qualified value without escapes is sliced directly between the
						// qualifiers.
						yield return nextLine[matchIndex..foundIndex];

						stringBuilder = null;
					}

					matchIndex = foundIndex + Qualifier.Length;

					// Only whitespace, including the line break, after a closing qualifier ends
					// the record; anything but a separator there is invalid.
					if (nextLine.AsSpan(matchIndex).TrimEnd().IsEmpty) { // There're no more content and no more values
						yield break;
					} else if (nextLine.AsSpan(matchIndex).StartsWith(Separator, StringComparison.Ordinal)) { // There're more values to read
						matchIndex += Separator.Length;
					} else { // The last record should have ended with a matched Qualifier
						throw new CsvRecordInvalid("Expected to find Separator or end-of-line after Qualifier");
					}
				} else {
					// This part handles un-qualified values.

					int foundIndex = nextLine.IndexOf(Separator, matchIndex, StringComparison.Ordinal);

					if (foundIndex >= 0) {
						yield return nextLine[matchIndex..foundIndex];

						matchIndex = foundIndex + Separator.Length;
					} else {
						// The last unqualified value loses only trailing CR and LF characters.
						yield return nextLine[matchIndex..].TrimEnd(['\r', '\n']);

						yield break;
					}
				}
			}
		}

		private async Task<(string NextLine, int Index)> FindNextQualifierAsync(TextReader reader, string nextLine, int continueSearchAt) {
			// The caller continues on the returned line, which may have grown to include later
			// lines.
			int foundIndex = nextLine.IndexOf(Qualifier, continueSearchAt, StringComparison.Ordinal);

			while (foundIndex < 0) {
				continueSearchAt = nextLine.Length;

				// Appending further lines lets a qualified value contain line breaks; reaching the
				// end of input first fails the record.
				nextLine += await reader.ReadLineWithLineBreakAsync() ?? throw new CommonError("Unmatched qualifier found");

				foundIndex = nextLine.IndexOf(Qualifier, continueSearchAt, StringComparison.Ordinal);
			}

			return (nextLine, foundIndex);
		}

		[LoggerMessage(Level = LogLevel.Warning, Message = "Database does not support transaction savepoints.")]
		private partial void LogTransactionSavepointsNotSupported();
	}
}

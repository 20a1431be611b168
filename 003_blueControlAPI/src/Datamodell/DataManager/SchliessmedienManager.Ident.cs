/*
 * Identifies the locking medium currently read by the programming device and syncs it with its
 * database record. The user is resolved from the principal, the medium is read through the
 * communication worker, and the matching record is looked up by WH id or Lanbenex. The ident info
 * is updated and an Identified action is logged, both inside one transaction, before the result is
 * built. The result holds the database view, the device view and a flag for whether the two
 * differ.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.WhComm;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using System;
using System.Threading.Tasks;
using static blueControlAPI.Datamodell.DTO.SchliessmediumDTO;

namespace blueControlAPI.Datamodell.DataManager
{
    public partial class SchliessmedienManager : BaseDataManager<Schliessmedium, SchliessmediumGetDTO, SchliessmediumDTO>, ISchliessmedienManager, ILanbenexResolver, ISupportsFilterText<SchliessmedienManager, Schliessmedium, SchliessmediumDTO.FeldId>
    {
        /// <summary>
        /// Ruft ein Schließmedium ab und prüft dieses auf den Ident-Status.
        /// Anschließend wird die Datenbank mit den Daten des Schließmediums aktualisiert.
        /// </summary>
        /// <param name="principal"></param>
        /// <returns></returns>
        public async Task<SchliessmediumIdentDTO> IdentAsync(IBlueControlPrincipal principal)
        {
            // A missing user throws UserNotExist before any device communication happens.
            var user = await GetBenutzerAsync(principal) ?? throw new UserNotExist();
            var (psms, aks) = await _commSchliessmedienWorker.ReadSchliessmediumAsync(user, principal.UserSessionId, false, false, 0u);
            var psm = psms ?? throw new ObjectIsNull();
            // One timestamp is shared by the ident update and the action log so both carry the
            // same time.
            DateTime time = _timeProvider.GetUtcNow().UtcDateTime;

            // If no record matches, SchliessmediumNotFoundInDb is thrown before any transaction is
            // opened.
            var kartendatenbank = await GetByWhSchliessmediumIdOrLanbenexAsync(psm.WHSchliessmediumId, psm.LanbeNex) ?? throw new SchliessmediumNotFoundInDb();

            // This can return null, so commit and rollback below are guarded and skipped in that
            // case.
            await using var transaction = await BeginTransactionIfNeededAsync(true);
            try
            {
                #region Update von SchlcheckId, Whpoid

                // UpdateAsync runs only when this reports that the record's ident info actually
                // changed.
                if (await UpdateAktivIdentmediumInfoAsync(kartendatenbank, psm.Bootloaderversion, psm.As<IOptionalFirmwareversion>().GetFirmwareversionTriplet(), aks, time, principal))
                {
                    await UpdateAsync(kartendatenbank.Id, kartendatenbank, false, principal);
                }

                #endregion Update von SchlcheckId, Whpoid

                await _aktionenManager.LogAktionAsync(SchliessmediumAktionDTO.Type.Identified, kartendatenbank.Id, ApiEnvironment.GetUser().ProgrammiergeraetId, actionDate: time, principal: principal);

                if (transaction != null)
                {
                    await transaction.CommitAsync();
                }
            }
            catch (Exception ex)
            {
                if (transaction != null)
                {
                    await transaction.RollbackAsync();
                }
                // The exception is handled, then rethrown unchanged after any rollback.
                ExceptionHandler.HandleException(ex);
                throw;
            }

            #region Konvertieren für Rückgabe

            // The result is built after the commit; Difference is true when the stored and read
            // properties are not equal.
            var schliessmediumDTO = new SchliessmediumIdentDTO
            {
                SchliessmediumDb = await MapToHydratedDtoAsync(kartendatenbank),
                SchliessmediumPg = Mapper.Map<SchliessmediumDTO>(psm),
                Difference = !PhysikalischesIdentmediumPropertiesAreEqual(kartendatenbank, psm)
            };

            #endregion Konvertieren für Rückgabe

            return schliessmediumDTO;
        }
    }
}

/*
 * Tuerkomponente data is prepared, added, updated and read here, with storage left to the injected
 * ITuerkomponentenManager and lookups run directly on DbContext. TuerkomponenteVorbereiten and
 * AddOnlineTuerkomponenteAsync share AddDefaultValues, which numbers the KomponentenId and the
 * aktors from the current table state. Adding runs AddDefaultValues when needed, then the
 * duplicate check, then AddAsync. Updating takes some values from the stored rows before
 * UpdateAsync runs, inside a transaction begun only when needed.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.EntityFrameworkCore;
using Serilog;
using Serilog.Events;
using DbModell = blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Datamodell.DataManager
{
    public class OnlineTuerkomponentenManager : BaseDataManager<Tuerkomponente, TuerkomponenteDTO>, IOnlineTuerkomponentenManager
    {
        /// <summary>
        /// Set once in the constructor; every add, update and lookup by Id goes through it.
        /// </summary>
        private ITuerkomponentenManager _tuerkomponentenManager;

        public OnlineTuerkomponentenManager(IApiEnvironment apiEnvironment, ITuerkomponentenManager tuerkomponentenManager) : base(apiEnvironment)
        {
            _tuerkomponentenManager = tuerkomponentenManager;
        }

        /// <summary>
        /// A kind with no matching case gets the plain DefaultOnlineTuerkomponenteDTO. Nothing is
        /// saved here, so the numbers filled in by AddDefaultValues come from the tables as they
        /// stand when this is called.
        /// </summary>
        public TuerkomponenteDTO TuerkomponenteVorbereiten(TuerkomponenteDTO.OnlineTuerkomponentenArt tuerkomponentenArt)
        {
            DefaultOnlineTuerkomponenteDTO defaultOnlineTuerkomponenteDTO;

            switch (tuerkomponentenArt)
            {
                case TuerkomponenteDTO.OnlineTuerkomponentenArt.TAP:
                    defaultOnlineTuerkomponenteDTO = new DefaultTapOnlineTuerkomponenteDTO();
                    break;
                case TuerkomponenteDTO.OnlineTuerkomponentenArt.Onlineleser:
                    defaultOnlineTuerkomponenteDTO = new DefaultOnlineleserTuerkomponenteDTO();
                    break;
                case TuerkomponenteDTO.OnlineTuerkomponentenArt.OnlineleserMitDisplay:
                    defaultOnlineTuerkomponenteDTO = new DefaultOnlineleserMitDisplayTuerkomponenteDto();
                    break;
                case TuerkomponenteDTO.OnlineTuerkomponentenArt.OnlineleserMitPinTerminal:
                    defaultOnlineTuerkomponenteDTO = new DefaultOnlineleserMitPinTerminalTuerkomponenteDto();
                    break;
                case TuerkomponenteDTO.OnlineTuerkomponentenArt.OnlineleserMitTouchTerminal:
                        defaultOnlineTuerkomponenteDTO = new DefaultOnlineleserMitTouchTerminalTuerkomponenteDto();
                    break;
                case TuerkomponenteDTO.OnlineTuerkomponentenArt.Relaisbox:
                    defaultOnlineTuerkomponenteDTO = new DefaultRelaisboxOnlineTuerkomponenteDTO();
                    break;
                default:
                    defaultOnlineTuerkomponenteDTO = new DefaultOnlineTuerkomponenteDTO();
                    break;
            }

            var tuerkomponenteDto = Mapper.Map<TuerkomponenteDTO>(defaultOnlineTuerkomponenteDTO);
            return AddDefaultValues(tuerkomponenteDto);
        }

        public async Task<TuerkomponenteDTO> AddOnlineTuerkomponenteAsync(TuerkomponenteDTO tuerkomponenteDto)
        {
            //Prüfen ob evtl. die Werte für die Erstinbetriebnahme gesetzt wurde
            if (tuerkomponenteDto.InitialsynchronisierungStatus == TuerkomponenteDTO.InitialsynchronisierungsStatus.None)
            {
                // This replaces any KomponentenId and AktorenList the caller sent, so values from
                // a prepared DTO survive only when its status is no longer None.
                tuerkomponenteDto = AddDefaultValues(tuerkomponenteDto);
            }

            var tuerkomponenteEntity = Mapper.Map<Tuerkomponente>(tuerkomponenteDto);
            // This runs before AddAsync, so a duplicate throws and nothing is stored.
            await CheckDuplicateEntryAsync(tuerkomponenteEntity);

            await _tuerkomponentenManager.AddAsync(tuerkomponenteEntity, ApiEnvironment.GetUserPrincipal(), true);

            // The DTO is mapped from the entity after AddAsync has run, not from the incoming DTO.
            return Mapper.Map<TuerkomponenteDTO>(tuerkomponenteEntity);
        }

        public async Task UpdateOnlineTuerkomponenteAsync(TuerkomponenteDTO tuerkomponenteDto)
        {
            // Übernimmt beim Aufbuchleser den gespeicherten Synchronisierungsstatus, sofern dieser bereits ausgelesen wurde
            if (TuerkomponentenManager.IsAufbuchleser(tuerkomponenteDto) && tuerkomponenteDto.InitialsynchronisierungStatus != TuerkomponenteDTO.InitialsynchronisierungsStatus.None)
            {
                // The stored status wins over the request's status. A missing row throws
                // ObjectNotFound before anything is written.
                var tuerkomponenteTmp = await _tuerkomponentenManager.GetByIdAsync(tuerkomponenteDto.Id);
                tuerkomponenteDto.InitialsynchronisierungStatus = (tuerkomponenteTmp ?? throw new ObjectNotFound($"Object with ID: {tuerkomponenteDto.Id} not found")).InitialsynchronisierungStatus; 
            }

            // A null terminal or one with Id zero or less passes through unchanged.
            if (tuerkomponenteDto.TouchTerminal is { Id: > 0 })
            {
                var touchTerminalSetDto = Mapper.Map<TouchTerminalSetDTO>(tuerkomponenteDto.TouchTerminal);
                var touchTerminalEntity = await ApiEnvironment.DbContext.TouchTerminal.FindAsync(tuerkomponenteDto.TouchTerminal.Id) ?? throw new ObjectNotFound($"{nameof(TouchTerminal)} {tuerkomponenteDto.TouchTerminal.Id}");

                // LanbeNex and the base fields come from the stored terminal, not from the request,
                // before the settings are validated.
                touchTerminalSetDto.LanbeNex = touchTerminalEntity.LanbeNex;
                touchTerminalSetDto.CopyBaseFieldsFrom(touchTerminalEntity);
                touchTerminalSetDto.Validate();

                // The stored terminal is mapped first and the set DTO is mapped over it, so fields
                // that TouchTerminalSetDTO does not carry keep their stored values.
                tuerkomponenteDto.TouchTerminal = Mapper.Map<TouchTerminalDTO>(touchTerminalEntity);
                Mapper.Map(touchTerminalSetDto, tuerkomponenteDto.TouchTerminal);
            }

            // A null result means no transaction was started here, so none is committed here. If
            // UpdateAsync throws, the using disposes an uncommitted transaction.
            await using var dbtransaction = await ApiEnvironment.DbContext.BeginTransactionIfNeededAsync(true);

            await _tuerkomponentenManager.UpdateAsync(tuerkomponenteDto.Id, tuerkomponenteDto, specialFlag: false, principal: ApiEnvironment.GetUserPrincipal());

            if (dbtransaction != null)
                await dbtransaction.CommitAsync();
        }

        /// <summary>
        /// The query starts from Aktoren, so a matching Tuerkomponente without aktors never
        /// appears. Each row pairs one aktor with its component, and rows are grouped by component
        /// Id.
        /// </summary>
        public IEnumerable<TuerkomponenteDTO> GetAktiveAufbuchleser()
        {
            var query = DbContext.Aktoren
                .Where(aktor => aktor.Tuerkomponente.Bauform == TuerkomponenteDTO.Bauformen.Aufbuchleser &&
                                aktor.Tuerkomponente.OnlineKomponente == true &&
                                aktor.Tuerkomponente.Depot == false &&
                                aktor.Tuerkomponente.Defekt != true &&
                                aktor.Tuerkomponente.Aktiv == true)
                .Select(aktor => new
                {
                    Aktor = aktor,
                    Tuerkomponente = aktor.Tuerkomponente
                });

            var result = new Dictionary<long, TuerkomponenteDTO>();

            foreach (var item in query)
            {
                // The first row for an Id creates the DTO with an empty list, and later rows only
                // append. Component 7 with two aktors yields one DTO holding two AktorDTOs.
                var tuerkomponente = result.GetOrAdd(item.Tuerkomponente.Id, _ =>
                {
                    var dto = Mapper.Map<TuerkomponenteDTO>(item.Tuerkomponente);
                    dto.AktorenList = new List<AktorDTO>();
                    return dto;
                });

                tuerkomponente.AktorenList.Add(Mapper.Map<AktorDTO>(item.Aktor));
            }

            return result.Values;
        }

        public TouchTerminalDTO GetDefaultTouchTerminalDTO()
        {
            // The display language follows the current user's SpracheCbNr, and the PIN code starts
            // off.
            return new TouchTerminalDTO()
            {
                Anzeigesprache = ApiEnvironment.GetUser().SpracheCbNr,
                DoorType = TouchTerminalDTO.DoorTypes.Door,
                PinCodeActive = false
            };
        }


        #region Hilfsmethoden
        #region DefaultSettings
        /// <summary>
        /// Any existing AktorenList is replaced. If AnzahlAktoren is zero or less, the list stays
        /// empty.
        /// </summary>
        private TuerkomponenteDTO AddDefaultValues(TuerkomponenteDTO tuerkomponente)
        {
            // One instance is reused for all aktors; each Mapper.Map call produces a separate
            // AktorDTO with the number the instance holds at that moment.
            var defaultOnlineAktor = new OnlineTuerkomponenteAktorDTO();

            tuerkomponente.KomponentenId = DbContext.Tuerkomponenten.GetNextValue(tk => tk.KomponentenId, 2000000);
            // If this returns N and AnzahlAktoren is 3, the aktors get N, N+1 and N+2.
            long initialAktorennummer = DbContext.Aktoren.GetNextValue(ak => ak.Aktornummer, 2000000L);

            tuerkomponente.AktorenList = new List<AktorDTO>();
            for (var i = 0; i < tuerkomponente.AnzahlAktoren; i++)
            {
                defaultOnlineAktor.Aktornummer = initialAktorennummer;

                tuerkomponente.AktorenList.Add(Mapper.Map<AktorDTO>(defaultOnlineAktor));

                initialAktorennummer += 1;
            }

            return tuerkomponente;
        }

        private async Task CheckDuplicateEntryAsync(Tuerkomponente tk)
        {
            // A KomponentenId of zero or less is not checked for duplicates, but the LanbeNex is
            // always compared, so any existing component with the same LanbeNex blocks the add.
            bool duplicateEntryFound = await DbContext.Tuerkomponenten.AnyAsync(e => (tk.KomponentenId > 0 && e.KomponentenId == tk.KomponentenId) || e.LanbeNex == tk.LanbeNex);

            // The caller of AddOnlineTuerkomponenteAsync receives TuerkomponenteAlreadyExists,
            // with no detail about which value matched.
            if (duplicateEntryFound)
                throw new TuerkomponenteAlreadyExists();
        }
        #endregion
        #endregion
    }
}

/*
 * Writes change-log entries for permission assignments, with one WriteProtokollAsync overload per
 * assignment DTO type. Each overload turns its items into tuples of Id, action type and
 * description, then writes all of them in a single call attributed to the given principal. Each
 * description is built from two marker and name pairs. Group and group-module names come from
 * DbContext lookups, medium names from the closing-media manager, and door names from the actor
 * manager plus the actor's door component. Records that are not found give empty names, so the
 * entry is still written.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.Berechtigungen;
using blueControlAPI.Interface.Helper.DependencyInjection;

namespace blueControlAPI.Helper.Berechtigungen
{
    public class BerechtigungenProtokollWriter : IBerechtigungenProtokollWriter
    {
        /// <summary>
        /// Kept after construction because every overload needs it to create the log and because
        /// the group and group-module lookups read its DbContext.
        /// </summary>
        private IApiEnvironment _apiEnvironment = null!;

        private readonly ISchliessmedienManager _identmedienManager;
        private readonly IAktorenManager _aktorenManager;

        public BerechtigungenProtokollWriter(IApiEnvironment apiEnvironment)
        {
            _apiEnvironment = apiEnvironment;

            // Both managers are resolved once here through the environment and reused by the name
            // lookups on every call.
            _identmedienManager = _apiEnvironment.ResolveService<ISchliessmedienManager>();
            _aktorenManager = _apiEnvironment.ResolveService<IAktorenManager>();
        }

        public async Task WriteProtokollAsync(IReadOnlyCollection<AktorZuBerechtigungsgruppenbausteinDTO> berechtigungenList,
            IBlueControlPrincipal principal, AktionsTyp aktionsTyp = AktionsTyp.Angelegt)
        {
            // An empty collection returns before any log object is created, so nothing is written.
            if (berechtigungenList.Count <= 0) return;

            // The log is typed to Berechtigung in every overload, whichever DTO type is passed in.
            var protokoll = Aenderungsprotokoll.For<Berechtigung>(_apiEnvironment);

            // SelectAwait awaits the two name lookups of one item before moving to the next, so
            // the result list keeps the input order; ToListAsync gathers everything before the
            // single write below.
            var liste = await berechtigungenList.ToAsyncEnumerable()
                .SelectAwait(async (berechtigung, _) => (
                    Id: berechtigung.Id,
                    ActionType: aktionsTyp,
                    Description: Aenderungsprotokoll.CreateIndexBezeichnung("@@GSB", await GetGruppenbausteinbezeichnungAsync(berechtigung.BerechtigungsgruppenbausteinId), "@@TK", await GetTuerkomponentenBezeichnungAsync(berechtigung.AktorId))))
                .ToListAsync();

            // All entries go to WriteProtokollRangeAsync in one call, with principal as the acting
            // user.
            await protokoll.WriteProtokollRangeAsync(liste, principal);
        }

        public async Task WriteProtokollAsync(IReadOnlyCollection<AktorZuBerechtigungsgruppeDTO> berechtigungenList,
            IBlueControlPrincipal principal, AktionsTyp aktionsTyp = AktionsTyp.Angelegt)
        {
            if (berechtigungenList.Count <= 0) return;

            var protokoll = Aenderungsprotokoll.For<Berechtigung>(_apiEnvironment);

            // Same steps as the overload above, but the description pairs the group name under
            // "@@GS" with the door component under "@@TK".
            var liste = await berechtigungenList.ToAsyncEnumerable()
                .SelectAwait(async (berechtigung, _) => (
                    Id: berechtigung.Id,
                    ActionType: aktionsTyp,
                    Description: Aenderungsprotokoll.CreateIndexBezeichnung("@@GS", await GetGruppenbezeichnungAsync(berechtigung.BerechtigungsgruppeId), "@@TK", await GetTuerkomponentenBezeichnungAsync(berechtigung.AktorId))))
                .ToListAsync();

            await protokoll.WriteProtokollRangeAsync(liste, principal);
        }

        public async Task WriteProtokollAsync(IReadOnlyCollection<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO> berechtigungenList,
            IBlueControlPrincipal principal, AktionsTyp aktionsTyp = AktionsTyp.Angelegt)
        {
            if (berechtigungenList.Count <= 0) return;

            var protokoll = Aenderungsprotokoll.For<Berechtigung>(_apiEnvironment);

            // This overload pairs the group name under "@@GS" with the group-module name under
            // "@@GSB"; no door lookup is made.
            var liste = await berechtigungenList.ToAsyncEnumerable()
                .SelectAwait(async (berechtigung, _) => (
                    Id: berechtigung.Id,
                    ActionType: aktionsTyp,
                    Description: Aenderungsprotokoll.CreateIndexBezeichnung("@@GS", await GetGruppenbezeichnungAsync(berechtigung.BerechtigungsgruppeId), "@@GSB", await GetGruppenbausteinbezeichnungAsync(berechtigung.BerechtigungsgruppenbausteinId))))
                .ToListAsync();

            await protokoll.WriteProtokollRangeAsync(liste, principal);
        }

        public async Task WriteProtokollAsync(IReadOnlyCollection<GruppenschliessungDTO> berechtigungenList, IBlueControlPrincipal principal,
            AktionsTyp aktionsTyp = AktionsTyp.Angelegt)
        {
            if (berechtigungenList.Count <= 0) return;

            var protokoll = Aenderungsprotokoll.For<Berechtigung>(_apiEnvironment);

            // An item whose Sperrstatus is SollGesperrtWerden or SollEntsperrtWerden is logged as
            // Geaendert, whatever aktionsTyp was passed. Any other item takes aktionsTyp, so with
            // the default it is logged as Angelegt.
            var liste = await berechtigungenList.ToAsyncEnumerable()
                .SelectAwait(async (berechtigung, _) => (
                    Id: berechtigung.Id,
                    ActionType: berechtigung is {Sperrstatus: BerechtigungsSperrStatus.SollGesperrtWerden or BerechtigungsSperrStatus.SollEntsperrtWerden} ? AktionsTyp.Geaendert : aktionsTyp,
                    Description: Aenderungsprotokoll.CreateIndexBezeichnung("@@SM", await GetSchliessmediumBezeichnungAsync(berechtigung.SchliessmediumId), "@@GS", await GetGruppenbezeichnungAsync(berechtigung.BerechtigungsgruppeId))))
                .ToListAsync();

            await protokoll.WriteProtokollRangeAsync(liste, principal);
        }

        public async Task WriteProtokollAsync(IReadOnlyCollection<EinzelschliessungDTO> berechtigungenList, IBlueControlPrincipal principal,
            AktionsTyp aktionsTyp = AktionsTyp.Angelegt)
        {
            if (berechtigungenList.Count <= 0) return;

            var protokoll = Aenderungsprotokoll.For<Berechtigung>(_apiEnvironment);

            // The switch arms are tried in order. A pending lock or unlock always gives Geaendert.
            // Next, KeineBerechtigung with an old value of NegativschliessungOffLine gives
            // Angelegt. Any other KeineBerechtigung, or NegativschliessungOffLine, gives Entfernt.
            // For example, NegativschliessungOffLine with no pending lock is logged as Entfernt
            // even when aktionsTyp is Angelegt.
            var liste = await berechtigungenList.ToAsyncEnumerable()
                .SelectAwait(async (berechtigung, _) => (
                    Id: berechtigung.Id,
                    ActionType: berechtigung switch
                    {
                        {Sperrstatus: BerechtigungsSperrStatus.SollGesperrtWerden or BerechtigungsSperrStatus.SollEntsperrtWerden} => AktionsTyp.Geaendert,
                        {Berechtigungsart: BerechtigungsArtEinzelschliessung.KeineBerechtigung, BerechtigungsartAlt: BerechtigungsArtEinzelschliessung.NegativschliessungOffLine} => AktionsTyp.Angelegt,
                        {Berechtigungsart: BerechtigungsArtEinzelschliessung.KeineBerechtigung or BerechtigungsArtEinzelschliessung.NegativschliessungOffLine} => AktionsTyp.Entfernt,
                        _ => aktionsTyp
                    },
                    Description: Aenderungsprotokoll.CreateIndexBezeichnung("@@SM", await GetSchliessmediumBezeichnungAsync(berechtigung.SchliessmediumId), "@@TK", await GetTuerkomponentenBezeichnungAsync(berechtigung.AktorId))))
                .ToListAsync();

            await protokoll.WriteProtokollRangeAsync(liste, principal);
        }

        /// <summary>
        /// FindAsync looks the record up by its key, and a record that is not found gives an empty
        /// string in the description.
        /// </summary>
        private async Task<string> GetGruppenbezeichnungAsync(long id) =>
            (await _apiEnvironment.DbContext.Berechtigungsgruppen.FindAsync(id))?.Gruppenbezeichnung ?? "";

        private async Task<string> GetGruppenbausteinbezeichnungAsync(long id) =>
            (await _apiEnvironment.DbContext.Berechtigungsgruppenbausteine.FindAsync(id))?.Gruppenbausteinbezeichnung ?? "";

        /// <summary>
        /// A null name from the manager is turned into an empty string, the same result as a
        /// missing record in the other lookups.
        /// </summary>
        private async Task<string> GetSchliessmediumBezeichnungAsync(long id) => await _identmedienManager.GetBezeichnungForIdAsync(id) ?? string.Empty;

        /// <summary>
        /// Builds "LanbeNex / Zusatzkennung" from the door component of the actuator. For example,
        /// LanbeNex 12 and Zusatzkennung A give "12 / A".
        /// </summary>
        private async Task<string> GetTuerkomponentenBezeichnungAsync(long id)
        {
            var tue = await _aktorenManager.GetByIdAsync(id);

            // An unknown actor id gives an empty name and skips the navigation load below.
            if (tue == null) return "";

            // Loads the actor's Tuerkomponente reference so that the null check and the formatting
            // below read the loaded value.
            await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(tue, a => a.Tuerkomponente);

            // An actor with no door component also gives an empty string, not a " / " with blank
            // parts.
            if (tue.Tuerkomponente == null) return "";

            return $"{tue.Tuerkomponente.LanbeNex} / {tue.Tuerkomponente.Zusatzkennung}";
        }

    }
}

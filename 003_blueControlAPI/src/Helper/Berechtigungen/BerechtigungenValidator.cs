/*
 * Validates five lists of permission-assignment DTOs and stores each rejected entry's reason as an
 * exception in its FehlerVerarbeitung property, so one bad entry does not stop the rest of the
 * batch. ValidateZuzuordnendeBerechtigungenAsync is the entry point. It runs one validator per
 * list in a fixed order, then a per-medium count limit on the EinzelschliessungDTO list, and, when
 * the license is at least advanced, an Aufbuchleser check over every list that carries an actor.
 * Each per-list validator starts with a static structure check, whose thrown exception is caught
 * and stored. It then resolves actors, media, groups and time profiles through the component cache
 * and managers, and compares their tenants with the current Mandant of the environment. The static
 * helpers need no instance state; the instance methods share the services resolved in the
 * constructor.
 */
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Berechtigungen;
using Microsoft.EntityFrameworkCore;
using System.Runtime.ExceptionServices;

namespace blueControlAPI.Helper.Berechtigungen
{
    /// <summary>
    /// Instance methods never throw for a single invalid entry. They record the failure on the DTO
    /// and move to the next entry, so callers must inspect FehlerVerarbeitung on every item
    /// afterwards.
    /// </summary>
    public class BerechtigungenValidator : IBerechtigungenValidator
    {
        /// <summary>
        /// Kept for the whole lifetime because the validators read the current Mandant and the
        /// DbContext from it on every call, not only at construction.
        /// </summary>
        private IApiEnvironment _apiEnvironment;

        /// <summary>
        /// Used only by the per-medium count check to read the stored VN-to-offline
        /// Einzelschliessungen of a medium.
        /// </summary>
        private readonly IBerechtigungenManager _berechtigungenManager;

        /// <summary>
        /// Source of cached actors, door components, media, groups and
        /// Berechtigungsgruppenbausteine that every validator looks up by id.
        /// </summary>
        private readonly IKomponentenCache _komponentenCache;

        /// <summary>
        /// Decides whether the Aufbuchleser check runs at the end of
        /// ValidateZuzuordnendeBerechtigungenAsync.
        /// </summary>
        private readonly ILizenzenManager _lizenzenManager;

        /// <summary>
        /// Supplies door components by id and the tenant filter used by
        /// IsAktorUsableByMandantAsync, plus the Aufbuchleser capability query.
        /// </summary>
        private readonly ITuerkomponentenManager _tuerkomponentenManager;

        /// <summary>
        /// Used to confirm that a referenced ZeitprofilBerechtId points to an existing time-profile
        /// header.
        /// </summary>
        private readonly IZeitprofilHeaderManager _zeitprofilHeaderManager;

        /// <summary>
        /// Every dependency is resolved once from the environment here, so the validator works
        /// against the services of the environment it was built with.
        /// </summary>
        public BerechtigungenValidator(IApiEnvironment apiEnvironment)
        {
            _apiEnvironment = apiEnvironment;
            _berechtigungenManager = _apiEnvironment.ResolveService<IBerechtigungenManager>();
            _komponentenCache = _apiEnvironment.ResolveService<IKomponentenCache>();
            _lizenzenManager = _apiEnvironment.ResolveService<ILizenzenManager>();
            _tuerkomponentenManager = _apiEnvironment.ResolveService<ITuerkomponentenManager>();
            _zeitprofilHeaderManager = _apiEnvironment.ResolveService<IZeitprofilHeaderManager>();
        }

        /// <summary>
        /// Whitelist for the Berechtigungsbaustein-to-Berechtigungsgruppe link: only
        /// KeineBerechtigung and ZuordnungAktorZuGruppenschliessung return true; null and every
        /// other value return false.
        /// </summary>
        public static bool IsBerechtigungsartErlaubt(GlobalEnums.BerechtigungsArtBerechtigungsgruppenbausteinZuBerechtigungsgruppe? berechtigungsart)
        {
            if (berechtigungsart != null)
            {
                GlobalEnums.BerechtigungsArtBerechtigungsgruppenbausteinZuBerechtigungsgruppe valueOrDefault = berechtigungsart.GetValueOrDefault();
                if (valueOrDefault == GlobalEnums.BerechtigungsArtBerechtigungsgruppenbausteinZuBerechtigungsgruppe.KeineBerechtigung || valueOrDefault == GlobalEnums.BerechtigungsArtBerechtigungsgruppenbausteinZuBerechtigungsgruppe.ZuordnungAktorZuGruppenschliessung)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Whitelist for Einzelschliessung kinds: any listed value returns true, while null or a
        /// value not listed (including undefined numeric casts) falls through to false.
        /// </summary>
        public static bool IsBerechtigungsartErlaubt(GlobalEnums.BerechtigungsArtEinzelschliessung? berechtigungsart)
        {
            if (berechtigungsart.HasValue)
            {
                switch (berechtigungsart.GetValueOrDefault())
                {
                    case GlobalEnums.BerechtigungsArtEinzelschliessung.KeineBerechtigung:
                    case GlobalEnums.BerechtigungsArtEinzelschliessung.NegativschliessungOnLine:
                    case GlobalEnums.BerechtigungsArtEinzelschliessung.NegativschliessungGhs:
                    case GlobalEnums.BerechtigungsArtEinzelschliessung.EmaBerechtigungGhs:
                    case GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp1:
                    case GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp2:
                    case GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp3:
                    case GlobalEnums.BerechtigungsArtEinzelschliessung.EmaBerechtigungOffline:
                    case GlobalEnums.BerechtigungsArtEinzelschliessung.NegativschliessungOffLine:
                    case GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp1:
                    case GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp2:
                    case GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp3:
                    case GlobalEnums.BerechtigungsArtEinzelschliessung.EmaBerechtigungVn:
                    case GlobalEnums.BerechtigungsArtEinzelschliessung.NegativschliessungVn:
                    case GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZpVariabel:
                    case GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp1:
                    case GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp2:
                    case GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp3:
                    case GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkVersioniert:
                    case GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpVariabel:
                    case GlobalEnums.BerechtigungsArtEinzelschliessung.EmaBerechtigungOnLine:
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only the NegativschliessungGhs and EmaBerechtigungGhs kinds depend on the medium: they
        /// are allowed only when identmedium.General is true, and a null identmedium yields false
        /// for them. Every other kind, and a null kind, returns true.
        /// </summary>
        public static bool IsBerechtigungsartFuerIdentmediumErlaubt(GlobalEnums.BerechtigungsArtEinzelschliessung? berechtigungsart, SchliessmediumDTO identmedium)
        {
            if (berechtigungsart.HasValue)
            {
                GlobalEnums.BerechtigungsArtEinzelschliessung valueOrDefault = berechtigungsart.GetValueOrDefault();
                if (valueOrDefault == GlobalEnums.BerechtigungsArtEinzelschliessung.NegativschliessungGhs || valueOrDefault == GlobalEnums.BerechtigungsArtEinzelschliessung.EmaBerechtigungGhs)
                {
                    return identmedium?.General ?? false;
                }
            }
            return true;
        }

        /// <summary>
        /// An open end is always accepted, even without a start. A set end needs a set start and
        /// must be strictly later, so equal start and end values return false, as does an end with
        /// no start.
        /// </summary>
        public static bool IsGueltigkeitValid(DateTime? gueltigVon, DateTime? gueltigBis)
        {
            if (!gueltigBis.HasValue)
            {
                return true;
            }
            return gueltigVon.HasValue && gueltigBis.Value > gueltigVon.Value;
        }

        /// <summary>
        /// The plain ZuordnungAktorZuGruppenbaustein kind accepts any status. For any other kind,
        /// including null, the status must be set, must not be Transport, and must be a defined
        /// enum member; a status cast from an undefined integer returns false.
        /// </summary>
        public static bool IsStatusAenderungErlaubt(GlobalEnums.BerechtigungsArtAktorZuBerechtigungsgruppenbaustein? berechtigungsart, GlobalEnums.BerechtigungsStatus? status)
        {
            // Comparing a nullable enum with a constant is false when it is null, so a missing
            // kind goes on to the status check.
            if (berechtigungsart == GlobalEnums.BerechtigungsArtAktorZuBerechtigungsgruppenbaustein.ZuordnungAktorZuGruppenbaustein)
            {
                return true;
            }
            if (status.HasValue && status != GlobalEnums.BerechtigungsStatus.Transport)
            {
                return Enum.IsDefined(status.Value);
            }
            return false;
        }

        /// <summary>
        /// Same rule as the overload above, with ZuordnungAktorZuGruppenschliessung as the kind
        /// that accepts any status.
        /// </summary>
        public static bool IsStatusAenderungErlaubt(GlobalEnums.BerechtigungsArtBerechtigungsgruppenbausteinZuBerechtigungsgruppe? berechtigungsart, GlobalEnums.BerechtigungsStatus? status)
        {
            if (berechtigungsart == GlobalEnums.BerechtigungsArtBerechtigungsgruppenbausteinZuBerechtigungsgruppe.ZuordnungAktorZuGruppenschliessung)
            {
                return true;
            }
            if (status.HasValue && status != GlobalEnums.BerechtigungsStatus.Transport)
            {
                return Enum.IsDefined(status.Value);
            }
            return false;
        }

        /// <summary>
        /// Same rule again for direct actor-to-group assignments, keyed on
        /// ZuordnungAktorZuGruppenschliessung.
        /// </summary>
        public static bool IsStatusAenderungErlaubt(GlobalEnums.BerechtigungsArtAktorZuBerechtigungsgruppe? berechtigungsart, GlobalEnums.BerechtigungsStatus? status)
        {
            if (berechtigungsart == GlobalEnums.BerechtigungsArtAktorZuBerechtigungsgruppe.ZuordnungAktorZuGruppenschliessung)
            {
                return true;
            }
            if (status.HasValue && status != GlobalEnums.BerechtigungsStatus.Transport)
            {
                return Enum.IsDefined(status.Value);
            }
            return false;
        }

        /// <summary>
        /// For group locks, any of the four ZuordnungGruppe kinds (Zp1, Zp2, Zp3, ZpVariabel)
        /// accepts any status; otherwise the status rules of the other overloads apply.
        /// </summary>
        public static bool IsStatusAenderungErlaubt(GlobalEnums.BerechtigungsArtGruppenschliessung? berechtigungsart, GlobalEnums.BerechtigungsStatus? status)
        {
            if (berechtigungsart.HasValue)
            {
                GlobalEnums.BerechtigungsArtGruppenschliessung valueOrDefault = berechtigungsart.GetValueOrDefault();
                if (valueOrDefault == GlobalEnums.BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp1 || valueOrDefault == GlobalEnums.BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp2 || valueOrDefault == GlobalEnums.BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp3 || valueOrDefault == GlobalEnums.BerechtigungsArtGruppenschliessung.ZuordnungGruppeZpVariabel)
                {
                    return true;
                }
            }
            if (status.HasValue && status != GlobalEnums.BerechtigungsStatus.Transport)
            {
                return Enum.IsDefined(status.Value);
            }
            return false;
        }

        /// <summary>
        /// Structure checks throw instead of recording the error. The async validators catch the
        /// exception and store it on the DTO; direct callers must catch it themselves. An id of 0
        /// counts as missing.
        /// </summary>
        public static void ValidateBerechtigungSatzStruktur(AktorZuBerechtigungsgruppenbausteinDTO berechtigung)
        {
            if (berechtigung == null || berechtigung.AktorId == 0L || berechtigung.BerechtigungsgruppenbausteinId == 0L)
            {
                throw new BerechtigungGSBNotValid();
            }
        }

        /// <summary>
        /// Rejects a null link or one with either id equal to 0 by throwing BerechtigungNotValid.
        /// </summary>
        public static void ValidateBerechtigungSatzStruktur(BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO berechtigung)
        {
            if (berechtigung == null || berechtigung.BerechtigungsgruppenbausteinId == 0L || berechtigung.BerechtigungsgruppeId == 0L)
            {
                throw new BerechtigungNotValid();
            }
        }

        /// <summary>
        /// Rejects a null assignment or one with a zero actor or group id by throwing
        /// BerechtigungGSNotValid.
        /// </summary>
        public static void ValidateBerechtigungSatzStruktur(AktorZuBerechtigungsgruppeDTO berechtigung)
        {
            if (berechtigung == null || berechtigung.AktorId == 0L || berechtigung.BerechtigungsgruppeId == 0L)
            {
                throw new BerechtigungGSNotValid();
            }
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so the kind test is: anything other than
        /// KeineBerechtigung must be a group assignment according to BerechtigungsartHelper. Zero
        /// group or medium ids are rejected independently of the kind.
        /// </summary>
        public static void ValidateBerechtigungSatzStruktur(GruppenschliessungDTO berechtigung)
        {
            if (berechtigung == null || berechtigung.Berechtigungsart != GlobalEnums.BerechtigungsArtGruppenschliessung.KeineBerechtigung && !BerechtigungsartHelper.IsGruppenZuordnung(berechtigung.Berechtigungsart) || berechtigung.BerechtigungsgruppeId == 0L || berechtigung.SchliessmediumId == 0L)
            {
                throw new BerechtigungSMNotValid();
            }
            // Only ZuordnungGruppeZpVariabel carries its own time profile and validity window. It
            // needs a ZeitprofilBerechtId, and its window must pass IsGueltigkeitValid, so an open
            // end is allowed.
            if (berechtigung.Berechtigungsart == GlobalEnums.BerechtigungsArtGruppenschliessung.ZuordnungGruppeZpVariabel)
            {
                if (!berechtigung.ZeitprofilBerechtId.HasValue)
                {
                    throw new BerechtigungSMNotValid();
                }
                if (!IsGueltigkeitValid(berechtigung.GueltigVon, berechtigung.GueltigBis))
                {
                    throw new BerechtigungZeitbereichUngueltig();
                }
            }
            else if (berechtigung.GueltigVon.HasValue || berechtigung.GueltigBis.HasValue || berechtigung.ZeitprofilBerechtId.HasValue)
            {
                throw new BerechtigungSMNotValid();
            }
        }

        /// <summary>
        /// An Einzelschliessung must name an actor and a medium and must not point to a group or
        /// Baustein. A kind that BerechtigungsartHelper classifies as a group time-profile
        /// permission is refused unless it is KeineBerechtigung.
        /// </summary>
        public static void ValidateBerechtigungSatzStruktur(EinzelschliessungDTO berechtigung)
        {
            if (berechtigung == null
                || (berechtigung.Berechtigungsart != GlobalEnums.BerechtigungsArtEinzelschliessung.KeineBerechtigung && BerechtigungsartHelper.IsGruppenZeitprofilBerechtigung(berechtigung.Berechtigungsart))
                || berechtigung.AktorId == 0L
                || berechtigung.BerechtigungsgruppenbausteinId.HasValue
                || berechtigung.BerechtigungsgruppeId.HasValue
                || berechtigung.SchliessmediumId == 0L)
            {
                throw new BerechtigungSMNotValid();
            }
            switch (berechtigung.Berechtigungsart)
            {
                // The five VN-to-offline kinds need a closed window: both ends set and start
                // strictly before end. This is stricter than IsGueltigkeitValid, which would
                // accept an open end.
                case GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZpVariabel:
                case GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp1:
                case GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp2:
                case GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp3:
                case GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkVersioniert:
                    if (!berechtigung.GueltigVon.HasValue || !berechtigung.GueltigBis.HasValue || berechtigung.GueltigVon >= berechtigung.GueltigBis)
                    {
                        throw new BerechtigungZeitbereichUngueltig();
                    }
                    break;
                // The online variable kind uses IsGueltigkeitValid, so a missing end is accepted
                // here, while an end without a start is not.
                case GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpVariabel:
                    if (!IsGueltigkeitValid(berechtigung.GueltigVon, berechtigung.GueltigBis))
                    {
                        throw new BerechtigungZeitbereichUngueltig();
                    }
                    break;
                // All other kinds carry no validity window at all.
                default:
                    if (berechtigung.GueltigVon.HasValue || berechtigung.GueltigBis.HasValue)
                    {
                        throw new BerechtigungSMNotValid();
                    }
                    break;
            }
            // Exactly the two ZpVariabel kinds must reference a time profile, and every other kind
            // must not. Whether that profile exists is checked later in
            // ValidateEinzelschliessungZuordnungAsync.
            if (berechtigung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZpVariabel || berechtigung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpVariabel)
            {
                if (!berechtigung.ZeitprofilBerechtId.HasValue)
                {
                    throw new BerechtigungSMNotValid();
                }
            }
            else if (berechtigung.ZeitprofilBerechtId.HasValue)
            {
                throw new BerechtigungSMNotValid();
            }
        }

        /// <summary>
        /// An entry fails when its actor belongs to a cached door component whose Bauform is
        /// Aufbuchleser and whose ZutrittAktiv is false. Actors without a cached component pass.
        /// The assignment replaces any error stored on the entry by an earlier step.
        /// </summary>
        internal void ValidateAufbuchleserBerechtigungen(IEnumerable<IAktorBerechtigungDTO> listGsbGsSmAktorBerechtigungen)
        {
            foreach (IAktorBerechtigungDTO item in listGsbGsSmAktorBerechtigungen)
            {
                if (_komponentenCache.TryGetTuerkomponenteByAktorId(item.AktorId, out var tuerkomponente) && tuerkomponente != null)
                {
                    TuerkomponenteDTO.Bauformen? bauform = tuerkomponente.Bauform;
                    if (bauform == TuerkomponenteDTO.Bauformen.Aufbuchleser && !tuerkomponente.ZutrittAktiv)
                    {
                        // SetCurrentStackTrace gives the exception a stack trace without throwing
                        // it, so the stored error shows where it was detected.
                        item.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new AufbuchleserZutrittNotActive());
                    }
                }
            }
        }

        /// <summary>
        /// Fills the cache for every Baustein id in one call before the loop; ToHashSet collapses
        /// duplicate ids. This lets the per-entry lookup below be served from the cache.
        /// </summary>
        internal async Task ValidateAktorZuBerechtigungsgruppenbausteinZuordnungAsync(IReadOnlyCollection<AktorZuBerechtigungsgruppenbausteinDTO> listGsbGsAktorBerechtigungen)
        {
            await _komponentenCache.FillBerechtigungsgruppenBausteineByIdsAsync(listGsbGsAktorBerechtigungen.Select((AktorZuBerechtigungsgruppenbausteinDTO z) => z.BerechtigungsgruppenbausteinId).ToHashSet());
            foreach (AktorZuBerechtigungsgruppenbausteinDTO berechtigung in listGsbGsAktorBerechtigungen)
            {
                try
                {
                    ValidateBerechtigungSatzStruktur(berechtigung);
                }
                catch (Exception ex)
                {
                    berechtigung.FehlerVerarbeitung = ex;
                    continue;
                }
                // Request and query kinds (BerechtigungsanforderungVonAktorAns and the two Ema
                // query kinds) cannot be assigned through this list and are refused before any
                // lookup.
                if (berechtigung.Berechtigungsart == GlobalEnums.BerechtigungsArtAktorZuBerechtigungsgruppenbaustein.BerechtigungsanforderungVonAktorAns || berechtigung.Berechtigungsart == GlobalEnums.BerechtigungsArtAktorZuBerechtigungsgruppenbaustein.EmaBerechtigungsabfrage || berechtigung.Berechtigungsart == GlobalEnums.BerechtigungsArtAktorZuBerechtigungsgruppenbaustein.EmaAbfrageOfflineTuerkomponenten)
                {
                    berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new BerechtigungArtNotAllowed());
                    continue;
                }
                AktorDTO aktor;
                if (!_komponentenCache.TryGetAktor(berechtigung.AktorId, out aktor))
                {
                    berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new ObjectNotFound());
                    continue;
                }
                // Ema actors are refused for Baustein assignments whatever kind is requested.
                if (_komponentenCache.IsEmaAktor(berechtigung.AktorId))
                {
                    berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new BerechtigungArtNotAllowed());
                    continue;
                }
                Berechtigungsgruppenbaustein berechtigungsgruppenBaustein = await _komponentenCache.TryGetBerechtigungsgruppenBausteinByIdAsync(berechtigung.BerechtigungsgruppenbausteinId);
                if (berechtigungsgruppenBaustein == null)
                {
                    berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new ObjectNotFound());
                    continue;
                }
                // With no current Mandant every Baustein is visible. Otherwise a Baustein of a
                // different tenant is reported as ObjectNotFound at the end of the loop body, the
                // same error as a missing Baustein.
                Mandant mandant = _apiEnvironment.GetMandant();
                if (mandant == null || berechtigungsgruppenBaustein.MandantId == mandant.Id)
                {
                    // Removals (KeineBerechtigung) skip the actor-tenant check, so an existing
                    // link can be removed even when the actor no longer fits the tenant.
                    if (berechtigung.Berechtigungsart != GlobalEnums.BerechtigungsArtAktorZuBerechtigungsgruppenbaustein.KeineBerechtigung)
                    {
                        // The Mandant navigation property may not be loaded on the cached entity;
                        // it is loaded explicitly before it is read. When the Baustein has no
                        // Mandant, the actor check is skipped.
                        await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(berechtigungsgruppenBaustein, (Berechtigungsgruppenbaustein bgb) => bgb.Mandant);
                        if (berechtigungsgruppenBaustein.Mandant != null && !await IsAktorUsableByMandantAsync(aktor, berechtigungsgruppenBaustein.Mandant))
                        {
                            berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new BerechtigungsgruppenbausteinActuatorWrongTenant());
                        }
                    }
                    continue;
                }
                berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new ObjectNotFound());
            }
        }

        /// <summary>
        /// Checks links between a Baustein and a group. Both must exist, both must belong to the
        /// current Mandant when there is one, and a group bound to a tenant must share it with the
        /// Baustein.
        /// </summary>
        private async Task ValidateBerechtigungsgruppenbausteinZuBerechtigungsgruppeZuordnungAsync(IReadOnlyCollection<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO> listGruppenschliessungsbausteinZuGruppenschliessungZuordnung)
        {
            foreach (BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO berechtigung in listGruppenschliessungsbausteinZuGruppenschliessungZuordnung)
            {
                try
                {
                    ValidateBerechtigungSatzStruktur(berechtigung);
                }
                catch (Exception ex)
                {
                    berechtigung.FehlerVerarbeitung = ex;
                    continue;
                }
                // Only KeineBerechtigung and ZuordnungAktorZuGruppenschliessung pass the
                // whitelist. Any other kind is stored as BerechtigungNotValid.
                if (!IsBerechtigungsartErlaubt(berechtigung.Berechtigungsart))
                {
                    berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new BerechtigungNotValid());
                    continue;
                }
                Berechtigungsgruppenbaustein bgb = await _komponentenCache.TryGetBerechtigungsgruppenBausteinByIdAsync(berechtigung.BerechtigungsgruppenbausteinId);
                if (bgb == null)
                {
                    berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new ObjectNotFound());
                    continue;
                }
                Berechtigungsgruppe berechtigungsgruppe = await _komponentenCache.TryGetBerechtigungsgruppeByIdAsync(berechtigung.BerechtigungsgruppeId);
                if (berechtigungsgruppe == null)
                {
                    berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new ObjectNotFound());
                    continue;
                }
                // With a current Mandant, a mismatch on either side counts as not found. For
                // example, Mandant 5 with group 5 and Baustein 7 gives ObjectNotFound.
                Mandant mandant = _apiEnvironment.GetMandant();
                if (mandant != null && !(berechtigungsgruppe.MandantId == mandant.Id && bgb.MandantId == mandant.Id))
                {
                    berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new ObjectNotFound());
                    continue;
                }
                // This runs when there is no current Mandant or both sides already match it. A
                // group with a tenant requires the Baustein to have the same tenant; a null
                // Baustein tenant against group tenant 3 counts as a mismatch. A group without a
                // tenant accepts any Baustein.
                if (berechtigungsgruppe.MandantId.HasValue && bgb.MandantId != berechtigungsgruppe.MandantId)
                {
                    berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new BerechtigungsgruppeActuatorWrongTenant());
                }
            }
        }

        /// <summary>
        /// Same sequence as the Baustein validator, but for direct actor-to-group assignments and
        /// without prefilling the cache.
        /// </summary>
        internal async Task ValidateAktorZuBerechtigungsgruppeZuordnungAsync(IReadOnlyCollection<AktorZuBerechtigungsgruppeDTO> listGsbGsAktorBerechtigungen)
        {
            foreach (AktorZuBerechtigungsgruppeDTO berechtigung in listGsbGsAktorBerechtigungen)
            {
                try
                {
                    ValidateBerechtigungSatzStruktur(berechtigung);
                }
                catch (Exception ex)
                {
                    berechtigung.FehlerVerarbeitung = ex;
                    continue;
                }
                // The same three request and query kinds are refused for group assignments.
                if (berechtigung.Berechtigungsart == GlobalEnums.BerechtigungsArtAktorZuBerechtigungsgruppe.BerechtigungsanforderungVonAktorAns || berechtigung.Berechtigungsart == GlobalEnums.BerechtigungsArtAktorZuBerechtigungsgruppe.EmaBerechtigungsabfrage || berechtigung.Berechtigungsart == GlobalEnums.BerechtigungsArtAktorZuBerechtigungsgruppe.EmaAbfrageOfflineTuerkomponenten)
                {
                    berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new BerechtigungArtNotAllowed());
                    continue;
                }
                AktorDTO aktor;
                if (!_komponentenCache.TryGetAktor(berechtigung.AktorId, out aktor))
                {
                    berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new ObjectNotFound());
                    continue;
                }
                if (_komponentenCache.IsEmaAktor(berechtigung.AktorId))
                {
                    berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new BerechtigungArtNotAllowed());
                    continue;
                }
                Berechtigungsgruppe berechtigungsgruppe = await _komponentenCache.TryGetBerechtigungsgruppeByIdAsync(berechtigung.BerechtigungsgruppeId);
                if (berechtigungsgruppe == null)
                {
                    berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new ObjectNotFound());
                    continue;
                }
                Mandant mandant = _apiEnvironment.GetMandant();
                // Outside the current Mandant a group is reported as not found. Inside it,
                // removals skip the actor check, as in the Baustein validator.
                if (mandant == null || berechtigungsgruppe.MandantId == mandant.Id)
                {
                    if (berechtigung.Berechtigungsart != GlobalEnums.BerechtigungsArtAktorZuBerechtigungsgruppe.KeineBerechtigung)
                    {
                        await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(berechtigungsgruppe, (Berechtigungsgruppe bgb) => bgb.Mandant);
                        if (berechtigungsgruppe.Mandant != null && !await IsAktorUsableByMandantAsync(aktor, berechtigungsgruppe.Mandant))
                        {
                            berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new BerechtigungsgruppeActuatorWrongTenant());
                        }
                    }
                    continue;
                }
                berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new ObjectNotFound());
            }
        }

        /// <summary>
        /// Decides whether an actor's door component falls under the tenant filter of the given
        /// Mandant. A component that cannot be found counts as not usable.
        /// </summary>
        private async Task<bool> IsAktorUsableByMandantAsync(AktorDTO aktor, Mandant mandant)
        {
            Tuerkomponente tuerkomponente = await _tuerkomponentenManager.GetByIdAsync(aktor.TuerkomponenteId);
            if (tuerkomponente == null)
            {
                return false;
            }
            // The door (Tuer) reference is loaded first so the filter predicate can read it on the
            // loaded entity.
            await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(tuerkomponente, (Tuerkomponente tk) => tk.Tuer);
            // GetMandantFilter returns a pair. Its second element's Value is called directly on
            // the component instead of being used in a query.
            return _tuerkomponentenManager.GetMandantFilter(mandant).Item2.Value(tuerkomponente);
        }

        /// <summary>
        /// Checks medium-to-group assignments. Entries that already carry an error are skipped, so
        /// an earlier failure is never overwritten here.
        /// </summary>
        private async Task ValidateGruppenschliessungZuordnungAsync(IReadOnlyCollection<GruppenschliessungDTO> listIdentmediumZuGruppenschliessungZuordnung)
        {
            foreach (GruppenschliessungDTO berechtigungDto in listIdentmediumZuGruppenschliessungZuordnung)
            {
                if (berechtigungDto.FehlerVerarbeitung != null)
                {
                    continue;
                }
                if (berechtigungDto == null || berechtigungDto.BerechtigungsgruppeId == 0L || berechtigungDto.SchliessmediumId == 0L)
                {
                    berechtigungDto.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new BerechtigungNotValid());
                    continue;
                }
                // An entry with an existing Id may only carry KeineBerechtigung. Any other kind
                // with a non-zero Id is refused as BerechtigungGSNotValid before the structure
                // check.
                if (berechtigungDto.Id != 0L && berechtigungDto.Berechtigungsart != GlobalEnums.BerechtigungsArtGruppenschliessung.KeineBerechtigung)
                {
                    berechtigungDto.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new BerechtigungGSNotValid());
                    continue;
                }
                try
                {
                    ValidateBerechtigungSatzStruktur(berechtigungDto);
                }
                catch (Exception ex)
                {
                    berechtigungDto.FehlerVerarbeitung = ex;
                    continue;
                }
                // Only ZuordnungGruppeZpVariabel references a profile. The || short-circuits, so
                // no database lookup happens when the id is missing.
                bool zeitprofilFehlt = false;
                if (berechtigungDto.Berechtigungsart == GlobalEnums.BerechtigungsArtGruppenschliessung.ZuordnungGruppeZpVariabel)
                {
                    zeitprofilFehlt = !berechtigungDto.ZeitprofilBerechtId.HasValue
                        || await _zeitprofilHeaderManager.GetByIdAsync(berechtigungDto.ZeitprofilBerechtId.Value) == null;
                }
                if (zeitprofilFehlt)
                {
                    berechtigungDto.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new ZeitprofilNotFound());
                    continue;
                }
                if (!_komponentenCache.TryGetIdentmedium(berechtigungDto.SchliessmediumId, out var identmedium))
                {
                    berechtigungDto.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new ObjectNotFound());
                    continue;
                }
                // Media flagged General can only be given KeineBerechtigung here. Any real group
                // assignment for them is BerechtigungAssignGeneralGruppe.
                if (identmedium.General && berechtigungDto.Berechtigungsart != GlobalEnums.BerechtigungsArtGruppenschliessung.KeineBerechtigung)
                {
                    berechtigungDto.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new BerechtigungAssignGeneralGruppe());
                    continue;
                }
                // A missing group and a group of another tenant both end in the ObjectNotFound at
                // the end of the loop. Only a found group within the current Mandant, or any found
                // group when there is no Mandant, passes.
                Berechtigungsgruppe berechtigungsgruppe = await _komponentenCache.TryGetBerechtigungsgruppeByIdAsync(berechtigungDto.BerechtigungsgruppeId);
                if (berechtigungsgruppe != null)
                {
                    Mandant mandant = _apiEnvironment.GetMandant();
                    if (mandant == null || berechtigungsgruppe.MandantId == mandant.Id)
                    {
                        continue;
                    }
                }
                berechtigungDto.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new ObjectNotFound());
            }
        }

        /// <summary>
        /// Checks single-medium-to-actor permissions. Entries that already failed are skipped; for
        /// the rest, the medium is resolved and the kind is matched against the medium, the time
        /// profile, the door component and the actor's Ema status.
        /// </summary>
        internal async Task ValidateEinzelschliessungZuordnungAsync(IReadOnlyCollection<EinzelschliessungDTO> listSmGsAndSmAktorBerechtigungen)
        {
            foreach (EinzelschliessungDTO berechtigung in listSmGsAndSmAktorBerechtigungen)
            {
                if (berechtigung.FehlerVerarbeitung != null)
                {
                    continue;
                }
                try
                {
                    ValidateBerechtigungSatzStruktur(berechtigung);
                }
                catch (Exception ex)
                {
                    berechtigung.FehlerVerarbeitung = ex;
                    continue;
                }
                if (!IsBerechtigungsartErlaubt(berechtigung.Berechtigungsart))
                {
                    berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new BerechtigungNotValid());
                }
                // A medium missing from the cache fails the entry even for KeineBerechtigung.
                if (!_komponentenCache.TryGetIdentmedium(berechtigung.SchliessmediumId, out var identmedium))
                {
                    berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new ObjectNotFound());
                    continue;
                }
                // Removals stop here. Everything below applies only to granting kinds.
                if (berechtigung.Berechtigungsart != GlobalEnums.BerechtigungsArtEinzelschliessung.KeineBerechtigung)
                {
                    if (!IsBerechtigungsartFuerIdentmediumErlaubt(berechtigung.Berechtigungsart, identmedium))
                    {
                        berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new BerechtigungNotValid());
                        continue;
                    }
                    // The two variable kinds need an existing profile header. A missing id and an
                    // unknown id both give ZeitprofilNotFound.
                    if (berechtigung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZpVariabel || berechtigung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpVariabel)
                    {
                        ZeitprofilHeader zeitprofilHeader = null;
                        if (berechtigung.ZeitprofilBerechtId.HasValue)
                        {
                            zeitprofilHeader = await _zeitprofilHeaderManager.GetByIdAsync(berechtigung.ZeitprofilBerechtId.Value);
                        }
                        if (zeitprofilHeader == null)
                        {
                            berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new ZeitprofilNotFound());
                            continue;
                        }
                        // The VN-to-offline variable kind accepts only Global profiles. An unset
                        // Zeitprofiltyp is compared as the enum's default value.
                        if (berechtigung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZpVariabel && zeitprofilHeader.Zeitprofiltyp.GetValueOrDefault() != ZeitprofilHeaderDTO.Zeitprofiltypen.Global)
                        {
                            berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new BerechtigungOnlyGlobalTimeProfilesAllowed());
                            continue;
                        }
                    }
                    // The return value is ignored. When no component is cached, tuerkomponente is
                    // null and the entry takes the offline branch below.
                    _komponentenCache.TryGetTuerkomponenteByAktorId(berechtigung.AktorId, out var tuerkomponente);
                    if (tuerkomponente?.OnlineKomponente == true)
                    {
                        if (!BerechtigungsartHelper.IsBerechtigungForOnlineTuerkomponenteWithZutritt(berechtigung.Berechtigungsart))
                        {
                            berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new BerechtigungArtNotAllowed());
                        }

                        // Ema permission and Ema actor must go together in both directions:
                        // EmaBerechtigungOnLine on a normal actor fails, and any other kind on an
                        // Ema actor fails too.
                        bool istEmaAktor = _komponentenCache.IsEmaAktor(berechtigung.AktorId);
                        bool istEmaBerechtigung = berechtigung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.EmaBerechtigungOnLine;
                        if (istEmaBerechtigung != istEmaAktor)
                        {
                            berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new BerechtigungArtNotAllowed());
                            continue;
                        }
                        // An Ema online grant is refused when the medium is already Emaberechtigt.
                        if (istEmaBerechtigung && istEmaAktor && identmedium.Emaberechtigt)
                        {
                            berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new BerechtigungArtNotAllowed());
                        }
                    }
                    else
                    {
                        if (!identmedium.Aufbuchung && !BerechtigungsartHelper.IsBerechtigungForOfflineIdentmedium(berechtigung.Berechtigungsart))
                        {
                            berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new BerechtigungArtNotAllowed());
                            continue;
                        }
                        if (identmedium.Aufbuchung && !BerechtigungsartHelper.IsBerechtigungForVnIdentmedium(berechtigung.Berechtigungsart))
                        {
                            berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new BerechtigungArtNotAllowed());
                            continue;
                        }
                        // The versioned VN kind requires a Hotelkomponente. An actor with no
                        // cached component fails here too, because the null-conditional yields
                        // null, which is not true.
                        if (berechtigung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkVersioniert && tuerkomponente?.Hotelkomponente != true)
                        {
                            berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new BerechtigungArtNotAllowed());
                            continue;
                        }
                        // Offline branch of the Ema pairing. Any of the three offline Ema kinds
                        // needs an Ema actor, and an Ema actor needs one of them.
                        bool istEmaAktor = _komponentenCache.IsEmaAktor(berechtigung.AktorId);
                        GlobalEnums.BerechtigungsArtEinzelschliessung berechtigungsart = berechtigung.Berechtigungsart;
                        bool istEmaBerechtigung = berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.EmaBerechtigungGhs || berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.EmaBerechtigungOffline || berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.EmaBerechtigungVn;
                        if (istEmaBerechtigung != istEmaAktor)
                        {
                            berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new BerechtigungArtNotAllowed());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Limits how many VN-to-offline Einzelschliessungen one medium may hold to 16, counting
        /// those stored in the database plus the changes in this batch. The whole check is replaced
        /// by a blanket failure when an Aufbuchleser cannot handle them.
        /// </summary>
        internal async Task ValidateVnIdentmediumAnOfflineTkEinzelschliessungenAsync(IReadOnlyCollection<EinzelschliessungDTO> listIdentmediumAnAktorBerechtigungen)
        {
            // If any entry has a kind from VnEinzelschliessungenAufDemIdentmedium and at least one
            // Aufbuchleser lacks support, every such entry fails and the count check is skipped.
            if (listIdentmediumAnAktorBerechtigungen.Any((EinzelschliessungDTO ber) => BerechtigungenManager.VnEinzelschliessungenAufDemIdentmedium.Contains(ber.Berechtigungsart)) && await _tuerkomponentenManager.ExistsAnyAufbuchleserWithoutSupportForZeitlicheEinzelschliessungAnOfflineTkAsync())
            {
                foreach (EinzelschliessungDTO item in listIdentmediumAnAktorBerechtigungen.Where((EinzelschliessungDTO ber) => BerechtigungenManager.VnEinzelschliessungenAufDemIdentmedium.Contains(ber.Berechtigungsart)))
                {
                    item.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new ZeitlicheEinzelschliessungAnOfflineTkNotPossible());
                }
                return;
            }
            // Removals are grouped together with the five VN-to-offline kinds, keyed by medium, so
            // removals can lower the count of the same medium they belong to.
            var groupBy = from ber in listIdentmediumAnAktorBerechtigungen
                where ber.Berechtigungsart is GlobalEnums.BerechtigungsArtEinzelschliessung.KeineBerechtigung
                    or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZpVariabel
                    or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp1
                    or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp2
                    or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp3
                    or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkVersioniert
                group ber by ber.SchliessmediumId;
            foreach (var identmediumEinzelschliessungen in groupBy)
            {
                // A group made only of removals cannot exceed the limit, so it is skipped without
                // querying the stored permissions.
                if (identmediumEinzelschliessungen.All((EinzelschliessungDTO ber) => ber.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.KeineBerechtigung))
                {
                    continue;
                }
                // Actor ids of permissions already stored for this medium give the starting count.
                List<long> aktorIds = await _berechtigungenManager.GetVnIdentmediumAnOfflineTuerkomponenteEinzelschliessungBerechtigungen(identmediumEinzelschliessungen.Key).Select((Einzelschliessung ber) => ber.AktorId).ToListAsync();
                int anzahlEinzelschliessungen = aktorIds.Count;
                foreach (EinzelschliessungDTO berechtigung in identmediumEinzelschliessungen)
                {
                    switch (berechtigung.Berechtigungsart)
                    {
                        // A removal lowers the count only when its actor currently holds a stored
                        // permission on this medium; removing one that does not exist changes
                        // nothing.
                        case GlobalEnums.BerechtigungsArtEinzelschliessung.KeineBerechtigung:
                            {
                                if (aktorIds.Contains(berechtigung.AktorId))
                                {
                                    anzahlEinzelschliessungen--;
                                }
                                continue;
                            }
                        // A grant raises the count only for an actor not yet stored. Re-granting
                        // an existing actor leaves the count unchanged.
                        case GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZpVariabel:
                        case GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp1:
                        case GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp2:
                        case GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp3:
                        case GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkVersioniert:
                            {
                                if (!aktorIds.Contains(berechtigung.AktorId))
                                {
                                    anzahlEinzelschliessungen++;
                                }
                                break;
                            }
                    }
                }
                // Example: 15 stored, 3 grants for new actors and 1 removal of a stored actor give
                // 15 + 3 - 1 = 17. The last 17 - 16 = 1 granting entry of this medium, in input
                // order, receives BerechtigungAddSMNotPossible.
                if (anzahlEinzelschliessungen > 16)
                {
                    foreach (EinzelschliessungDTO berechtigung in identmediumEinzelschliessungen.Where((EinzelschliessungDTO ber) => ber.Berechtigungsart != GlobalEnums.BerechtigungsArtEinzelschliessung.KeineBerechtigung).TakeLast(anzahlEinzelschliessungen - 16))
                    {
                        berechtigung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new BerechtigungAddSMNotPossible());
                    }
                }
            }
        }

        /// <summary>
        /// Public entry point. Runs the validators in a fixed order and returns once each list has
        /// been checked; results are read from each DTO's FehlerVerarbeitung.
        /// </summary>
        public async Task ValidateZuzuordnendeBerechtigungenAsync(IReadOnlyCollection<AktorZuBerechtigungsgruppenbausteinDTO> listAktorZuGruppenschliessungsbausteinZuordnung, IReadOnlyCollection<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO> listGruppenschliessungsbausteinZuGruppenschliessungZuordnung, IReadOnlyCollection<AktorZuBerechtigungsgruppeDTO> listAktorZuGruppenschliessungZuordnung, IReadOnlyCollection<GruppenschliessungDTO> listIdentmediumZuGruppenschliessungZuordnung, IReadOnlyCollection<EinzelschliessungDTO> listIdentmediumAnAktorBerechtigungen)
        {
            await ValidateAktorZuBerechtigungsgruppenbausteinZuordnungAsync(listAktorZuGruppenschliessungsbausteinZuordnung);
            await ValidateBerechtigungsgruppenbausteinZuBerechtigungsgruppeZuordnungAsync(listGruppenschliessungsbausteinZuGruppenschliessungZuordnung);
            await ValidateAktorZuBerechtigungsgruppeZuordnungAsync(listAktorZuGruppenschliessungZuordnung);
            await ValidateGruppenschliessungZuordnungAsync(listIdentmediumZuGruppenschliessungZuordnung);
            // The Einzelschliessung list passes through two validators: the per-entry checks
            // first, then the per-medium count limit over the same list.
            await ValidateEinzelschliessungZuordnungAsync(listIdentmediumAnAktorBerechtigungen);
            await ValidateVnIdentmediumAnOfflineTkEinzelschliessungenAsync(listIdentmediumAnAktorBerechtigungen);
            // The Aufbuchleser check runs only with at least an advanced license. It covers the
            // three lists whose entries name an actor, so the Baustein-to-group and
            // medium-to-group links are not checked.
            if (_lizenzenManager.IsAtLeastAdvancedLicense())
            {
                // The cast to IEnumerable of IAktorBerechtigungDTO gives Concat a common element
                // type, so the three DTO lists can be joined into one sequence.
                IEnumerable<IAktorBerechtigungDTO> listGsbGsSmAktorBerechtigungen = listAktorZuGruppenschliessungsbausteinZuordnung.Concat((IEnumerable<IAktorBerechtigungDTO>)listAktorZuGruppenschliessungZuordnung).Concat(listIdentmediumAnAktorBerechtigungen);
                ValidateAufbuchleserBerechtigungen(listGsbGsSmAktorBerechtigungen);
            }
        }
    }
}

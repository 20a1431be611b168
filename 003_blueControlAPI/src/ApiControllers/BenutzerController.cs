/*
 * Exposes the REST endpoints under api/benutzer for listing, reading, creating and updating users,
 * changing passwords, ending sessions and checking whether a user name or programming card id is
 * already taken. Each action checks permissions, either through a CheckBerechtigung attribute or
 * an inline CheckBenutzergruppenBerechtigung call, and then delegates the work to the user
 * manager. Every path that sets a password also hands the plaintext to the plant-user manager so
 * it can store the encrypted database key for the current plant. Two anonymous endpoints first set
 * the plant id and the system user as the acting context, and they only work while the system
 * setup is not yet finished. Several generic CRUD actions inherited from the base controller are
 * hidden with NonAction, and this class supplies its own variants in their place.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization.Metadata;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Identity;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;
using IMapperBase = AutoMapper.IMapperBase;

namespace blueControlAPI.ApiControllers
{
    /// <summary>
    /// Specialises the generic CRUD controller for the Benutzer entity and BenutzerDTO, and
    /// overrides the JSON type metadata so that responses use the shared source-generated
    /// serializer context.
    /// </summary>
    [ApiController]
    [Route("api/benutzer")]
    public sealed class BenutzerController : CRUDController<Benutzer, BenutzerDTO>
    {
        #region Private Felder

        /// <summary>
        /// Typed reference to the same manager passed to the base class, kept so that user-specific
        /// methods such as password changes and name lookup can be called without casting.
        /// </summary>
        private readonly IBenutzerManager _benutzerManager;
        private readonly ISystemeinstellungenManager _systemeinstellungenManager;
        /// <summary>
        /// Not a constructor parameter; it is taken from the API environment's service resolver
        /// when the controller is built.
        /// </summary>
        private readonly IAnlagenBenutzerManager _anlagenBenutzerManager;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// The four permission ids are passed positionally to the base controller, which uses them
        /// for its generic actions; only BenutzerAnzeigen appears among them besides
        /// BenutzerBearbeiten.
        /// </summary>
        public BenutzerController(IApiEnvironment apiEnv, IBenutzerManager benutzerManager, ISystemeinstellungenManager systemeinstellungenManager)
            : base( apiEnv, benutzerManager,
                BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BenutzerBearbeiten,
                BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BenutzerAnzeigen,
                BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BenutzerBearbeiten,
                BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BenutzerBearbeiten)
        {
            _benutzerManager = benutzerManager;
            _systemeinstellungenManager = systemeinstellungenManager;
            // The base constructor has already run at this point, so ApiEnvironment is available
            // to resolve the service.
            _anlagenBenutzerManager = ApiEnvironment.ResolveService<IAnlagenBenutzerManager>();
        }

        #endregion

        #region Benutzerdefinierter Json-Kontext

        /// <summary>
        /// These three overrides supply precompiled serializer metadata from
        /// FrontendControllerBase.SerializerContext for single, paged and list results.
        /// </summary>
        protected override JsonTypeInfo<BenutzerDTO> TypeInfoSingleResult => FrontendControllerBase.SerializerContext.BenutzerDTO;

        protected override JsonTypeInfo<PagedResult<BenutzerDTO>> TypeInfoPagedResult => FrontendControllerBase.SerializerContext.PagedResultBenutzerDTO;

        protected override JsonTypeInfo<List<BenutzerDTO>> TypeInfoListResult => FrontendControllerBase.SerializerContext.ListBenutzerDTO;

        #endregion

        #region Rest-API Actions

        // GET: api/<BenutzerController>/name
        [HttpGet("name")]
        [CheckBerechtigung(BerechtigungsobjektId.BenutzerAnzeigen)]
        public Results<JsonOkResult<BenutzerDTO>, NotFound> GetBenutzerByUserName(string name)
        {
            // The manager returns a DTO, or null when no user has that name; null is turned into a
            // 404 rather than an exception.
            BenutzerDTO benutzer = _benutzerManager.GetBenutzerByName(name);

            return benutzer == null
                ? TypedResults.NotFound()
                : benutzer.Ok(TypeInfoSingleResult);
        }

        // GET: api/<BenutzerController>
        [HttpGet(Order = 1)]
        [CheckBerechtigung(BerechtigungsobjektId.BenutzerAnzeigen)]
        public JsonOkResult<PagedResult<BenutzerDTO>> GetItems(string filterText,
            [FromQuery(Name = "gesperrt")] int? gesperrt,
            [FromQuery(Name="benutzergruppen")] List<long> benutzergruppen,
            [FromQuery(Name = "programmiergeraete")] List<long> programmiergeraete,
            string sortBy, string sort = null, int page = 0, int pageSize = 0)
        {
            // A missing sortBy becomes an empty string and sort is converted by ToSortType;
            // gesperrt stays null when not supplied, and the group and programming-device id lists
            // are passed through unchanged to filter the page.
            PagedResult<BenutzerDTO> benutzer = _benutzerManager.GetItems(page, pageSize, benutzergruppen, programmiergeraete, sortBy ?? "", sort.ToSortType(), filterText, gesperrt);
            return benutzer.Ok(TypeInfoPagedResult);
        }

        // PUT: api/<BenutzerController>/changePwd/X
        [HttpPut("changePwd/{id}")]
        [CheckBerechtigung(BerechtigungsobjektId.BenutzerBearbeiten)]
        [ProducesResponseType<StandardErrorDto>(400)]     // Bad Request
        public async Task<Results<NoContent, NotFound>> ChangePwdAsync(long id, [FromBody] string passwort)
        {
            // A body without a password yields NotFound before any database access takes place.
            if (passwort == null)
                return TypedResults.NotFound();

            // The entity is loaded first both to confirm that the user exists and because
            // StorePasswordEncryptedDbKey needs the entity rather than only the id.
            Benutzer benutzerEntity = await _benutzerManager.GetByIdExternalAsync(id);
            if (benutzerEntity == null)
                throw new UserNotExist();

            // The key store call comes only after the password change succeeds; if the change
            // throws, no key is written.
            await _benutzerManager.ChangeBenutzerPasswortAsync(id, passwort, ApiEnvironment.GetUserPrincipal());

            _anlagenBenutzerManager.StorePasswordEncryptedDbKey(benutzerEntity, passwort, ApiEnvironment.GetAnlage());

            return TypedResults.NoContent();
        }

        // PUT: api/<BenutzerController>/changePwd/me
        [HttpPut("changePwd/me")]
        [ProducesResponseType<StandardErrorDto>(400)]     // Bad Request
        public async Task<Results<JsonOkResult<LoginDTO>, NotFound, BadRequest>> ChangeOwnPwdAsync([FromBody] BenutzerPasswortAenderungDto dto)
        {
            // The user is taken from the request context, so this endpoint always acts on the
            // caller and needs no id or extra permission attribute.
            var benutzer = ApiEnvironment.GetUser();

            // Rejects a null body or a missing current or new password; for example, a body
            // containing only NeuesPasswort makes this pattern fail and returns NotFound.
            if (dto is not {AktuellesPasswort: not null, NeuesPasswort: not null})
                return TypedResults.NotFound();

            var verificationResult = _benutzerManager.ValidatePassword(benutzer, dto.AktuellesPasswort);

            // SuccessRehashNeeded counts as a correct current password; only Failed, or any other
            // result, gives BadRequest.
            if (verificationResult != PasswordVerificationResult.Success && verificationResult != PasswordVerificationResult.SuccessRehashNeeded)
                return TypedResults.BadRequest();

            await _benutzerManager.ChangeBenutzerPasswortAsync(benutzer.Id, dto.NeuesPasswort, ApiEnvironment.GetUserPrincipal());
            // The new plaintext is passed on so the encrypted database key for the current plant
            // matches the new password.
            _anlagenBenutzerManager.StorePasswordEncryptedDbKey(benutzer, dto.NeuesPasswort, ApiEnvironment.GetAnlage());

            var benutzerLoggedInManager = ApiEnvironment.ResolveService<IAuthenticationWorker>();
            // A fresh token is issued from the current Authorization header and returned as a
            // LoginDTO, so the client receives updated login data after its own password change.
            var tokenDto = await benutzerLoggedInManager.RefreshTokenAsync(HttpContext, Request.Headers.Authorization!);

            return tokenDto.Ok(FrontendControllerBase.SerializerContext.LoginDTO);
        }

        // PUT: api/<BenutzerController>/5/logout
        [HttpPut("{id:long}/logout")]
        [ProducesResponseType<StandardErrorDto>(400)]     // Bad Request
        [ProducesResponseType<StandardErrorDto>(404)]     // Not Found
        public async Task<Results<NoContent, ForbidHttpResult>> LogoutAllUserSessionsAsync(long id)
        {
            // The permission is checked inline against the base class's edit permission id, so a
            // missing right produces a Forbid result instead of relying on an attribute.
            if (!CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdBearbeiten))
                return TypedResults.Forbid();

            // An unknown id throws UserNotExist instead of returning a typed NotFound result.
            var benutzer = await _benutzerManager.GetByIdExternalAsync(id) 
                ?? throw new UserNotExist();
        
            await _benutzerManager.LogoutAllUserSessionsAsync(benutzer);

            return TypedResults.NoContent();
        }

        // POST: api/<BenutzerController>
        [HttpPost]
        [ProducesResponseType<StandardErrorDto>(400)]      // Bad Request
        [ProducesResponseType<StandardErrorDto>(404)]      // Not Found
        [CheckBerechtigung(BerechtigungsobjektId.BenutzerBearbeiten)]
        public async Task<JsonCreatedResult<BenutzerDTO>> Post(BenutzerCreateDTO benutzer)
        {
            var passwort = benutzer.Passwort;
            // The plaintext password is read into a local before mapping so it can still be passed
            // to the key store after the entity has been saved.
            var benutzerEntity = ApiEnvironment.Mapper.Map<Benutzer>(benutzer);
            // Resets any id sent by the client so the add always starts from id 0.
            benutzerEntity.Id = 0;

            await _benutzerManager.AddAsync(benutzerEntity, ApiEnvironment.GetUserPrincipal());

            // Runs after AddAsync, so the entity passed here is the one that was just saved.
            _anlagenBenutzerManager.StorePasswordEncryptedDbKey(benutzerEntity, passwort, ApiEnvironment.GetAnlage());

            var urlHelper = Url;
            return TypedResults.Created(urlHelper.Action("GetById", new {id = benutzer.Id}),
                ApiEnvironment.Mapper.Map<BenutzerDTO>(benutzerEntity),
                FrontendControllerBase.SerializerContext.BenutzerDTO);
        }

        /// <summary>
        /// Reachable without authentication, so the method builds its own context and guards itself
        /// through the setup status and a user count limit.
        /// </summary>
        [AllowAnonymous]
        [HttpPost("postAnonym")]
        [ProducesResponseType<StandardErrorDto>(400)]      // Bad Request
        public async Task<Results<JsonCreatedResult<BenutzerDTO>, ForbidHttpResult>> PostAnonymAsync([FromBody] BenutzerCreateDTO benutzer, long? datenbankId)
        {
            // Without a datenbankId the plant id defaults to 1, and the system user becomes the
            // acting user for all of the manager calls that follow.
            ApiEnvironment.SetAnlagenId(datenbankId ?? 1);
            ApiEnvironment.SetUser(_benutzerManager.GetSystemBenutzer());

            var systemeinstellungenDto = await _systemeinstellungenManager.GetSystemeinstellungenDtoAsync();
            // Once setup is complete, anonymous creation is always refused.
            if (systemeinstellungenDto.SetupStatus == SetupStatus.SetupAbgeschlossen)
                return TypedResults.Forbid();

            // The count covers every user in the entity query; with two or more users already
            // present, for example the system user and one created admin, a further anonymous
            // creation throws.
            if (await _benutzerManager.EntityQueryBase.SafeLongCountAsync() >= 2)
                throw new AnonymMaxNumberOfUserReached();

            var passwort = benutzer.Passwort;
            var benutzerEntity = ApiEnvironment.Mapper.Map<Benutzer>(benutzer);
            benutzerEntity.Id = 0;

            await _benutzerManager.AddAsync(benutzerEntity, ApiEnvironment.GetUserPrincipal());

            _anlagenBenutzerManager.StorePasswordEncryptedDbKey(benutzerEntity, passwort, ApiEnvironment.GetAnlage());

            var urlHelper = Url;
            return TypedResults.Created(urlHelper.Action("GetById", new { id = benutzer.Id }),
                ApiEnvironment.Mapper.Map<BenutzerDTO>(benutzerEntity),
                TypeInfoSingleResult);
        }

        /// <summary>
        /// Like PostAnonymAsync, this only works before setup is finished and runs under the plant
        /// id (default 1) and the system user.
        /// </summary>
        [AllowAnonymous]
        [HttpPut("changePwdAnonym")]
        [ProducesResponseType<StandardErrorDto>(400)]      // Bad Request
        public async Task<Results<NoContent, ForbidHttpResult, NotFound>> ChangePwdAnonymAsync(string benutzername, long? datenbankId, [FromBody] PasswortDTO passwort)
        {
            ApiEnvironment.SetAnlagenId(datenbankId ?? 1);
            ApiEnvironment.SetUser(_benutzerManager.GetSystemBenutzer());

            var systemeinstellungenDto = await _systemeinstellungenManager.GetSystemeinstellungenDtoAsync();
            if (systemeinstellungenDto.SetupStatus == SetupStatus.SetupAbgeschlossen)
                return TypedResults.Forbid();

            // A null or empty new password returns NotFound, and no user lookup is done.
            if (string.IsNullOrEmpty(passwort.Passwort))
                return TypedResults.NotFound();

            var benutzer = _benutzerManager.GetBenutzerByName(benutzername);
            if(benutzer == null)
                throw new UserNotExist();

            // The change is recorded under the system user principal, because the caller is not
            // authenticated.
            await _benutzerManager.ChangeBenutzerPasswortAsync(benutzer.Id, passwort.Passwort, ApiEnvironment.GetSystemUserPrincipal());

            return TypedResults.NoContent();
        }

        /// <summary>
        /// Delegates entirely to the manager's NeutralisierenAsync for the given id and returns 204
        /// when it completes.
        /// </summary>
        [HttpPut("neutral/{id}")]
        [CheckBerechtigung(BerechtigungsobjektId.BenutzerBearbeiten)]
        [ProducesResponseType<StandardErrorDto>(400)]      // Bad Request
        [ProducesResponseType<StandardErrorDto>(404)]      // Not Found
        public async Task<NoContent> NeutralisierenAsync(long id)
        {
            await _benutzerManager.NeutralisierenAsync(id);

            return TypedResults.NoContent();
        }

        [HttpPost("exists/BenutzerName")]
        [CheckBerechtigung(BerechtigungsobjektId.BenutzerAnzeigen)]
        public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsBenutzerNameInUseAsync(UniqueCheckRequestDTO<string> query, CancellationToken cancellationToken)
        {
            // Looks up the id of a user with exactly this name, limited by the manager's mandant
            // filter; FromOptional pairs the queried value with that id or with no id when none
            // matches.
            var maybeExistingId = await _benutzerManager.EntityDbSet.GetIdWithFilterAsync(e => e.BenutzerName == query.QueriedValue, _benutzerManager.GetMandantFilter(), cancellationToken);
            return UniqueCheckResultDTO.FromOptional(query.QueriedValue, maybeExistingId).Ok(FrontendControllerBase.SerializerContext.UniqueCheckResultDTOString);
        }

        [HttpPost("exists/ProgrammierkarteId")]
        [CheckBerechtigung(BerechtigungsobjektId.BenutzerAnzeigen)]
        public async Task<JsonOkResult<UniqueCheckResultDTO<long>>> IsProgrammierkarteIdInUseAsync(UniqueCheckRequestDTO<long> query, CancellationToken cancellationToken)
        {
            // Same uniqueness check as for the name, applied to ProgrammierkarteId and serialized
            // with the Int64 variant of the result type.
            var maybeExistingId = await _benutzerManager.EntityDbSet.GetIdWithFilterAsync(e => e.ProgrammierkarteId == query.QueriedValue, _benutzerManager.GetMandantFilter(), cancellationToken);
            return UniqueCheckResultDTO.FromOptional(query.QueriedValue, maybeExistingId).Ok(FrontendControllerBase.SerializerContext.UniqueCheckResultDTOInt64);
        }

        [HttpPut("me")]
        [ProducesResponseType<StandardErrorDto>(400)]      // Bad Request
        [ProducesResponseType<StandardErrorDto>(404)]      // Not Found
        public async Task<Results<NoContent, ForbidHttpResult>> PutOwnUser([FromBody] BenutzerEigenAenderungDto benutzer)
        {
            // Changes are applied to the caller's own user object from the request context, so no
            // id is taken from the route.
            var oldBenutzer = ApiEnvironment.GetUser();

            // Only name, e-mail or programming device configuration changes require
            // EigeneStammdatenAendern; a request that changes only Sprache or ExportParams skips
            // this check and is saved without it.
            if (oldBenutzer.Vorname != benutzer.Vorname ||
                oldBenutzer.Nachname != benutzer.Nachname ||
                oldBenutzer.EmailAdresse != benutzer.EmailAdresse ||
                oldBenutzer.ProgrammiergeraetKonfig != benutzer.ProgrammiergeraetKonfig)
            {
                if (!CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.EigeneStammdatenAendern))
                    return TypedResults.Forbid();
            }

            // All six fields are copied even when unchanged, and then the whole entity is saved
            // under the caller's own id.
            oldBenutzer.Vorname = benutzer.Vorname;
            oldBenutzer.Nachname = benutzer.Nachname;
            oldBenutzer.EmailAdresse = benutzer.EmailAdresse;
            oldBenutzer.SpracheCbNr = benutzer.Sprache;
            oldBenutzer.ProgrammiergeraetKonfig = benutzer.ProgrammiergeraetKonfig;
            oldBenutzer.ExportParams = benutzer.ExportParams;
            
            await _benutzerManager.UpdateAsync(oldBenutzer.Id, oldBenutzer, true, ApiEnvironment.GetUserPrincipal());

            return TypedResults.NoContent();
        }
        #endregion

        #region CRUD Actions

        // GET api/benutzer/5
        [HttpGet("{id}")]
        [ProducesResponseType<StandardErrorDto>(400)]      // Bad Request
        [ProducesResponseType<StandardErrorDto>(404)]      // Not Found
        public override async Task<Results<JsonOkResult<BenutzerDTO>,ForbidHttpResult>> GetById(long id)
        {
            // Callers may always read their own record; for example, user 5 requesting id 5 skips
            // the BenutzerAnzeigen check, while requesting id 6 needs it.
            var userId = ApiEnvironment.GetUserId();
            if (userId != id && !CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.BenutzerAnzeigen))
                return TypedResults.Forbid();
            var entity = await DataManager.GetByIdDtoAsync(id);
            // A missing user throws ObjectIsNull instead of returning a typed 404 result.
            if (entity == null)
                throw new ObjectIsNull();
            return entity.Ok(TypeInfoSingleResult);
        }

        // GET: api/benutzer
        [NonAction]
        public override Task<Results<JsonOkResult<PagedResult<BenutzerDTO>>, ForbidHttpResult>> GetItems(string filterText, string sortBy, string sort = null, int page = 0, int pageSize = 0)
        {
            // The base listing action is hidden with NonAction; GET api/benutzer is served by the
            // filtered GetItems overload above.
            return Task.FromResult<Results<JsonOkResult<PagedResult<BenutzerDTO>>, ForbidHttpResult>>(TypedResults.Forbid());
        }

        // POST api/benutzer
        [NonAction]
        public override Task<Results<JsonCreatedResult<BenutzerDTO>, BadRequest, ForbidHttpResult>> Post(BenutzerDTO entity)
        {
            // Diese Funktion wird nicht unterstützt. Bitte POST mit BenutzerCreateDTO verwenden.
            return Task.FromResult<Results<JsonCreatedResult<BenutzerDTO>, BadRequest, ForbidHttpResult>>(TypedResults.Forbid());
        }

        // PUT: api/benutzer/5
        [HttpPut("{id}", Order = 1)]
        [CheckBerechtigung(BerechtigungsobjektId.BenutzerBearbeiten)]
        [ProducesResponseType<StandardErrorDto>(400)]      // Bad Request
        [ProducesResponseType<StandardErrorDto>(404)]      // Not Found
        public override async Task<Results<NoContent, ForbidHttpResult, NotFound>> Put(long id, [FromBody] BenutzerDTO benutzer)
        {
            // ID von URI hat Priorität vor der im Datenbank-Objekt.
            await _benutzerManager.UpdateAsync(id, benutzer, true, ApiEnvironment.GetUserPrincipal());
            // The route id is passed to UpdateAsync together with the DTO, so an update always
            // targets the user named in the URI.
            return TypedResults.NoContent();
        }

        // DELETE: api/benutzer/5
        [NonAction]
        public override Task<Results<NoContent, ForbidHttpResult>> Delete(long id)
        {
            // Diese Funktion wird nicht unterstützt, deshalb wird ein 403 Forbidden zurückgegeben.
            return Task.FromResult<Results<NoContent, ForbidHttpResult>>(TypedResults.Forbid());
        }
        #endregion

    }
}

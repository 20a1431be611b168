using blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext;
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Resources.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Localization;
using System;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Interface.General
{
    /// <summary>
    /// Wird als Startobjekt von der API verwendet lauffähig zu sein. 
    /// Bietet Zugriff auf Resourcen, wie Datenbankconnection, etc.
    /// </summary>
    public interface IApiEnvironment : Helper.DependencyInjection.IServiceResolver, IDisposable, IAsyncDisposable
    {
        /// <summary>
        /// Main database context of this environment.
        /// </summary>
        public ApiDbContext DbContext
        {
            get;
        }

        /// <summary>
        /// Separate context for system administration data.
        /// </summary>
        public AvDbContext AvDbContext
        {
            get;
        }
        public AutoMapper.IMapper Mapper
        {
            get;
        }
        public IStringLocalizer<L10n> Loc
        {
            get;
        }
        public AppSettings Settings
        {
            get;
        }
        ILogger Log
        {
            get;
        }

        /// <summary>
        /// Current system id, changed through SetAnlagenId.
        /// </summary>
        public long GetAnlagenId();
        public Anlage GetAnlage();
        public void SetAnlagenId(long anlagenId);

        /// <summary>
        /// User scope; SetUser replaces the user returned by the getters.
        /// </summary>
        public long GetUserId();
        public Benutzer GetUser();
        public Mandant GetMandant();
        public void SetUser(Benutzer benutzer);
        string GetUserSessionId();

        /// <summary>
        /// Principal of the current user, as opposed to the system principal below.
        /// </summary>
        IBlueControlPrincipal GetUserPrincipal();

        /// <summary>
        /// Returns a security principal with an empty anlagenId and the system user Id
        /// </summary>
        IBlueControlPrincipal GetSystemUserPrincipal();

    }
}

/*
 * Looks up a user's language: FindSpracheForUser resolves IBenutzerManager from the API
 * environment on each call, loads the user DTO by id, and returns its SpracheCbNr, throwing
 * UserNoLanguageAssigned when the lookup returns null or no language is set.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;

namespace blueControlAPI.Helper
{
    public class SpracheHelper
        : ISpracheHelper
    {
        private readonly IApiEnvironment _apiEnvironment;

        public SpracheHelper(IApiEnvironment apiEnvironment)
        {
            _apiEnvironment = apiEnvironment;
        }

        public Sprache FindSpracheForUser(long userId)
        {
            IBenutzerManager benutzerManager = _apiEnvironment.ResolveService<IBenutzerManager>();
            BenutzerDTO user = benutzerManager.GetByIdDtoInternal(userId);
            if (user == null || !user.SpracheCbNr.HasValue)
                throw new UserNoLanguageAssigned();
            return user.SpracheCbNr.Value;
        }
    }
}

/*
 * Finds the Sprache to use for a given user id.
 */
using blueControlAPI.Helper;

namespace blueControlAPI.Interface.Helper;

public interface ISpracheHelper
{
    GlobalEnums.Sprache FindSpracheForUser(long userId);
}

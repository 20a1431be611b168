/*
 * Returns string suggestion lists for the Anreden, Staatsangehoerigkeiten and Taetigkeit fields;
 * the optional text defaults to null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

public interface ISmartFillManager
{
    Task<List<string>> GetAnredenAsync(string? text = null);
    Task<List<string>> GetStaatsangehoerigkeitenAsync(string? text = null);
    Task<List<string>> GetTaetigkeitAsync(string? text = null);
}

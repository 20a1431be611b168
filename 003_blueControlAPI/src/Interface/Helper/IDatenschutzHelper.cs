/*
 * Applies Datenschutzmodul handling for the current user; takes no arguments.
 */
using System.Threading.Tasks;

namespace blueControlAPI.Interface.Helper;

public interface IDatenschutzHelper
{
    Task ConsiderDatenschutzmodulForCurrentUser();
}

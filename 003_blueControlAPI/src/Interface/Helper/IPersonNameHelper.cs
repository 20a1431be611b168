/*
 * Internal contract joining Anrede, Vorname and Nachname into one person name string.
 */
namespace blueControlAPI.Interface.Helper;

internal interface IPersonNameHelper
{
    string GetPersonName(string anrede, string vorname, string nachname);
}

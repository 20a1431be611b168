/*
 * Sort direction; DESC is declared first, so it is 0 and the enum's default value.
 */
namespace blueControlAPI.Helper;

public enum SortType
{
    DESC,
    ASC
}

namespace blueControlAPI.Resources.ApiStructs.Door.Access;

public static class AccessLevelExtensions
{
    extension(AccessLevel)
    {
        /// <summary>
        /// Every declared access level, for commands that any level may send.
        /// </summary>
        public static IEnumerable<AccessLevel> All => Enum.GetValues<AccessLevel>();
    }
}

/*
 * Holds the current user's id, info text and access level as process-wide static settings.
 */
using DataAccess.Enums;

namespace DataAccess
{
    public static class Environment
    {
        public static long UserId { get; set; }

        public static string UserInfo { get; set; }

        public static UserRights AccessLevel { get; set; }
    }
}
